/*
 * Stand-in for the Unity engine (UnityEngine): objects, components and transforms, plain and in
 * memory, with only the members that the game's scripts call. No renderer, no physics solver, no
 * audio output, no device.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object compares equal to null and converts to false, as in the engine.
        static bool Alive(Object o) { return (object)o != null && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return Alive(o); }
        public override bool Equals(object o) { return base.Equals(o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Only a GameObject can be copied here and any other Object fails the cast, while Unity
        /// also clones a component with its object and returns the copy's component.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject go = (GameObject)original;
            GameObject copy = go.Copy(null);
            copy.name = go.name + "(Clone)";
            return copy;
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        // Takes effect at the end of the frame in which the delay has run out.
        public static void Destroy(Object obj, float t)
        {
            if (obj)
            {
                Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
            }
        }
    }

    public enum PrimitiveType { Cube }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool inScene = true;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        internal bool activeInHierarchy { get { return active && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        internal bool Live { get { return inScene && !destroyed && activeInHierarchy; } }
        /// <summary>
        /// Only flips the flag: no OnEnable or OnDisable is sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new() { return (T)Attach(new T()); }

        Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            MonoBehaviour b = c as MonoBehaviour;
            if ((object)b != null)
            {
                b.started = false;
                Engine.behaviours.Add(b);
                // Awake is sent at once even on an inactive object, while Unity waits until the
                // object becomes active.
                Engine.Send(b, "Awake");
            }
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

        // Calls the named method, public or not, on every script of this object.
        public void SendMessage(string methodName, object value)
        {
            // A message that no script receives is silently ignored here, while Unity logs an
            // error by default.
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
            {
                Engine.Send(b, methodName, value);
            }
        }

        public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.Live && g.name == name); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(g => g.Live && g.tag == tag).ToArray(); }
        /// <summary>
        /// Makes a bare object with only a Transform, while Unity adds a mesh, a renderer and a
        /// collider.
        /// </summary>
        public static GameObject CreatePrimitive(PrimitiveType type) { return new GameObject(type.ToString()); }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.tag = tag;
            copy.active = active;
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.eulerAngles = transform.eulerAngles;
            copy.transform.localScale = transform.localScale;
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copy.transform);
            }
            foreach (Component c in components.Where(c => !(c is Transform)))
            {
                copy.Attach((Component)c.Copy());
            }
            return copy;
        }

        // A registered prefab is an asset: not found, not run, only copied.
        internal void ToAsset()
        {
            inScene = false;
            foreach (Transform child in transform.children)
            {
                child.gameObject.ToAsset();
            }
        }

        internal void Kill()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Kill();
            }
            transform.parent = null;
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        internal object Copy() { return MemberwiseClone(); }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // An IEnumerator method runs frame by frame; any other method is just run.
        public void StartCoroutine(string methodName) { Engine.StartCoroutine(this, methodName); }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        Vector3 angles;
        internal List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // World position: children follow their parent's moves (translation only).
        public Vector3 position
        {
            get { return (object)parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = (object)parentTransform == null ? value : value - parentTransform.position; }
        }

        // Each angle is kept in 0..360.
        public Vector3 eulerAngles
        {
            get { return angles; }
            set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        static float Wrap(float a)
        {
            a %= 360f;
            return a < 0 ? (a + 360f) % 360f : a;
        }

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                if ((object)parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if ((object)value != null) value.children.Add(this);
                position = p;
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// Matches a direct child's name only; Unity also takes a path such as a/b.
        /// </summary>
        public Transform Find(string name) { return children.FirstOrDefault(c => c.name == name); }
        public Transform root { get { return (object)parentTransform == null ? this : parentTransform.root; } }
    }

    public class ScriptableObject : Object { }
    public class Texture2D : Object { }
    public class Sprite : Object { }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake, loop, isPlaying;
        public float volume = 1f;
        /// <summary>
        /// isPlaying stays true for good, while in Unity it turns false when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity, angularDrag;
        // The sum of the torque added, for the host to read.
        public float torque;
        public void AddTorque(float t) { torque += t; }
    }

    public struct JointMotor2D
    {
        public float motorSpeed;
    }

    public class WheelJoint2D : Component
    {
        public bool useMotor;
        public JointMotor2D motor;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool enabled = true;
    }

    public class Collider2D : Component { }

    public class Collision2D
    {
        public GameObject gameObject { get; private set; }
        public Collision2D(GameObject other) { gameObject = other; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>
        /// Returns the camera of the first live object that has one, whatever its tag, while Unity
        /// takes the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return Engine.objects.Where(g => g.Live).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c); } }

        // Orthographic: the view spans 2 * orthographicSize high and the screen's aspect wide.
        static float Aspect { get { return (float)Screen.width / Screen.height; } }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / (2 * orthographicSize * Aspect) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (v.x - 0.5f) * 2 * orthographicSize * Aspect, c.y + (v.y - 0.5f) * 2 * orthographicSize, c.z + v.z);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public class GUITexture : Behaviour
    {
        public Texture2D texture;
        public Rect pixelInset;

        // The screen rectangle is the transform's viewport position plus pixelInset, in pixels.
        public bool HitTest(Vector3 screenPosition)
        {
            float left = transform.position.x * Screen.width + pixelInset.x;
            float bottom = transform.position.y * Screen.height + pixelInset.y;
            return screenPosition.x >= left && screenPosition.x <= left + pixelInset.width
                && screenPosition.y >= bottom && screenPosition.y <= bottom + pixelInset.height;
        }
    }

    public class GUIText : Behaviour { }
}
