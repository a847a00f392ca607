// Stand-in for the Unity engine, which cannot be had here: only the members that the scripts in
// src/ call, plus Engine, the host's part that plays a scene's frames. It renders and simulates
// nothing: the editor's drawing, URLs and sound are printed as lines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Clones a GameObject with its components and children.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be copied here, and any other Object throws
            // InvalidCastException, while Unity's Instantiate accepts any Object.
            GameObject clone = ((GameObject)original).Clone(null);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
        internal IEnumerable<T> GetComponents<T>() { return components.OfType<T>(); }

        // The object's own components first, then its descendants'.
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return GetComponents<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public static GameObject Find(string name) { return all.FirstOrDefault(g => g.activeInHierarchy && g.name == name); }
        /// <summary>
        /// A tag that was never defined gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) { return all.Where(g => g.activeInHierarchy && g.tag == tag).ToArray(); }

        // Calls the method on every component that has it, private ones too.
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no component has is skipped silently here, unlike Unity, which logs an
            // error by default; non-MonoBehaviour components such as Transform are called too,
            // where Unity calls only MonoBehaviours.
            foreach (Component c in components.ToArray())
                Engine.Call(c, methodName, value);
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject clone = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            clone.components = components.Select(c => c.CopyTo(clone)).ToList();
            clone.transform = clone.GetComponent<Transform>();
            clone.transform.children = new List<Transform>();
            clone.transform.SetParent(parent);
            foreach (Transform child in transform.children)
                child.gameObject.Clone(clone.transform);
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public void StartCoroutine(IEnumerator routine) { Engine.Start(this, null, routine); }
        public void StartCoroutine(string methodName) { Engine.Start(this, methodName, (IEnumerator)Engine.Call(this, methodName, null)); }
        public void StopCoroutine(string methodName) { Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName); }
        public void Invoke(string methodName, float time) { Engine.routines.Add(new Engine.Routine { owner = this, name = methodName, wait = time }); }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation;

        /// <summary>
        /// Adds the parent's position only, ignoring the parent rotation and scale that Unity
        /// applies.
        /// </summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Vector3 forward { get { return rotation.forward; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public Transform FindChild(string name) { return children.Find(c => c.gameObject.name == name); }

        /// <summary>
        /// Keeps localPosition, so the world position moves with the new parent, and leaves the
        /// transform in a former parent's children; Unity's SetParent keeps the world position by
        /// default and detaches from the old parent.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parent = newParent;
            if (newParent != null) newParent.children.Add(this);
        }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float yaw = MathF.Atan2(d.x, d.z), pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z));
            rotation = Quaternion.Euler(new Vector3(pitch, yaw, 0) * (180 / MathF.PI));
        }
    }

    public enum ForceMode { Acceleration }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
        /// <summary>
        /// Changes velocity at once by force times the frame's deltaTime, and velocity never moves
        /// the object; Unity applies the force in its physics step.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) { velocity += force * Time.deltaTime; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public float volume = 1;
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("Audio: " + gameObject.name + " plays " + clip.name); }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// With no camera tagged MainCamera this throws, unlike Unity, which gives null.
        /// </summary>
        public static Camera main { get { return GameObject.FindGameObjectsWithTag("MainCamera").First().GetComponent<Camera>(); } }
    }

    public class Collider : Component { }

    public class Collision
    {
        public Collider collider;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }
        public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
        public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
    }

    // Holds Euler angles in degrees; forward turns by pitch (x) and yaw (y).
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }

        internal Vector3 forward
        {
            get
            {
                float pitch = eulerAngles.x * MathF.PI / 180, yaw = eulerAngles.y * MathF.PI / 180;
                return new Vector3(MathF.Sin(yaw) * MathF.Cos(pitch), -MathF.Sin(pitch), MathF.Cos(yaw) * MathF.Cos(pitch));
            }
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color red { get { return new Color { r = 1, a = 1 }; } }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public enum KeyCode { N }

    public static class Input
    {
        public static bool GetKeyUp(KeyCode key) { return GetKeyUp(key.ToString().ToLower()); }
        public static bool GetKeyUp(string name) { return Engine.released.Contains(name); }
    }

    // The log goes to standard error, apart from what the game shows.
    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawCube(Vector3 center, Vector3 size) { Console.WriteLine("Gizmos: cube at " + center + " size " + size); }
        public static void DrawLine(Vector3 from, Vector3 to) { Console.WriteLine("Gizmos: line " + from + " to " + to + " in " + (color.r == 1 ? "red" : "white")); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held in memory for the process only, unlike Unity, which keeps them between runs.
        /// </summary>
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Application
    {
        // The scenes in build order, as the build settings list them.
        public static string[] levels = new string[0];
        public static string loadedLevelName;
        public static int loadedLevel { get { return Array.IndexOf(levels, loadedLevelName); } }
        public static void OpenURL(string url) { Console.WriteLine("Opens " + url); }
        public static void LoadLevel(int index) { LoadLevel(levels[index]); }
        /// <summary>
        /// Only records the name: no object is destroyed or built, whereas Unity replaces the
        /// scene's objects.
        /// </summary>
        public static void LoadLevel(string name) { loadedLevelName = name; }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    /// <summary>
    /// The host's part: clears a scene and plays its frames as Unity would. A frame calls Start
    /// once for each enabled behaviour on an active object, then Update, then resumes the
    /// coroutines and Invoke calls whose wait has run out. Waits run in scaled time.
    /// </summary>
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;  // null for an Invoke call
            public float wait;
        }

        internal static List<Routine> routines = new List<Routine>();
        internal static HashSet<string> released = new HashSet<string>();

        public static void ClearScene()
        {
            GameObject.all.Clear();
            routines.Clear();
            released.Clear();
        }

        // The key counts as released in the next frame.
        public static void ReleaseKey(string name) { released.Add(name); }

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Routine[] waiting = routines.ToArray();  // those started in this frame wait from the next
            MonoBehaviour[] behaviours = GameObject.all.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray();
            // Awake, OnEnable and FixedUpdate are never called here, unlike Unity.
            foreach (MonoBehaviour b in behaviours)
                if (!b.started && Live(b)) { b.started = true; Call(b, "Start", null); }
            foreach (MonoBehaviour b in behaviours)
                if (b.started && Live(b)) Call(b, "Update", null);
            // Coroutines go on here when their owner's object is inactive; Unity stops them when
            // the object is deactivated.
            foreach (Routine r in waiting)
            {
                if (!routines.Contains(r) || (r.wait -= Time.deltaTime) > 0.0001f) continue;
                if (r.body != null) Step(r);
                else { routines.Remove(r); Call(r.owner, r.name, null); }
            }
            released.Clear();
        }

        static bool Live(MonoBehaviour b) { return b.enabled && b.gameObject.activeInHierarchy; }

        internal static void Start(MonoBehaviour owner, string name, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, name = name, body = body };
            routines.Add(r);
            Step(r);
        }

        // Runs the coroutine to its next yield.
        static void Step(Routine r)
        {
            if (r.body.MoveNext()) r.wait = r.body.Current is WaitForSeconds w ? w.seconds : 0;
            else routines.Remove(r);
        }

        internal static object Call(object target, string method, object value)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return null;
            return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }
}
