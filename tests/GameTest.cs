/*
 * Base for the xUnit test classes. Its constructor runs before each test, resets the engine host
 * and sets the static flags, timers and counters it names back to false or zero, so no test
 * inherits another's race or level. Its helpers build objects through Race, press a UI button by
 * invoking its onClick listeners, replace the touch list with one touch, and deliver physics
 * callbacks through SendMessage so the scripts' handlers run without a physics step.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state and the scripts' statics are shared: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh engine and the scripts' statics at their start values.
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        AddCar.IsStart = false;
        AddCar.StartTime = AddCar.winningTime = 0;
        carMove.IsRace = carMove.Isbreak = false;
        carWheelDestroyScript.IsCollide = carFrontWheelDestroyScript.IsCollide = false;
        carDestroyScript.IsCollideWithGap = carDestroyScript.IsBodyColliderWithRoad = false;
        CarRotationScript.fullRotations = CarRotationScript.turbo = 0;
        CarRotationScript.currentTubo = 0;
        LevelCompleteScript.postion = 0;
        LevelSelection.PLAY_LEVEL = 0;
    }

    protected static GameObject Make(string name, Transform parent = null) { return Race.Make(name, parent); }
    protected static T Make<T>(string name, Transform parent = null) where T : Component, new() { return Race.Make<T>(name, parent); }

    // A UI button with the script that handles it.
    protected static T Button<T>(string name, Transform parent = null) where T : Component, new()
    {
        // The script goes on the same object as the Button, which is where Click looks for the
        // onClick to invoke.
        return Make<Button>(name, parent).gameObject.AddComponent<T>();
    }

    protected static void Click(Component button) { button.GetComponent<Button>().onClick.Invoke(); }
    protected static Text Label(Component owner) { return Make<Text>("label", owner.transform); }
    /// <summary>
    /// Every touch is replaced by this single touch at height 50. The touch buttons in the tests
    /// use a 100-pixel inset at the origin, so x 50 falls inside and x 500 outside.
    /// </summary>
    protected static void Touch(TouchPhase phase, float x) { Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, 50) } }; }
    protected static void Trigger(Component target, GameObject other)
    {
        // The other object's own Collider2D is reused, or one is added, so the handler gets a
        // collider whose gameObject is other.
        target.gameObject.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>() ?? other.AddComponent<Collider2D>());
    }

    protected static void Bump(Component target, string message, string tag)
    {
        // A fresh object is both named and tagged with tag, and it reaches the handler wrapped in
        // a Collision2D.
        GameObject other = Make(tag);
        other.tag = tag;
        target.gameObject.SendMessage(message, new Collision2D(other));
    }

    protected static GameObject CarBody() { return Race.Body("CarBody"); }
}
