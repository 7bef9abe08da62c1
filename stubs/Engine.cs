// Stand-in for the game engine, not the engine itself: the host's side of it. It loads a scene that
// the host builds, steps frames and calls the scripts' Awake, OnEnable, Start, Update and Invoke'd
// methods by name, as the engine does. There is no renderer, physics or audio device.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static double time;
        static readonly List<MonoBehaviour> alive = new List<MonoBehaviour>();
        static readonly HashSet<MethodInfo> initialized = new HashSet<MethodInfo>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool loading;

        /// <summary>
        /// Replaces the scene with the objects that build makes, which come alive together once all
        /// are built; then runs the [RuntimeInitializeOnLoadMethod] methods not yet run and raises
        /// SceneManager.sceneLoaded.
        /// </summary>
        public static void LoadScene(string name, Action build)
        {
            objects.Clear();
            alive.Clear();
            invokes.Clear();
            loading = true;
            build();
            loading = false;
            foreach (GameObject root in objects.Where(o => o.transform.parent == null).ToList())
                Enable(root, false);
            string engine = typeof(Engine).Assembly.GetName().Name;
            foreach (MethodInfo method in AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a.GetReferencedAssemblies().Any(r => r.Name == engine))
                .SelectMany(a => a.GetTypes())
                .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(m => m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute))))
            {
                if (initialized.Add(method))
                    method.Invoke(null, null);
            }
            SceneManager.Loaded(new Scene(name));
        }

        /// <summary>A template for Instantiate: it is not in the scene and never comes alive.</summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name) { isPrefab = true };
            objects.Remove(prefab);
            return prefab;
        }

        /// <summary>
        /// One frame: Start for the scripts that have not started, in the order they came alive,
        /// then Update for every active script, then the Invoke'd methods that are due.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            List<MonoBehaviour> scripts = alive.ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started && s.gameObject.activeInHierarchy))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.started && s.gameObject.activeInHierarchy))
                Call(script, "Update");
            foreach (var call in invokes.Where(i => i.due <= time).ToList())
            {
                invokes.Remove(call);
                Call(call.target, call.method);
            }
            Input.EndFrame();
        }

        /// <summary>
        /// Brings the scripts of a live, active object and its children alive (Awake, then
        /// OnEnable); again calls OnEnable on those already alive.
        /// </summary>
        internal static void Enable(GameObject gameObject, bool again)
        {
            if (loading || gameObject.isPrefab || !gameObject.activeInHierarchy)
                return;
            foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (!script.awoken)
                {
                    script.awoken = true;
                    alive.Add(script);
                    Call(script, "Awake");
                    Call(script, "OnEnable");
                }
                else if (again)
                    Call(script, "OnEnable");
            }
            foreach (Transform child in gameObject.transform.children.ToList())
                Enable(child.gameObject, again);
        }

        internal static void Call(object target, string name)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != null; t = t.BaseType)
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(type, name)] = method;
            }
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
