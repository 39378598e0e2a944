/*
 * Exercises the race scripts one at a time, except the first test, which builds and plays a whole
 * level through Race. Each test makes only the objects the scripts look for by name or tag and
 * sets the shared statics they read, such as AddCar.IsStart, the wheel and body collision flags,
 * the turbo counters and LevelCompleteScript.postion. It then steps Engine.Frame, often with a
 * fixed frameLength so elapsed seconds can be counted in frames. Collisions and triggers reach the
 * scripts through Bump and Trigger. Results are read from transforms, rigidbodies, wheel joints,
 * audio clip names, texts and PlayerPrefs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The race, from the start light to the results, and the camera and scenery.
public class RaceTests : GameTest
{
    [Fact]
    public void ExampleRaceReachesTheFlagAndTheResultsPanelShowsThePrize()
    {
        Race.Build();
        List<string> lines = new List<string>();
        // Play passes each status line it produces to lines.Add and returns true for this level.
        Assert.True(Race.Play(lines.Add));
        Assert.Equal("start: countdown 00:57, position 2/2, $0", lines[0]);
        Assert.Equal(new[] { "3rd", "1 / 2", "1/1", "$90", "$200", "LEVEL COMPLETE" },
            new[] { "yourtime", "winningtime", "coin", "coinMoney", "LevelMoney", "result" }.Select(Race.Text));
        // 290 is the $90 from the one coin plus the $200 level prize shown above. The level
        // counter moves on to 2, and one interstitial is shown.
        Assert.Equal(290, PlayerPrefs.GetInt("dollar"));
        Assert.Equal(2, PlayerPrefs.GetInt("currentLevel"));
        Assert.Equal(1, AdmobVNTIS_Interstitial.shown);
    }

    [Fact]
    public void SetUpPlacesTheSelectedCarCountsCoinsAndStartsAtTheLastLight()
    {
        PlayerPrefs.SetInt("SelectiveCar", 1);
        // Car index 1 is loaded from the resource car/2, one past the index.
        Resources.Register("car/2", new GameObject("car"));
        Resources.Register("sound/StartSound", new GameObject("StartSound"));
        Resources.Register("sound/sound", new GameObject("sound"));
        // The chained assignment tags two separate objects as coin, which gives TotalCoins of 2.
        Make("coin").tag = Make("coin").tag = "coin";
        SpriteRenderer light = Make<SpriteRenderer>("Trafficsignal");
        light.sprite = new Sprite();
        light.transform.position = new Vector3(10, 5, 0);
        AddCar addCar = light.gameObject.AddComponent<AddCar>();
        addCar.canvas = Make("Canvas");
        addCar.canvas.SetActive(false);
        Engine.Frames(3);
        // The light at (10, 5) places the car at (4, 1), six units back and four down.
        Assert.Equal(new Vector3(4, 1, 0), GameObject.Find("CarBody").transform.position);
        Assert.Equal(2, AddCar.TotalCoins);
        Assert.True(addCar.canvas.activeSelf);
        Assert.False(AddCar.IsStart);
        // Only the light's last sprite name starts the race. IsStart becomes true, StartTime takes
        // that frame's time, and AddCar removes itself.
        light.sprite.name = "Trafficsignal-5";
        Engine.Frame();
        Assert.True(AddCar.IsStart);
        Assert.Equal(Time.time, AddCar.StartTime);
        Assert.Null(light.GetComponent<AddCar>());
    }

    [Fact]
    public void RaceButtonPushesTheCarAndDrivesTheWheelsWithEngineSounds()
    {
        GameObject car = CarBody();
        carMove race = Button<carMove>("race");
        AddCar.IsStart = true;
        // Both wheels are marked as on the ground.
        carWheelDestroyScript.IsCollide = carFrontWheelDestroyScript.IsCollide = true;
        Engine.Frame();
        AudioSource sound = race.GetComponent<AudioSource>();
        Assert.Equal("4) Car Eingine - stand alon", sound.clip.name);
        // After the press and two frames, both motors run, joint 1 turns at −500, the body moves
        // at 4.4, and the clip changes from idle to speednormal.
        Click(race);
        Engine.Frames(2);
        WheelJoint2D[] joints = car.GetComponents<WheelJoint2D>();
        Assert.True(joints[0].useMotor && joints[1].useMotor);
        Assert.Equal(-500, joints[1].motor.motorSpeed);
        Assert.Equal(4.4f, car.rigidbody2D.velocity.x, 4);
        Assert.Equal("speednormal", sound.clip.name);
        // Releasing the pointer stops both motors and brings back the idle clip.
        race.OnPointerUp(null);
        Engine.Frame();
        Assert.False(joints[0].useMotor || joints[1].useMotor);
        Assert.Equal("4) Car Eingine - stand alon", sound.clip.name);
    }

    [Fact]
    public void BrakeButtonWindsTheMotorsBackUntilThePointerLeaves()
    {
        GameObject car = CarBody();
        carMove brake = Button<carMove>("break");
        AddCar.IsStart = true;
        Engine.Frame();
        // The brake starts on pointer enter, not on a click, and drives joint 0 at +500, the
        // opposite sign to the race button's −500. Pointer exit stops it.
        brake.OnPointerEnter(null);
        Engine.Frames(2);
        WheelJoint2D[] joints = car.GetComponents<WheelJoint2D>();
        Assert.True(joints[0].useMotor);
        Assert.Equal(500, joints[0].motor.motorSpeed);
        brake.OnPointerExit(null);
        Engine.Frame();
        Assert.False(joints[0].useMotor);
    }

    [Fact]
    public void TurboPushesHarderWithFlamesEndsWhenUsedUpAndTheStoredOneFollows()
    {
        GameObject car = CarBody();
        carMove race = Button<carMove>("race");
        AddCar.IsStart = carMove.IsRace = true;
        carWheelDestroyScript.IsCollide = carFrontWheelDestroyScript.IsCollide = true;
        // This is a small turbo charge with IsRace already true. One frame gives a speed of 3.4
        // and uses 0.004 of the charge, leaving 0.006.
        CarRotationScript.currentTubo = 0.01f;
        Engine.Frame();
        Assert.Equal(3.4f, car.rigidbody2D.velocity.x, 4);
        Assert.Equal(0.006f, CarRotationScript.currentTubo, 4);
        // While turbo runs, child 2 is shown, the body's sprite renderer is off, and the clip is
        // race.
        Assert.True(car.transform.GetChild(2).gameObject.activeSelf && !car.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("race", race.GetComponent<AudioSource>().clip.name);
        // Three more frames use up the 0.006 left. The sprite comes back and the clip returns to
        // speednormal.
        Engine.Frames(3);
        Assert.True(!car.transform.GetChild(3).gameObject.activeSelf && car.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("speednormal", race.GetComponent<AudioSource>().clip.name);
        // A stored turbo moves into currentTubo on the next frame: currentTubo is set to 1 and the
        // store is cleared.
        CarRotationScript.turbo = 1;
        Engine.Frame();
        Assert.Equal(1, CarRotationScript.currentTubo);
        Assert.Equal(0, CarRotationScript.turbo);
    }

    [Fact]
    public void PedalTouchDrivesTheMotorsUntilTheTouchSlidesOff()
    {
        GameObject car = CarBody();
        raceScript pedal = Make<GUITexture>("pedal").gameObject.AddComponent<raceScript>();
        // The pedal uses the same 100-pixel inset at the origin as the menu touch buttons.
        pedal.guiTexture.pixelInset = new Rect(0, 0, 100, 100);
        pedal.SelecterBtnImage = new Texture2D();
        Touch(TouchPhase.Stationary, 50);
        Engine.Frames(2);
        WheelJoint2D[] joints = car.GetComponents<WheelJoint2D>();
        Assert.True(joints[0].useMotor && joints[1].useMotor);
        // A held touch inside runs both motors, with joint 1 at −1500, and shows the pressed
        // image.
        Assert.Equal(-1500, joints[1].motor.motorSpeed);
        Assert.Same(pedal.SelecterBtnImage, pedal.guiTexture.texture);
        // A second finger outside the pedal does not stop it while the first finger stays inside.
        Input.touches = new[] { Input.touches[0], new Touch { phase = TouchPhase.Moved, position = new Vector2(500, 0), fingerId = 1 } };
        Engine.Frame();
        Assert.True(joints[0].useMotor);
        // With the only touch moved out, both motors stop and the texture is cleared to null.
        Touch(TouchPhase.Moved, 500);
        Engine.Frame();
        Assert.False(joints[0].useMotor || joints[1].useMotor);
        Assert.Null(pedal.guiTexture.texture);
    }

    [Fact]
    public void TiltSteersTheSpinUntilTheFlag()
    {
        Make("Trafficsignal");
        GameObject car = CarBody();
        car.AddComponent<carDestroyScript>();
        carTilltOnAccelerometer tilt = car.AddComponent<carTilltOnAccelerometer>();
        Rigidbody2D body = car.rigidbody2D;
        body.angularVelocity = 10;
        Input.acceleration = new Vector3(0.5f, 0, 0);
        Engine.Frame();
        // A tilt of 0.5 turns a spin of 10 into −80 in one frame.
        Assert.Equal(-80, body.angularVelocity, 3);
        Assert.Equal(20, body.angularDrag);
        Assert.Equal(-7000, body.torque);
        // After the flag trigger, the spin no longer changes between frames and carDestroyScript
        // is gone from the car.
        Trigger(tilt, Make("flag"));
        Engine.Frame();
        float spin = body.angularVelocity;
        Engine.Frame();
        Assert.Equal(spin, body.angularVelocity);
        Assert.Null(car.GetComponent<carDestroyScript>());
    }

    [Fact]
    public void KeysSteerInTheEditorAndTheSpinIsClampedAt700()
    {
        // In the editor the horizontal axis steers in place of the tilt.
        Application.platform = RuntimePlatform.WindowsEditor;
        Rigidbody2D body = Make<Rigidbody2D>("CarBody");
        body.gameObject.AddComponent<carTilltOnAccelerometer>();
        body.angularVelocity = -10;
        Input.axes["Horizontal"] = -1;
        Engine.Frame();
        Assert.Equal(20.1f, body.angularDrag, 4);
        Assert.Equal(0, body.torque);
        // An axis of −1 raises the spin from −10 to 170, a change of +180 in one frame, with drag
        // 20.1 and no torque.
        Assert.Equal(170, body.angularVelocity, 3);
        // A spin set above 700 is clamped back to 700 on the next frame.
        body.angularVelocity = 800;
        Input.axes["Horizontal"] = 0;
        Engine.Frame();
        Assert.Equal(700, body.angularVelocity);
    }

    static void Flip(Transform car, int times)
    {
        // Each round is one full turn: eight frames walking z from 10 to 340 degrees.
        for (int i = 0; i < times; i++)
        {
            foreach (float z in new[] { 10f, 50, 100, 150, 200, 250, 300, 340 })
            {
                car.eulerAngles = new Vector3(0, 0, z);
                Engine.Frame();
            }
        }
    }

    [Fact]
    public void FlipsFillTheTurboBarAndEveryFifthMakesATurbo()
    {
        Transform car = Make<CarRotationScript>("CarBody").transform;
        Transform yellow = Make<turboControlScript>("yellow").transform, red = Make<turboControlScript>("red").transform;
        Text count = Make<Text>("turboCount");
        count.gameObject.AddComponent<turboText>();
        Flip(car, 2);
        // Two flips out of five fill 0.4 of the yellow bar.
        Assert.Equal(0.4f, yellow.localScale.x, 4);
        Flip(car, 3);
        // After five flips the yellow bar is empty and the red one full, yet the counter still
        // reads X0. Five more flips make it X1.
        Assert.Equal(new[] { 0f, 1f }, new[] { yellow.localScale.x, red.localScale.x });
        Assert.Equal("X0", count.text);
        Flip(car, 5);
        Assert.Equal("X1", count.text);
    }

    [Fact]
    public void AFlipCutByACrashIsLost()
    {
        Transform car = Make<CarRotationScript>("CarBody").transform;
        car.eulerAngles = new Vector3(0, 0, 100);
        Engine.Frame();
        // The crash flag is up for one frame after the car has reached 100 degrees. The rest of
        // that turn then counts for nothing, and only a whole clean turn afterwards counts.
        carDestroyScript.IsCollideWithGap = true;
        Engine.Frame();
        carDestroyScript.IsCollideWithGap = false;
        foreach (float z in new[] { 10f, 50, 150, 200, 250, 300, 340 })
        {
            car.eulerAngles = new Vector3(0, 0, z);
            Engine.Frame();
        }
        Assert.Equal(0, CarRotationScript.fullRotations);
        Flip(car, 1);
        Assert.Equal(1, CarRotationScript.fullRotations);
    }

    [Fact]
    public void GapResetsTheCarToItsLastSavePointAfterThreeSeconds()
    {
        // With half-second frames, the three-second wait takes six frames.
        Engine.frameLength = 0.5f;
        Make("Trafficsignal").transform.position = new Vector3(1, 2, 0);
        GameObject car = CarBody();
        carDestroyScript script = car.AddComponent<carDestroyScript>();
        Engine.Frame();
        // Before any save point, the reset position is the traffic light's position.
        Assert.Equal(new Vector3(1, 2, 0), script.postion);
        GameObject save = Make("save");
        save.tag = "save_point";
        // The save point's z of 5 is dropped, so the reset position becomes (20, 3, 0).
        save.transform.position = new Vector3(20, 3, 5);
        Trigger(script, save);
        car.rigidbody2D.velocity = new Vector2(4, 0);
        car.transform.eulerAngles = new Vector3(0, 0, 90);
        Bump(script, "OnCollisionEnter2D", "gap");
        Assert.True(carDestroyScript.IsCollideWithGap);
        // After five frames (2.5 s) the car has not been reset. The sixth frame, at 3 s, puts it
        // back.
        Engine.Frames(5);
        Assert.Equal(10, car.transform.position.x);
        Engine.Frame();
        Assert.Equal(new Vector3(20, 3, 0), car.transform.position);
        // The reset leaves horizontal velocity plus z rotation at zero.
        Assert.Equal(0, car.rigidbody2D.velocity.x + car.transform.eulerAngles.z);
    }

    [Fact]
    public void AStalledCarGoesBackAfterTheTimerUnlessAWheelIsOnTheRoad()
    {
        Engine.frameLength = 0.5f;
        Make("Trafficsignal");
        GameObject car = CarBody();
        carDestroyScript script = car.AddComponent<carDestroyScript>();
        carWheelDestroyScript wheel = car.transform.Find("backWheel").gameObject.AddComponent<carWheelDestroyScript>();
        Engine.Frame();
        car.transform.position = new Vector3(9, 9, 0);
        car.transform.eulerAngles = new Vector3(0, 0, 180);
        // The body touching the road upside down starts the timer. Two frames later, a second stay
        // sets IsBodyColliderWithRoad.
        Bump(script, "OnCollisionStay2D", "road");
        Engine.Frames(2);
        Bump(script, "OnCollisionStay2D", "road");
        Assert.True(carDestroyScript.IsBodyColliderWithRoad);
        Engine.Frame();
        // While the back wheel is on the road, the body's stay does not reset the car.
        Bump(wheel, "OnCollisionEnter2D", "road");
        Bump(script, "OnCollisionStay2D", "road");
        Assert.Equal(new Vector3(9, 9, 0), car.transform.position);
        // Once the wheel leaves, the next stay resets the car to the light's position, the origin,
        // with no rotation.
        Bump(wheel, "OnCollisionExit2D", "road");
        Bump(script, "OnCollisionStay2D", "road");
        Assert.Equal(new Vector3(0, 0, 0), car.transform.position);
        Assert.Equal(0, car.transform.eulerAngles.z);
    }

    [Fact]
    public void CoinPaysNinetyOnceToTheCarAndTheScoreShowsIt()
    {
        PlayerPrefs.SetInt("dollar", 10);
        Rotate_Coin coin = Make<SpriteRenderer>("coin").gameObject.AddComponent<Rotate_Coin>();
        Text score = Make<Text>("score");
        score.gameObject.AddComponent<scoreTextScript>();
        // Two frames tag the coin as coin and turn it 10 degrees about y.
        Engine.Frames(2);
        Assert.Equal("coin", coin.gameObject.tag);
        Assert.Equal(10, coin.transform.eulerAngles.y);
        // A trigger from an object not named CarBody pays nothing.
        Trigger(coin, Make("ghost"));
        GameObject car = Make("CarBody");
        // Only the first of the two CarBody triggers pays, giving 10 + 90 = 100. It also retags
        // the coin as gap, plays its sound and hides its sprite.
        Trigger(coin, car);
        Trigger(coin, car);
        Assert.True(coin.GetComponent<AudioSource>().isPlaying && !coin.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("gap", coin.gameObject.tag);
        Engine.Frame();
        Assert.Equal("$100", score.text);
        // Unity's bool conversion of an object gives false once the object is destroyed, so the
        // coin is gone after the frame.
        Assert.False(coin);
    }

    static AICar Ghost(bool replay)
    {
        AICar ghost = Make<AICar>("ghost");
        // Child 3 is the turbo, whose active flag is recorded and replayed.
        foreach (string part in new[] { "backWheel", "frontWheel", "body", "turbo" }) Make(part, ghost.transform);
        ghost.IsTest = replay;
        return ghost;
    }

    [Fact]
    public void GhostCarRecordsARunAndReplaysIt()
    {
        Engine.frameLength = 0.25f;
        AddCar.IsStart = true;
        AICar recorder = Ghost(false);
        for (int x = 1; x <= 3; x++)
        {
            recorder.transform.position = new Vector3(x, 2 * x, 0);
            recorder.transform.eulerAngles = new Vector3(0, 0, 30 * x);
            recorder.transform.GetChild(3).gameObject.SetActive(x == 2);
            // Each recording frame adds a comma and a value to each string. Positions get one
            // decimal, angles are whole numbers, turbo is 0 or 1 from child 3's active flag, and
            // the wheel flags are 0 here.
            Engine.Frame();
        }
        Assert.Equal(new[] { ",1.0,2.0,3.0", ",2.0,4.0,6.0", ",30,60,90", ",0,1,0", ",0,0,0" },
            new[] { recorder.PosX, recorder.PosY, recorder.RotationZ, recorder.TurboStr, recorder.wheelStr });
        AICar ghost = Ghost(true);
        ghost.PosX = recorder.PosX;
        ghost.PosY = recorder.PosY;
        ghost.RotationZ = recorder.RotationZ;
        ghost.TurboStr = recorder.TurboStr;
        ghost.wheelStr = recorder.wheelStr;
        recorder.gameObject.SetActive(false);
        // Two frames into the replay, the second sample's turbo flag shows. After fifty more
        // frames the ghost rests on the last sample: (3, 6) at 90 degrees with turbo off.
        Engine.Frames(2);
        Assert.True(ghost.transform.GetChild(3).gameObject.activeSelf);
        Engine.Frames(50);
        Assert.False(ghost.transform.GetChild(3).gameObject.activeSelf);
        Assert.Equal(90, ghost.transform.eulerAngles.z);
        Assert.Equal(3, ghost.transform.position.x, 2);
        Assert.Equal(6, ghost.transform.position.y, 2);
    }

    [Fact]
    public void PositionCountsGhostsBehindAndTheMinimapScalesTheTrack()
    {
        Make("Trafficsignal");
        // The light at the origin and the flag at 100 mark the two ends of the track.
        Make("flag").transform.position = new Vector3(100, 0, 0);
        Transform ghosts = Make("EnemyCar").transform, map = Make("map").transform;
        Transform[] dots = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            Make("ghost", ghosts).transform.position = new Vector3(20 * i + 20, 0, 0);
            dots[i] = Make("dot", map).transform;
        }
        // The third ghost, at 60, is inactive but still counts toward the total of four.
        ghosts.GetChild(2).gameObject.SetActive(false);
        changePostionMinMap you = Make<changePostionMinMap>("you", map);
        you.end = Make("end", map).transform;
        // The map runs from the map object's origin to the end marker at x 10, a tenth of the
        // track's length.
        you.end.position = new Vector3(10, 0, 0);
        Text place = Make<Text>("positionText");
        place.gameObject.AddComponent<postionScript>();
        Engine.Frame();
        GameObject car = Make("CarBody");
        Engine.Frames(2);
        // At x 0 every ghost is ahead, so the car is 4/4, and the inactive ghost's dot is hidden.
        Assert.Equal("4/4", place.text);
        Assert.False(dots[2].gameObject.activeSelf);
        car.transform.position = new Vector3(50, 0, 0);
        Engine.Frame();
        // At 50, the ghosts at 20 and 40 are behind the car, giving 2/4.
        Assert.Equal("2/4", place.text);
        // Positions scale by 10/100, so 50, 20, 40 and 60 map to 5, 2, 4 and 6, including the
        // hidden dot.
        Assert.Equal(new[] { 5f, 2f, 4f, 6f }, new[] { you.transform.position.x, dots[0].position.x, dots[1].position.x, dots[2].position.x });
    }

    [Fact]
    public void CountdownShowsMinutesAndSecondsTurnsRedUnderTenAndStopsAtZero()
    {
        Engine.frameLength = 1;
        AddCar.winningTime = 100;
        Text countdown = Make<Text>("countdown"), elapsed = Make<Text>("elapsed");
        countdown.gameObject.AddComponent<GamePlayScenRemainingTime>();
        elapsed.gameObject.AddComponent<showCurrentTime>();
        Engine.Frame();
        // With one-second frames and winningTime 100, the countdown reads 01:37, which is 97
        // seconds, before the start.
        Assert.Equal("01:37", countdown.text);
        AddCar.IsStart = true;
        AddCar.StartTime = Time.time;
        Engine.Frames(87);
        Assert.Equal(Color.white, countdown.color);
        Engine.Frame();
        // Once started, 87 frames leave 10 seconds in white. The 88th frame reads 97 − 88 = 9,
        // turns the text red, and the elapsed text shows 88.00.
        Assert.Equal("00:09", countdown.text);
        Assert.Equal(Color.red, countdown.color);
        Assert.Equal("88.00", elapsed.text);
        Engine.Frames(20);
        // Twenty more frames stop the countdown at 00:00 instead of going negative.
        Assert.Equal("00:00", countdown.text);
    }

    static Text Finish(string level, int position)
    {
        // The outcome depends on the loaded scene's name: Level5 and Level13 give different
        // results while PLAY_LEVEL stays 0.
        Application.LoadLevel(level);
        LevelCompleteScript.postion = position;
        Text result = Make<Text>("result");
        result.gameObject.AddComponent<FailOrCompleteScript>();
        Engine.Frame();
        return result;
    }

    [Fact]
    public void FailingDependsOnThePlaceWithTheSplitAtLevelTwelve()
    {
        Text result = Finish("Level5", 3);
        // Up to level 12, place 2 passes and place 3 fails. Above level 12, place 1 fails and only
        // place 0 passes. Each pass adds $200.
        Assert.Equal("BAD LUCK, FAILED", result.text);
        Assert.Equal(Color.red, result.color);
        Finish("Level5", 2);
        Assert.Equal(200, PlayerPrefs.GetInt("dollar"));
        Assert.Equal("BAD LUCK, FAILED", Finish("Level13", 1).text);
        Finish("Level13", 0);
        Assert.Equal(400, PlayerPrefs.GetInt("dollar"));
        Assert.Equal("BAD LUCK, FAILED", Finish("Level12", 3).text);
    }

    [Fact]
    public void ReplayingAnOlderLevelOpensItOnceAndPaysEachTime()
    {
        PlayerPrefs.SetInt("currentLevel", 5);
        LevelSelection.PLAY_LEVEL = 3;
        Finish("Level3", 0);
        Finish("Level3", 0);
        // Level 3 is below currentLevel 5. Each finish pays $200, so two make 400, but OpenLevel
        // gets ",3" only once and currentLevel stays where it is.
        Assert.Equal(",3", PlayerPrefs.GetString("OpenLevel"));
        Assert.Equal(400, PlayerPrefs.GetInt("dollar"));
        Assert.Equal(5, PlayerPrefs.GetInt("currentLevel"));
    }

    [Fact]
    public void LateFinishEarnsNoLevelPrizeAndMissedCoinsAreCounted()
    {
        // A six-second frame passes the five-second winning time, so the level prize is $0 and
        // shown in red.
        Engine.frameLength = 6;
        AddCar.winningTime = 5;
        AddCar.TotalCoins = 2;
        Make("coin").tag = "coin";
        Text[] labels = new[] { "LevelMoney", "coin", "coinMoney" }.Select(n => Make<Text>(n)).ToArray();
        foreach (Text label in labels) label.gameObject.AddComponent<GamePlaySceneLevelCompleteText>();
        Engine.Frame();
        // One of the two coins counted at the start is left, so one was taken. That gives 1/2 and
        // 1 × 90 = $90, and these labels keep the default colour.
        Assert.Equal(new[] { "$0", "1/2", "$90" }, labels.Select(l => l.text));
        Assert.Equal(new[] { Color.red, default(Color), default(Color) }, labels.Select(l => l.color));
    }

    [Fact]
    public void InRaceButtonsPauseResumeJumpAndLeave()
    {
        GameObject panel = Make("pausePanel");
        panel.SetActive(false);
        GamePlaySceneButtonScript pause = Button<GamePlaySceneButtonScript>("pause"), jump = Button<GamePlaySceneButtonScript>("jump");
        GamePlaySceneButtonScript resume = Button<GamePlaySceneButtonScript>("resume", panel.transform);
        GamePlaySceneButtonScript home = Button<GamePlaySceneButtonScript>("home"), next = Button<GamePlaySceneButtonScript>("continueLevelComplete");
        GamePlaySceneButtonScript restart = Button<GamePlaySceneButtonScript>("restart");
        pause.pauseBtnOnly = panel;
        jump.force = 10;
        GameObject car = CarBody();
        Engine.Frame();
        // Pause shows the panel and stops time. Resume, a child of the panel, hides it and
        // restarts time.
        Click(pause);
        Assert.True(panel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Engine.Frame();
        Click(resume);
        Assert.False(panel.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // Jump does nothing until the front wheel is on the ground. Then it sets vertical velocity
        // to force, 10, and horizontal velocity to 0.
        Click(jump);
        Assert.Equal(0, car.rigidbody2D.velocity.y);
        carFrontWheelDestroyScript.IsCollide = true;
        Click(jump);
        Assert.Equal(10, car.rigidbody2D.velocity.y, 4);
        Assert.Equal(0, car.rigidbody2D.velocity.x, 4);
        // Restart reloads by index: a level loaded before the scene list named it shows the reload.
        Application.LoadLevel(1);
        Application.scenes = new[] { "MainScene", "Level1" };
        Click(restart);
        Assert.Equal("Level1", Application.loadedLevelName);
        // continueLevelComplete goes to level selection, and home goes to MainScene.
        Click(next);
        Assert.Equal("LevelSelectionScene", Application.loadedLevelName);
        Click(home);
        Assert.Equal("MainScene", Application.loadedLevelName);
    }

    [Fact]
    public void CameraKeepsTheCarAtAFifthOfTheViewAndZoomsOutWithSpeed()
    {
        Camera view = Make<Camera>("Main Camera");
        view.transform.position = new Vector3(0, 0, -10);
        view.gameObject.AddComponent<SmoothFollow2D>();
        Engine.Frame();
        Rigidbody2D car = Make<Rigidbody2D>("CarBody");
        car.transform.position = new Vector3(30, 8, 0);
        CameraMove follower = Make<CameraMove>("follower");
        follower.positionObj = car.gameObject;
        Engine.Frames(100);
        Vector3 seen = view.WorldToViewportPoint(car.transform.position);
        // After a hundred frames the camera has settled with the car a fifth of the way across the
        // view and halfway up. The follower sits 10 ahead of the car in x.
        Assert.Equal(0.2f, seen.x, 2);
        Assert.Equal(0.5f, seen.y, 2);
        Assert.Equal(new Vector3(40, 8, 0), follower.transform.position);
        // These frames leave Time.timeScale at 0.9.
        Assert.Equal(0.9f, Time.timeScale);
        car.velocity = new Vector2(24, 0);
        Engine.Frame();
        // A speed of 24 widens the view to an orthographic size of 12 within one frame.
        Assert.Equal(12, view.orthographicSize, 4);
    }

    [Fact]
    public void BackgroundsScrollAgainstTheCarWrapAndClamp()
    {
        Rigidbody2D car = Make<Rigidbody2D>("CarBody");
        car.velocity = new Vector2(50, 100);
        Transform scenery = Make("scenery").transform;
        backgroundScript far = Make<backgroundScript>("far", scenery);
        bGscript near = Make<bGscript>("near", scenery);
        near.Other = Make("other").transform;
        near.transform.position = new Vector3(-9.6f, 0, 0);
        far.transform.position = new Vector3(-159, 0, 0);
        changePostionDummy dummy = Make<changePostionDummy>("dummy");
        Engine.Frame();
        // With the car at (50, 100), both layers move 0.5 left on the first frame, and the near
        // one also drops to y −1.
        Assert.Equal(-159.5f, far.transform.position.x, 3);
        Assert.Equal(-10.1f, near.transform.position.x, 3);
        Assert.Equal(-1, near.transform.position.y, 3);
        Assert.Equal(0.2f, dummy.transform.position.x, 4);
        Engine.Frame();
        // On the second frame, the far layer jumps from the left side to the far right at 159.503,
        // near's partner is placed at 45.4, and the near layer sinks to −1.42.
        Assert.Equal(159.503f, far.transform.position.x, 3);
        Assert.Equal(45.4f, near.Other.position.x, 3);
        Assert.Equal(-1.42f, near.transform.position.y, 3);
    }

    [Fact]
    public void SnakeTargetRunsAndTheCameraKeepsUp()
    {
        Camera view = Make<Camera>("Main Camera");
        Make<SnakesFollowTest>("snakes");
        Engine.Frame();
        // One frame after SnakesFollowTest starts, a target exists at x 4, and the camera is
        // already level with it.
        Assert.Equal(4, GameObject.Find("target").transform.position.x, 4);
        Assert.Equal(4, view.transform.position.x, 4);
    }
}
