// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts and the
// example call, plus Host, the host's own calls (not Unity API) that run a frame and build a scene.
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
        internal bool destroyed;

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        /// <summary>
        /// Takes effect at once, children first; Unity's Destroy waits until after the current
        /// Update loop, and only DestroyImmediate is immediate there.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject g)
            {
                foreach (var child in g.transform.children.ToArray())
                    Destroy(child.gameObject);
                foreach (var c in g.components)
                    c.destroyed = true;
                GameObject.scene.Remove(g);
                g.transform.SetParent(null);
            }
            else if (o is Component c)
                c.gameObject.components.Remove(c);
            o.destroyed = true;
        }

        public static void DestroyImmediate(Object o) => Destroy(o);

        /// <summary>
        /// A component throws InvalidCastException here, while Unity keeps the component's
        /// GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;

        /// <summary>
        /// The clone's scripts get Awake only at the next Host.Frame, while Unity calls Awake
        /// during Instantiate on an active object.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.position = original.transform.position;
            foreach (var c in original.components)
                c.CopyTo(copy);
            foreach (var child in original.transform.children)
                Instantiate(child.gameObject).transform.SetParent(copy.transform);
            return copy;
        }

        public static T[] FindObjectsOfType<T>() where T : Component =>
            GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            scene.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Searches inactive children too; Unity's GetComponentInChildren skips inactive objects
        /// unless asked to include them.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            var found = GetComponent<T>();
            foreach (var child in transform.children)
                if (found == null)
                    found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        /// <summary>
        /// Calls the method on every component, silently when none has it; Unity targets
        /// MonoBehaviours only and by default logs an error for a message nobody receives.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToArray())
                Host.Call(c, methodName, value);
        }

        /// <summary>
        /// Matches the whole name only; Unity's Find also takes a path such as Parent/Child.
        /// </summary>
        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Transform
    {
        public GameObject gameObject;
        public Vector3 position;
        public Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal void CopyTo(GameObject g)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = g;
            if (c is MonoBehaviour b)
                b.awoken = b.started = false;
            g.components.Add(c);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Host.Resume(this, routine);

        public void Invoke(string methodName, float time) => StartCoroutine(Later(methodName, time));

        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Host.Call(this, methodName, null);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>The host's calls: not Unity API.</summary>
    public static class Host
    {
        /// <summary>Builds the named scene when SceneManager.LoadScene asks for it.</summary>
        public static Action<string> BuildScene;
        static double now;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> waiting = new List<(MonoBehaviour, IEnumerator, double)>();

        /// <summary>Runs one frame of the given seconds with the given keys held.</summary>
        public static void Frame(float seconds, params KeyCode[] held)
        {
            Time.deltaTime = seconds;
            now += seconds;
            Input.held = held;
            var live = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (var b in live.Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake", null);
                Call(b, "OnEnable", null);
            }
            foreach (var b in live.Where(b => b.enabled && !b.started))
            {
                b.started = true;
                Call(b, "Start", null);
            }
            foreach (var b in live.Where(b => b.enabled))
                Call(b, "Update", null);
            var due = waiting.FindAll(w => w.due <= now);
            waiting.RemoveAll(w => w.due <= now);
            foreach (var w in due)
                Resume(w.owner, w.routine);
            Input.held = new KeyCode[0];
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (owner && routine.MoveNext())
                waiting.Add((owner, routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal static void Call(object target, string methodName, object value)
        {
            if (target is Object o && !o)
                return;
            var method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("Exception in " + methodName + ": " + e.InnerException);
            }
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color white => new Color(1, 1, 1, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
        public static Color grey => new Color(0.5f, 0.5f, 0.5f, 1);
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name) => Debug.Log(gameObject.name + " animator: " + name);
    }

    public class Collider2D : Behaviour { }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept only in memory for the process; Unity's PlayerPrefs persist to disk between runs.
        /// </summary>
        static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

        public static void SetInt(string key, int value) => saved[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => saved.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetString(string key, string value) => saved[key] = value;
        public static string GetString(string key, string defaultValue = "") => saved.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => saved.ContainsKey(key);
        public static void DeleteAll() => saved.Clear();
    }

    public enum KeyCode { Alpha1 }

    public static class Input
    {
        internal static KeyCode[] held = new KeyCode[0];
        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
    }

    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, Android }

    public static class Application
    {
        /// <summary>
        /// Always Android here; Unity reports the platform the player actually runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class TextAreaAttribute : Attribute { public TextAreaAttribute(int minLines, int maxLines) { } }
    public class HideInInspectorAttribute : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Drops what DontDestroyOnLoad did not keep and has the host build the named scene.</summary>
        public static void LoadScene(string sceneName)
        {
            // Destroys and builds at once, inside the call; Unity's LoadScene finishes the load in
            // the next frame.
            foreach (var g in GameObject.scene.ToArray())
                if (!g.kept && g.transform.parent == null)
                    Object.Destroy(g);
            Host.BuildScene(sceneName);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour { }
}
