/*
 * Drives the menu scripts the way the engine would. Each test builds only the objects a screen
 * needs, runs Engine.Frame so the scripts start, and then acts through clicks, pointer callbacks,
 * touches or keys. It checks what the scripts leave behind: PlayerPrefs, the loaded level,
 * AudioListener.pause, Time.timeScale, active flags, texts and sprites. When a script must start
 * from a saved value, the test writes it to PlayerPrefs before the first frame. LevelScreen,
 * TouchButton, GarageCar and Panels lay out their hierarchies the same way each time, so child
 * indices in the asserts stay fixed.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The main menu, the touch menu, level selection, ads for a locked level, car choice, the garage,
// the car-selection menu, Unity Ads, the intro screen, font scaling and the stream helpers.
public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuStartsWithSoundOnLoadsScenesQuitsRecoloursAndTurnsSoundOff()
    {
        // All four buttons use PlayButton and differ only in object name, and the test expects a
        // different action from each.
        PlayButton play = Button<PlayButton>("play"), soundOn = Button<PlayButton>("soundOn");
        PlayButton credit = Button<PlayButton>("credit"), exit = Button<PlayButton>("exit");
        // When sound goes off, soundOn hides itself and shows the object in OnlySound, so it needs
        // a separate soundOff object to show.
        soundOn.OnlySound = Button<PlayButton>("soundOff").gameObject;
        Text label = Label(play);
        // Pausing beforehand lets the check after the first frame show two things: starting with
        // no saved choice saves "on", and it also unpauses.
        AudioListener.pause = true;
        Engine.Frame();
        Assert.Equal("on", PlayerPrefs.GetString("sound"));
        Assert.False(soundOn.OnlySound.activeSelf || AudioListener.pause);
        Click(play);
        Assert.Equal("LevelSelectionScene", Application.loadedLevelName);
        Click(soundOn);
        Assert.Equal("off", PlayerPrefs.GetString("sound"));
        Assert.True(AudioListener.pause && soundOn.OnlySound.activeSelf && !soundOn.gameObject.activeSelf);
        Click(credit);
        Assert.Equal("credits", Application.loadedLevelName);
        Click(exit);
        Assert.True(Application.quitRequested);
        // The handlers are called directly with null event data, and the test expects both to work
        // with it.
        play.OnPointerEnter(null);
        Assert.Equal(Color.yellow, label.color);
        play.OnPointerExit(null);
        Assert.Equal(Color.red, label.color);
    }

    [Fact]
    public void SavedSoundOffHidesSoundOnAndSoundOffTurnsItBackOn()
    {
        PlayerPrefs.SetString("sound", "off");
        PlayButton on = Button<PlayButton>("soundOn"), off = Button<PlayButton>("soundOff");
        // Each button's OnlySound names the other, so the pressed one hides itself and shows its
        // partner.
        on.OnlySound = off.gameObject;
        off.OnlySound = on.gameObject;
        Engine.Frame();
        Assert.True(!on.gameObject.activeSelf && off.gameObject.activeSelf && AudioListener.pause);
        Click(off);
        Assert.Equal("on", PlayerPrefs.GetString("sound"));
        Assert.True(on.gameObject.activeSelf && !off.gameObject.activeSelf && !AudioListener.pause);
    }

    static buttonScript TouchButton(string name)
    {
        // A touch button is a GUITexture with a buttonScript. Its 100 by 100 inset at the origin
        // is the area a touch has to hit.
        buttonScript button = Make<GUITexture>(name).gameObject.AddComponent<buttonScript>();
        button.guiTexture.pixelInset = new Rect(0, 0, 100, 100);
        // Two separate textures let Assert.Same tell which image the script is showing.
        button.normalBtnImage = new Texture2D();
        button.SelecterBtnImage = new Texture2D();
        return button;
    }

    [Fact]
    public void TouchButtonHighlightsLoadsAndEscapeQuits()
    {
        buttonScript button = TouchButton("Start_button");
        // A touch that begins on the button only highlights it. The scene loads on the next frame,
        // while the touch is held.
        Touch(TouchPhase.Began, 50);
        Engine.Frame();
        Assert.Same(button.SelecterBtnImage, button.guiTexture.texture);
        Touch(TouchPhase.Stationary, 50);
        Engine.Frame();
        Assert.Equal("level_selection", Application.loadedLevelName);
        // Lifting the touch restores the normal image and starts the button's sound. Quitting
        // happens only once Escape is added as a key pressed this frame.
        Touch(TouchPhase.Ended, 50);
        Engine.Frame();
        Assert.Same(button.normalBtnImage, button.guiTexture.texture);
        Assert.True(button.audioSource.isPlaying);
        Assert.False(Application.quitRequested);
        Input.keysDown.Add(KeyCode.Escape);
        Engine.Frame();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void OkButtonAdvancesUpToIndexEightThenGoesBackToZero()
    {
        // There are eleven scenes, indices 0 to 10, named after their index so the loaded name
        // shows which index was reached.
        Application.scenes = Enumerable.Range(0, 11).Select(i => "scene" + i).ToArray();
        Application.LoadLevel(8);
        // Time is stopped so the check after the press shows that the button sets timeScale back
        // to 1.
        Time.timeScale = 0;
        TouchButton("sucess_ok_btn");
        Touch(TouchPhase.Moved, 50);
        Engine.Frame();
        // From index 8 the press loads 9. After a release and a second press at 9, it loads index
        // 0 rather than 10.
        Assert.Equal(9, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
        Touch(TouchPhase.Ended, 50);
        Engine.Frame();
        Touch(TouchPhase.Moved, 50);
        Engine.Frame();
        Assert.Equal("scene0", Application.loadedLevelName);
    }

    [Fact]
    public void TryAgainLoadsSceneZeroOnlyWhileTheTouchIsOnIt()
    {
        Application.scenes = new[] { "menu", "Level1" };
        Application.LoadLevel(1);
        buttonScript button = TouchButton("try again");
        // x 500 lies outside the 100-wide inset, so the scene stays Level1 and the normal image
        // stays.
        Touch(TouchPhase.Moved, 500);
        Engine.Frame();
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.Same(button.normalBtnImage, button.guiTexture.texture);
        // A press inside the inset loads index 0, which is named menu.
        Touch(TouchPhase.Moved, 50);
        Engine.Frame();
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void SoundButtonStartsMutedWhenSavedOffAndToggles()
    {
        // This button stores sound as "true" or "false", not the "on"/"off" that PlayButton uses.
        PlayerPrefs.SetString("sound", "false");
        buttonScript button = TouchButton("sound_btn");
        Texture2D onImage = button.normalBtnImage;
        Engine.Frame();
        Assert.True(AudioListener.pause);
        // When it starts muted, the script has moved the original normal image into
        // SelecterBtnImage. The press then shows that image as sound comes back on.
        Assert.Same(onImage, button.SelecterBtnImage);
        Touch(TouchPhase.Stationary, 50);
        Engine.Frame();
        Assert.Equal("true", PlayerPrefs.GetString("sound"));
        Assert.False(AudioListener.pause);
        Assert.Same(onImage, button.guiTexture.texture);
        // Another frame with the same held touch leaves the value as it is. Only a new press after
        // the Ended frame toggles it back to false.
        Engine.Frame();
        Assert.Equal("true", PlayerPrefs.GetString("sound"));
        Touch(TouchPhase.Ended, 50);
        Engine.Frame();
        Touch(TouchPhase.Stationary, 50);
        Engine.Frame();
        Assert.Equal("false", PlayerPrefs.GetString("sound"));
        Assert.True(AudioListener.pause);
    }

    // The level-selection screen: level buttons 1 to 11 (each with a label and a lock), then the
    // inactive ad dialog as child 11 of the root, the markers, back and the AdMob object.
    static hideSpriteScript LevelScreen()
    {
        // This object and its component exist before any level script starts;
        // ThreeAdsUnlockALockedLevel reads the static shown counter.
        Make<AdmobVNTIS_Interstitial>("AdmobVNTISInterstitialObject");
        hideSpriteScript screen = Make<hideSpriteScript>("levels");
        screen.gameObject.AddComponent<onPause>();
        screen.go = new GameObject[3];
        for (int i = 1; i <= 11; i++)
        {
            // Buttons are made in order, so level n is child n − 1 of the root. Each gets two
            // children, and the tests count them.
            LevelSelection level = Button<LevelSelection>(i + "", screen.transform);
            Make("label", level.transform);
            Make("lock", level.transform);
        }
        for (int i = 0; i < 3; i++)
        {
            // Label adds a Text child to the marker, so go[i] is the marker itself and its first
            // child holds the text that MarkerText reads.
            screen.go[i] = Label(Make("marker").transform).transform.parent.gameObject;
            screen.go[i].SetActive(false);
        }
        // The dialog is made after the eleven buttons, so it becomes child 11.
        GameObject dialog = Make("adDialog", screen.transform);
        dialog.SetActive(false);
        Button<fullScreenAdShow>("Yes", dialog.transform);
        Button<fullScreenAdShow>("No", dialog.transform);
        Make<Text>("remaining", dialog.transform).gameObject.AddComponent<remainnginAds>();
        // Back sits outside the root, so it does not shift the root's child indices.
        Button<LevelSelection>("back");
        return screen;
    }

    static string MarkerText(hideSpriteScript screen, int level)
    {
        // An inactive marker gives null, so comparing the result with a string also checks that
        // the marker is shown.
        return screen.go[level - 1].activeSelf ? screen.go[level - 1].transform.GetChild(0).GetComponent<Text>().text : null;
    }

    [Fact]
    public void LevelButtonsUnlockByProgressAndAnUnlockedPressLoadsCarSelection()
    {
        PlayerPrefs.SetInt("currentLevel", 2);
        // Level 5 is listed here even though currentLevel is only 2.
        PlayerPrefs.SetString("OpenLevel", ",5");
        PlayerPrefs.SetString("WhichTimePlay", "first");
        hideSpriteScript screen = LevelScreen();
        Engine.Frame();
        // These are the child counts of levels 1 to 6. Levels 1 and 2 (up to currentLevel) and
        // level 5 (from OpenLevel) drop from two children to one, while 3, 4 and 6 keep both.
        Assert.Equal(new[] { 1, 1, 2, 2, 1, 2 }, Enumerable.Range(0, 6).Select(i => screen.transform.GetChild(i).childCount));
        // With WhichTimePlay at "first", the marker for level 2 reads NEW LEVEL.
        Assert.Equal("NEW LEVEL", MarkerText(screen, 2));
        // Child 1 is level 2. Pressing it records the level, sets WhichTimePlay to "second" and
        // loads CarSelection.
        Click(screen.transform.GetChild(1));
        Assert.Equal(2, LevelSelection.PLAY_LEVEL);
        Assert.Equal("second", PlayerPrefs.GetString("WhichTimePlay"));
        Assert.Equal("CarSelection", Application.loadedLevelName);
        Click(GameObject.Find("back").transform);
        Assert.Equal("MainScene", Application.loadedLevelName);
    }

    [Fact]
    public void NewPlayerStartsAtLevelOneAndAReplayMarksYoureHere()
    {
        PlayerPrefs.SetString("WhichTimePlay", "second");
        hideSpriteScript screen = LevelScreen();
        Engine.Frame();
        // With nothing saved, the screen saves currentLevel 1. The value "second" makes marker 1
        // read YOU'RE HERE, and only level 1 loses a child.
        Assert.Equal(1, PlayerPrefs.GetInt("currentLevel"));
        Assert.Equal("YOU'RE HERE", MarkerText(screen, 1));
        Assert.Equal(new[] { 1, 2 }, new[] { 0, 1 }.Select(i => screen.transform.GetChild(i).childCount));
    }

    [Fact]
    public void ThreeAdsUnlockALockedLevel()
    {
        // This scene is loaded first so the loop's first check has its name to find.
        Application.LoadLevel("LevelSelectionScene");
        hideSpriteScript screen = LevelScreen();
        Engine.Frame();
        // Child 2 is level 3, which is locked because currentLevel starts at 1. Child 11 is the ad
        // dialog.
        Transform level = screen.transform.GetChild(2), dialog = screen.transform.GetChild(11);
        Click(level);
        Assert.True(dialog.gameObject.activeSelf);
        Engine.Frame();
        // The remaining count appears only after a frame.
        Assert.Equal("Remaining ads : 3", dialog.Find("remaining").GetComponent<Text>().text);
        // No closes the dialog without counting anything.
        Click(dialog.Find("No"));
        Assert.False(dialog.gameObject.activeSelf);
        for (int ad = 1; ad <= 3; ad++)
        {
            Assert.Equal("LevelSelectionScene", Application.loadedLevelName);
            Click(level);
            Click(dialog.Find("Yes"));
            Assert.False(dialog.gameObject.activeSelf);
            // The ads left for level 3 are kept under the key "3" and go 2, 1, 0. The scene
            // changes only after the third ad, which sets PLAY_LEVEL to 3 and loads CarSelection.
            Assert.Equal(4 - ad, PlayerPrefs.GetInt("3"));
        }
        Assert.Equal(3, AdmobVNTIS_Interstitial.shown);
        Assert.Equal(3, LevelSelection.PLAY_LEVEL);
        Assert.Equal("CarSelection", Application.loadedLevelName);
    }

    static GameObject[] Panels()
    {
        // There are nine panels, one per car index 0 to 8. All start inactive, so the checks show
        // which one a script turns on.
        GameObject[] panels = Enumerable.Range(0, 9).Select(i => Make("panel" + i)).ToArray();
        foreach (GameObject panel in panels) panel.SetActive(false);
        return panels;
    }

    [Fact]
    public void NextPicksTheNextUnlockedCarTheImageFollowsAndBackLeaves()
    {
        // The owned cars are a comma-separated list.
        PlayerPrefs.SetString("UnlockCar", "0,3,7");
        GameObject[] panels = Panels();
        ChangeCar next = Button<ChangeCar>("next"), back = Button<ChangeCar>("back");
        next.PanelArray = panels;
        // Back gets an empty panel array, and its press only changes the scene.
        back.PanelArray = new GameObject[0];
        CarSelection image = Make<Image>("car").gameObject.AddComponent<CarSelection>();
        image.sp = Enumerable.Range(0, 9).Select(i => new Sprite()).ToArray();
        Engine.Frame();
        Assert.True(panels[0].activeSelf);
        Click(next);
        Engine.Frame();
        // Next goes from car 0 to car 3, the next owned one. It saves 3 as SelectiveCar and swaps
        // panel 0 for panel 3, and a frame later the image shows sprite 3.
        Assert.Equal(3, PlayerPrefs.GetInt("SelectiveCar"));
        Assert.True(panels[3].activeSelf && !panels[0].activeSelf);
        Assert.Same(image.sp[3], image.GetComponent<Image>().sprite);
        Click(back);
        Assert.Equal("LevelSelectionScene", Application.loadedLevelName);
    }

    [Fact]
    public void CarChoiceStaysWithOnlyTheFirstCarAndWrapsBothWays()
    {
        ChangeCar next = Button<ChangeCar>("next"), previous = Button<ChangeCar>("previous");
        next.PanelArray = previous.PanelArray = Panels();
        Engine.Frame();
        // With no UnlockCar saved, starting saves "0", so next has nowhere to go and stays at car
        // 0.
        Assert.Equal("0", PlayerPrefs.GetString("UnlockCar"));
        Click(next);
        Assert.Equal(0, PlayerPrefs.GetInt("SelectiveCar"));
        // The list is changed directly in PlayerPrefs with no frame in between, because the
        // buttons read it at the press.
        PlayerPrefs.SetString("UnlockCar", "0,7");
        // Previous from 0 wraps to 7, the last owned car, and next from 7 wraps back to 0. The
        // panels follow.
        Click(previous);
        Assert.Equal(7, PlayerPrefs.GetInt("SelectiveCar"));
        Click(next);
        Assert.Equal(0, PlayerPrefs.GetInt("SelectiveCar"));
        Assert.True(next.PanelArray[0].activeSelf && !next.PanelArray[7].activeSelf);
    }

    static ShowSelectiveCarScript GarageCar(int car, GameObject[] panels)
    {
        ShowSelectiveCarScript button = Button<ShowSelectiveCarScript>("car" + car);
        button.car = car;
        button.carPrice = 500;
        button.panalArrey = panels;
        // Each garage button has a price child whose own child is the label, so the price text
        // sits at GetChild(0).GetChild(0).
        Label(Make("price", button.transform).transform);
        return button;
    }

    [Fact]
    public void GaragePicksAnOwnedCarAndBuysAnotherWithDollars()
    {
        // In this list each car is one digit with no commas, unlike the lists in the ChangeCar
        // tests.
        PlayerPrefs.SetString("UnlockCar", "02");
        PlayerPrefs.SetInt("dollar", 600);
        GameObject[] panels = Panels();
        ShowSelectiveCarScript owned = GarageCar(2, panels), forSale = GarageCar(3, panels);
        Engine.Frame();
        // An owned car loses its price child after a frame, while a car for sale shows $500.
        Assert.Equal(0, owned.transform.childCount);
        Assert.Equal("$500", forSale.transform.GetChild(0).GetChild(0).GetComponent<Text>().text);
        Click(owned);
        Assert.Equal(2, PlayerPrefs.GetInt("SelectiveCar"));
        Assert.True(panels[2].activeSelf && !panels[0].activeSelf);
        // 600 − 500 leaves 100. The car's digit is appended to make "023", the car becomes
        // selected, and its price child is removed after a frame.
        Click(forSale);
        Engine.Frame();
        Assert.Equal(100, PlayerPrefs.GetInt("dollar"));
        Assert.Equal("023", PlayerPrefs.GetString("UnlockCar"));
        Assert.Equal(3, PlayerPrefs.GetInt("SelectiveCar"));
        Assert.Equal(0, forSale.transform.childCount);
    }

    [Fact]
    public void GarageRefusesACarThatCostsAllTheDollars()
    {
        PlayerPrefs.SetInt("dollar", 500);
        ShowSelectiveCarScript forSale = GarageCar(3, Panels());
        Engine.Frame();
        // A balance equal to the price is refused. Nothing is saved, the price stays, and a
        // refusal clip plays.
        Click(forSale);
        Engine.Frame();
        Assert.Equal(500, PlayerPrefs.GetInt("dollar"));
        Assert.Equal("", PlayerPrefs.GetString("UnlockCar"));
        Assert.Equal(1, forSale.transform.childCount);
        AudioSource sound = forSale.GetComponent<AudioSource>();
        Assert.True(sound.isPlaying && sound.clip.name == "5) select unsucess or locked itom");
    }

    [Fact]
    public void CarSelectionMenuLoadsTheRaceGarageHelpAndContinue()
    {
        LevelSelection.PLAY_LEVEL = 4;
        CarSelectionButtonScript[] buttons = new[] { "Race", "Garage", "Help", "Continue" }.Select(n => Button<CarSelectionButtonScript>(n)).ToArray();
        Text label = Label(buttons[0]);
        Engine.Frame();
        // Assert.Equal enumerates the lazy Select, so each click happens in order and its scene
        // name is read right after it. Race loads "Level" plus PLAY_LEVEL, which gives Level4
        // here.
        Assert.Equal(new[] { "Level4", "CarSelection2", "help", "CarSelection" }, buttons.Select(b => { Click(b); return Application.loadedLevelName; }));
        buttons[0].OnPointerEnter(null);
        Assert.Equal(Color.yellow, label.color);
        buttons[0].OnPointerExit(null);
        Assert.Equal(Color.red, label.color);
    }

    [Fact]
    public void AdsInitialiseFromTheSettingsAndTheButtonShowsOneWhenReady()
    {
        Text label = Make<Text>("adLabel");
        label.gameObject.AddComponent<textScript>();
        Engine.Frame();
        // Before any uAds object exists the label shows Loading. Once one exists, it shows Ready
        // on the next frame.
        Assert.Equal("Loading ......", label.text);
        Make<uAds>("uAds");
        Engine.Frame();
        Assert.Equal("Ready", label.text);
        Make<UnityAdsExample>("ads");
        Engine.Frame();
        // When UnityAdsExample starts, it sets the default Android game ID and turns test mode on.
        Assert.Equal(UnityAdsSettings.defaultAndroidGameId, Advertisement.gameId);
        Assert.True(Advertisement.testMode);
        adbutton button = Button<adbutton>("adButton");
        // Adding adbutton turns test mode off at once, before any frame runs.
        Assert.False(Advertisement.testMode);
        Engine.Frame();
        // After a frame, the button's press shows one ad.
        Click(button);
        Assert.Equal(1, Advertisement.shown);
    }

    [Fact]
    public void IntroKeepsTheScreenAwakeSavesProgressAndFlipsSprites()
    {
        // With quarter-second frames, five frames pass with no sprite, the sixth shows sp[1], and
        // three more bring back sp[0].
        Engine.frameLength = 0.25f;
        Image image = Make<Image>("intro");
        animation intro = image.gameObject.AddComponent<animation>();
        intro.sp = new[] { new Sprite(), new Sprite() };
        Engine.Frames(5);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        // Starting the intro also saves all nine cars as owned and sets currentLevel to 15.
        Assert.Equal("012345678", PlayerPrefs.GetString("UnlockCar"));
        Assert.Equal(15, PlayerPrefs.GetInt("currentLevel"));
        Assert.Null(image.sprite);
        Engine.Frame();
        Assert.Same(intro.sp[1], image.sprite);
        Engine.Frames(3);
        Assert.Same(intro.sp[0], image.sprite);
    }

    [Fact]
    public void FontSizeFollowsTheScreenHeight()
    {
        Screen.height = 956;
        Text text = Make<Text>("title");
        text.gameObject.AddComponent<SetFontSizeScirpt>();
        Engine.Frame();
        Assert.Equal(60, text.fontSize);
        // The size is worked out again each frame: changing only the height moves it from 60 at
        // 956 to 18 at 300 on the next frame.
        Screen.height = 300;
        Engine.Frame();
        Assert.Equal(18, text.fontSize);
    }

    // Hands out at most three bytes a read, as a network stream may.
    class Trickle : MemoryStream
    {
        public Trickle(byte[] data) : base(data) { }
        public override int Read(byte[] buffer, int offset, int count) { return base.Read(buffer, offset, System.Math.Min(count, 3)); }
    }

    [Fact]
    public void StreamHelpersReadAPrefixedStringAndCopyTheBytesReallyRead()
    {
        // The data is a 4-byte little-endian length of 5, the five bytes of "hello", and then six
        // more bytes.
        byte[] data = { 5, 0, 0, 0, 104, 101, 108, 108, 111, 1, 2, 3, 4, 5, 6 };
        Assert.Equal("hello", new BinaryReader(new MemoryStream(data)).ReadCustomString());
        MemoryStream copy = new MemoryStream();
        // Through Trickle with a 4-byte buffer, asking for 10 bytes copies exactly the first 10.
        // So the helper keeps reading past short reads and writes only what each read returned.
        Utils.CopyToStream(new Trickle(data), copy, new byte[4], 10);
        Assert.Equal(data.Take(10), copy.ToArray());
        // A 15-byte source cannot supply 20 bytes, and the helper throws EndOfStreamException
        // rather than stopping short.
        Assert.Throws<EndOfStreamException>(() => Utils.CopyToStream(new MemoryStream(data), copy, new byte[4], 20));
    }
}
