/*
 * Stand-in for the Unity engine (UnityEngine): the frame loop, messages and coroutines, time,
 * input, application, player prefs and resources. The host (the example or a test) does the
 * engine's part through Engine: one Frame() call a frame, Pause() for the app going to the
 * background and back, Reset() for a clean start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public static class Engine
    {
        public static float frameLength = 0.02f;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wakeTime;
        }

        static bool Runs(MonoBehaviour b) { return b && b.gameObject.Live; }

        // One frame: physics moves, Start, Update, coroutines, LateUpdate, then due destroys.
        public static void Frame()
        {
            Time.Advance(frameLength);
            foreach (GameObject g in objects.Where(g => g.Live && g.rigidbody2D).ToArray())
            {
                g.transform.position += (Vector3)g.rigidbody2D.velocity * Time.deltaTime;
            }
            for (int i = 0; i < behaviours.Count; i++)
            {
                MonoBehaviour b = behaviours[i];
                if (Runs(b) && !b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            Each("Update");
            foreach (Routine r in routines.ToArray())
            {
                if (!Runs(r.owner)) routines.Remove(r);
                else if (Time.time >= r.wakeTime) Step(r);
            }
            Each("LateUpdate");
            foreach (KeyValuePair<Object, float> d in destroys.Where(d => d.Value <= Time.time).ToArray())
            {
                destroys.Remove(d);
                GameObject go = d.Key as GameObject;
                Component c = d.Key as Component;
                if ((object)go != null) go.Kill();
                else if ((object)c != null)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
            behaviours.RemoveAll(b => b.destroyed);
            Input.keysDown.Clear();
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        static void Each(string message)
        {
            for (int i = 0; i < behaviours.Count; i++)
            {
                if (Runs(behaviours[i]) && behaviours[i].started) Send(behaviours[i], message);
            }
        }

        // The app goes to the background (true) or comes back (false): every running script hears it.
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour b in behaviours.Where(Runs).ToArray())
            {
                Send(b, "OnApplicationPause", paused);
            }
        }

        // Finds the script's method by name, public or not, and calls it with as many of the
        // arguments as it takes.
        internal static object Send(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= args.Length);
            if (m == null) return null;
            return m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args.Take(m.GetParameters().Length).ToArray(), null);
        }

        internal static void StartCoroutine(MonoBehaviour b, string name)
        {
            IEnumerator e = Send(b, name) as IEnumerator;
            if (e != null) Step(new Routine { owner = b, body = e });
        }

        // Runs the coroutine to its next yield; a WaitForSeconds puts off the one after.
        static void Step(Routine r)
        {
            routines.Remove(r);
            if (!r.body.MoveNext()) return;
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.wakeTime = Time.time + (wait == null ? 0 : wait.seconds);
            routines.Add(r);
        }

        // Clears the scene and every piece of engine state, as a fresh start of the app.
        public static void Reset()
        {
            objects.Clear();
            behaviours.Clear();
            destroys.Clear();
            routines.Clear();
            frameLength = 0.02f;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Time.clock = 0;
            Input.touches = new Touch[0];
            Input.acceleration = new Vector3(0, 0, 0);
            Input.axes.Clear();
            Input.keysDown.Clear();
            Application.platform = RuntimePlatform.Android;
            Application.scenes = new string[0];
            Application.LoadLevel(-1);
            Application.quitRequested = false;
            PlayerPrefs.DeleteAll();
            Resources.assets.Clear();
            AudioListener.pause = false;
            Screen.width = 800;
            Screen.height = 480;
            Screen.sleepTimeout = 0;
            Advertisement.Reset();
            AdmobVNTIS_Interstitial.shown = 0;
        }
    }

    // time and deltaTime advance by the frame length times timeScale; 0 freezes them.
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        internal static double clock;
        public static float time { get { return (float)clock; } }

        internal static void Advance(float frame)
        {
            deltaTime = frame * timeScale;
            clock += deltaTime;
        }
    }

    public enum RuntimePlatform { WindowsEditor, IPhonePlayer, Android }

    public static class Application
    {
        // Android, the game's target, unless the host sets another.
        public static RuntimePlatform platform = RuntimePlatform.Android;
        // The build's scene list, given by the host: it maps level names to indices.
        public static string[] scenes = new string[0];
        public static int loadedLevel { get; private set; }
        public static string loadedLevelName { get; private set; }
        public static bool quitRequested { get; internal set; }

        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            loadedLevel = Array.IndexOf(scenes, name);
        }

        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            loadedLevelName = index >= 0 && index < scenes.Length ? scenes[index] : "";
        }

        public static void Quit() { quitRequested = true; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();

        // A missing key reads 0 or "".
        public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static string GetString(string key) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : ""; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public static class Resources
    {
        internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly Type[] placeholders = { typeof(AudioClip), typeof(Sprite), typeof(Texture2D) };

        // The host registers scene content (prefabs) under its path.
        public static void Register(string path, Object asset)
        {
            assets[path] = asset;
            GameObject go = asset as GameObject;
            if ((object)go != null) go.ToAsset();
        }

        public static Object Load(string path)
        {
            Object asset;
            assets.TryGetValue(path, out asset);
            return asset;
        }

        // An unregistered clip, sprite, texture or settings object loads as a blank placeholder.
        public static T Load<T>(string path) where T : Object
        {
            T asset = Load(path) as T;
            if ((object)asset == null && (placeholders.Contains(typeof(T)) || typeof(ScriptableObject).IsAssignableFrom(typeof(T))))
            {
                asset = (T)Activator.CreateInstance(typeof(T));
                asset.name = path.Substring(path.LastIndexOf('/') + 1);
            }
            return asset;
        }
    }

    public enum KeyCode { Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
        public int fingerId;
    }

    // Set by the host; keysDown holds for one frame.
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static Vector3 acceleration;
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static int touchCount { get { return touches.Length; } }
        public static float GetAxis(string axisName) { float v; axes.TryGetValue(axisName, out v); return v; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
    }

    public static class Screen
    {
        public static int width = 800, height = 480, sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}
