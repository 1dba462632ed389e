// Stand-in for Unity's engine (UnityEngine): only the members that the game's scripts call.
// Nothing is rendered and nothing sounds: AudioSource prints what it plays. Engine.cs holds the
// engine's own part (Awake, Start, coroutines, scene loads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Destruction takes effect at once here, whereas Unity delays it until the end of the
        /// current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) go.DestroyTree();
            else obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object x, Object y) => ReferenceEquals(Live(x), Live(y));
        public static bool operator !=(Object x, Object y) => !(x == y);
        static Object Live(Object o) => o is null || o.destroyed ? null : o;
        public override bool Equals(object other) => this == other as Object;
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool active = true;
        internal bool kept; // passed to DontDestroyOnLoad

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes here; Unity also calls OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds the component and calls its Awake at once.</summary>
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            // This stub calls Awake even when the object is inactive; Unity calls it only once the
            // object is active in the hierarchy.
            Engine.Awake(component);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        /// <summary>Looks at this object first, then its children, depth first.</summary>
        public T GetComponentInChildren<T>() where T : class
        {
            // This search includes inactive objects, whereas Unity's GetComponentInChildren skips
            // them unless includeInactive is passed.
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++)
                found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
            return found;
        }

        internal void DestroyTree()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            Engine.objects.Remove(this);
            for (int i = 0; i < transform.childCount; i++) transform.GetChild(i).gameObject.DestroyTree();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine to its first yield at once; the engine resumes it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
    }

    public record struct Vector3(float x, float y, float z)
    {
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public record struct Vector2(float x, float y)
    {
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color red => new Color(1, 0, 0, 1);
        public static Color blue => new Color(0, 0, 1, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
        public static Color green => new Color(0, 1, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
        public static Color cyan => new Color(0, 1, 1, 1);

        /// <summary>
        /// Unity's Color.ToString prints RGBA values with three decimals; this stub prints a name
        /// for six known colours instead.
        /// </summary>
        public override string ToString() =>
            this == red ? "red" : this == blue ? "blue" : this == yellow ? "yellow" : this == green ? "green" :
            this == white ? "white" : this == cyan ? "cyan" : $"RGBA({r}, {g}, {b}, {a})";
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>A blank placeholder: art is not shipped, only the name.</summary>
    public class Sprite : Object { }

    /// <summary>A blank placeholder: sound is not shipped, only the name.</summary>
    public class AudioClip : Object { }

    /// <summary>The speaker's stand-in: prints which source plays or stops which clip.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine($"♪ {name} plays {clip?.name}");
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine($"♪ {name} stops {clip?.name}");
        }

        public void PlayOneShot(AudioClip oneShot) => Console.WriteLine($"♪ {name} plays {oneShot.name} once");
    }
}
