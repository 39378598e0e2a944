/*
 * The start: does the engine's part for one race of Level1 on the stand-in engine. It registers
 * the prefabs that the race loads, builds the race scene's objects with the game's scripts, then
 * runs frames: it turns the traffic light, gives the wheels road contact, holds the race button
 * down and sends the trigger messages as the car passes the coin and the flag, until the results
 * panel shows. Race.Main prints what a player would see.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Race
{
    /// <summary>
    /// Build sets these and Play drives and checks them, so Play needs a Build before it.
    /// </summary>
    static GameObject signal, coin, flag, panel;

    public static GameObject Make(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        return go;
    }

    public static T Make<T>(string name, Transform parent) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }

    // A car body: two wheel joints and a sprite, and the children backWheel, frontWheel and two
    // inactive turbo flames, in the order that the scripts look them up.
    public static GameObject Body(string name)
    {
        GameObject car = new GameObject(name);
        car.AddComponent<Rigidbody2D>();
        car.AddComponent<WheelJoint2D>();
        car.AddComponent<WheelJoint2D>();
        car.AddComponent<SpriteRenderer>();
        // Children are added in this order, so GetChild(0) is backWheel and GetChild(1) is
        // frontWheel, which Build relies on.
        foreach (string part in new[] { "backWheel", "frontWheel", "turbo", "turbo" }) Make(part, car.transform).SetActive(part != "turbo");
        return car;
    }

    static void Place(GameObject go, float x)
    {
        go.transform.position = new Vector3(x, -4, 0);
    }

    // A recorded ghost path: ",v0,v1,..." as AICar writes it, one value each 0.1 s.
    static string Path(Func<int, int> value)
    {
        // Forty values: with i => i * 2 this gives ",0,2,4,...,78", four seconds of path.
        return string.Concat(Enumerable.Range(0, 40).Select(i => "," + value(i)));
    }

    public static void Build()
    {
        // Reset comes first, so prefs, resources, objects and the clock from an earlier run cannot
        // carry into this race.
        Engine.Reset();
        // No scene list is set after Reset, so loadedLevelName becomes Level1 while loadedLevel is
        // -1.
        Application.LoadLevel("Level1");
        PlayerPrefs.SetInt("SelectiveCar", 0);
        PlayerPrefs.SetInt("currentLevel", 1);
        LevelSelection.PLAY_LEVEL = 1;

        GameObject car = Body("car");
        // This collider is what the coin and the flag receive as the other side of their trigger
        // messages in Play.
        car.AddComponent<Collider2D>();
        car.AddComponent<carDestroyScript>();
        car.AddComponent<carTilltOnAccelerometer>();
        car.AddComponent<CarRotationScript>();
        car.transform.GetChild(0).gameObject.AddComponent<carWheelDestroyScript>();
        car.transform.GetChild(1).gameObject.AddComponent<carFrontWheelDestroyScript>();
        // Registering turns the car into an asset that is neither found nor run, only copied.
        Resources.Register("car/1", car);
        Resources.Register("sound/StartSound", new GameObject("StartSound"));
        Resources.Register("sound/sound", new GameObject("sound"));

        signal = new GameObject("Trafficsignal");
        signal.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Trafficsignal-1");
        AddCar addCar = signal.AddComponent<AddCar>();
        addCar.time = 60;
        addCar.canvas = new GameObject("Canvas");
        // The canvas starts inactive and holds the results panel.
        addCar.canvas.SetActive(false);
        Make<Camera>("Main Camera", null).gameObject.AddComponent<SmoothFollow2D>();
        coin = new GameObject("coin");
        coin.tag = "coin";
        coin.AddComponent<SpriteRenderer>();
        coin.AddComponent<Rotate_Coin>();
        Place(coin, 30);

        Transform ghost = Make<AICar>("ghost", Make("EnemyCar", null).transform).transform;
        AICar ai = ghost.GetComponent<AICar>();
        ai.IsTest = true;
        ai.PosX = Path(i => i * 2);
        ai.PosY = Path(i => -4);
        // A chained assignment: all three fields get the same path string of zeros.
        ai.RotationZ = ai.TurboStr = ai.wheelStr = Path(i => 0);
        // These children are made after the AICar component, so its Awake has already run without
        // them.
        foreach (string part in new[] { "backWheel", "frontWheel", "body", "turbo" }) Make(part, ghost);

        Make<Text>("positionText", null).gameObject.AddComponent<postionScript>();
        Make<Text>("countdown", null).gameObject.AddComponent<GamePlayScenRemainingTime>();
        Make<Text>("dollar", null).gameObject.AddComponent<scoreTextScript>();
        Make<Button>("race", null).gameObject.AddComponent<carMove>();
        Make<AdmobVNTIS_Interstitial>("AdmobVNTISInterstitialObject", null);

        flag = new GameObject("flag");
        flag.AddComponent<Collider2D>();
        // The flag sits at x 150 and the coin at x 30, so a car moving right meets the coin first.
        Place(flag, 150);
        panel = Make("LevelComplete", addCar.canvas.transform);
        // Play watches this panel's activeSelf, which starts off.
        panel.SetActive(false);
        flag.AddComponent<LevelCompleteScript>().LevelComplete = panel;
        foreach (string label in new[] { "yourtime", "winningtime", "coin", "coinMoney", "LevelMoney" })
        {
            Make<Text>(label, panel.transform).gameObject.AddComponent<GamePlaySceneLevelCompleteText>();
        }
        Text result = Make<Text>("result", panel.transform);
        result.text = "LEVEL COMPLETE";
        result.gameObject.AddComponent<FailOrCompleteScript>();
    }

    public static string Text(string name)
    {
        // Throws NullReferenceException when no live object has that name or when it has no Text.
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    static string Status()
    {
        return "countdown " + Text("countdown") + ", position " + Text("positionText") + ", " + Text("dollar");
    }

    // Runs frames until the results panel's scripts have started; false if it never showed.
    public static bool Play(Action<string> print)
    {
        // The road is made here, after Build, only as the other side of the wheels' collision
        // messages.
        GameObject road = new GameObject("road");
        road.tag = "road";
        bool coinTaken = false, flagPassed = false;
        // At the 0.02 s frame length set by Reset and a timeScale of 1, 3000 frames give 60 s of
        // game time.
        for (int frame = 1; frame <= 3000; frame++)
        {
            if (frame == 30)
            {
                // Changed before Engine.Frame, so the scripts see the new sprite in this same
                // frame.
                signal.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Trafficsignal-5");
            }
            Engine.Frame();
            // The registered car is an asset and cannot be found, so the car in play is looked up
            // by the name CarBody after each frame.
            GameObject car = GameObject.Find("CarBody");
            if (frame == 1)
            {
                car.transform.Find("backWheel").gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(road));
                car.transform.Find("frontWheel").gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(road));
                ExecuteEvents.Execute<IPointerEnterHandler>(GameObject.Find("race"), new PointerEventData(), ExecuteEvents.pointerEnterHandler);
            }
            if (frame == 31) print("start: " + Status());
            // Each trigger fires once, on the first frame the car's x is past the target's x.
            if (!coinTaken && car.transform.position.x > coin.transform.position.x)
            {
                coinTaken = true;
                coin.SendMessage("OnTriggerEnter2D", car.GetComponent<Collider2D>());
            }
            if (!flagPassed && car.transform.position.x > flag.transform.position.x)
            {
                flagPassed = true;
                flag.SendMessage("OnTriggerEnter2D", car.GetComponent<Collider2D>());
                // Both sides hear the flag trigger: the flag's scripts get the car's collider and
                // the car's scripts get the flag's.
                car.SendMessage("OnTriggerEnter2D", flag.GetComponent<Collider2D>());
                print("finish after " + frame + " frames: " + Status());
            }
            if (panel.activeSelf)
            {
                // One more Engine.Frame, since scripts get Start only inside a frame, before Main
                // reads the labels.
                Engine.Frame();
                return true;
            }
        }
        return false;
    }

    public static void Main()
    {
        Build();
        if (!Play(Console.WriteLine))
        {
            Console.WriteLine("the results panel never showed");
            // Exit code 1 tells a caller that the race did not finish.
            Environment.Exit(1);
        }
        Console.WriteLine("dollar " + PlayerPrefs.GetInt("dollar") + ", currentLevel " + PlayerPrefs.GetInt("currentLevel"));
        foreach (string label in new[] { "yourtime", "winningtime", "coin", "coinMoney", "LevelMoney", "result" })
        {
            Console.WriteLine(label + ": " + Text(label));
        }
    }
}
