// Stand-in for Unity's engine: its own part. It calls Awake and Start, runs coroutines on the
// engine's clock, which frames advance, and loads scenes (UnityEngine.SceneManagement). The host
// registers the scenes, builders that create a scene's objects as a scene file would, and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Every live GameObject, in creation order.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>The scenes that can be loaded, by name.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string sceneName { get; private set; }
        static float time;
        static string pendingScene;
        static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>True while a scene load or a coroutine waits.</summary>
        public static bool busy => pendingScene != null || coroutines.Count > 0;

        /// <summary>Destroys every object, kept ones too, and drops what waits.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToArray()) go.DestroyTree();
            starting.Clear();
            coroutines.Clear();
            pendingScene = null;
        }

        /// <summary>One frame: a pending scene load, Start of new active components, coroutines whose wait is over.</summary>
        public static void Frame(float deltaTime)
        {
            time += deltaTime;
            if (pendingScene != null) Load();
            foreach (var script in starting.ToArray())
            {
                if (script.destroyed) starting.Remove(script);
                else if (script.gameObject.activeInHierarchy)
                {
                    starting.Remove(script);
                    Call(script, "Start");
                }
            }
            foreach (var coroutine in coroutines.ToArray())
            {
                if (coroutine.owner.destroyed) coroutines.Remove(coroutine);
                else if (time >= coroutine.resumeAt) Step(coroutine);
            }
        }

        internal static void Awake(Component component)
        {
            if (component is not MonoBehaviour script) return;
            Call(script, "Awake");
            starting.Add(script);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void LoadScene(string name) => pendingScene = name;

        static void Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext()) coroutines.Remove(coroutine);
            else coroutine.resumeAt = time + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0);
        }

        static void Load()
        {
            string name = pendingScene;
            pendingScene = null;
            if (!scenes.TryGetValue(name, out var build))
            {
                Console.WriteLine($"Scene '{name}' couldn't be loaded: no scene of that name");
                return;
            }
            foreach (var go in objects.ToArray())
                if (go.transform.parent == null && !go.kept) go.DestroyTree();
            sceneName = name;
            build();
        }

        static void Call(MonoBehaviour script, string method) =>
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The load takes effect at the next frame, once the running handler returns.</summary>
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    }
}
