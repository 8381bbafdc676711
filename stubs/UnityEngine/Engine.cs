// Stand-in for the Unity engine's frame loop, coroutines, scene loading and trigger contacts. The
// host program registers the code that builds each scene, loads the first one and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string Scene { get; private set; }
        internal static string pendingScene;
        private static readonly List<GameObject> kept = new List<GameObject>();
        private static readonly List<Object> doomed = new List<Object>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static int frame;

        private class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator steps;
            public float wakeTime;
            public int lastFrame;
        }

        /// <summary>
        /// Destroys every object that DontDestroyOnLoad does not keep, builds the scene and wakes it.
        /// </summary>
        public static void Load(string sceneName)
        {
            pendingScene = null;
            foreach (GameObject g in Objects.Where(g => !kept.Contains(Root(g))).ToList())
            {
                Destroy(g);
            }
            Sweep();
            Scene = sceneName;
            Scenes[sceneName]();
            Console.WriteLine("Scene: " + sceneName);
            Wake(Objects.ToArray());
        }

        public static void Frame(float deltaTime)
        {
            frame++;
            Time.time += deltaTime;
            // smoothDeltaTime simply equals deltaTime here; Unity smooths it over recent frames.
            Time.deltaTime = Time.smoothDeltaTime = deltaTime;
            Wake(Objects.ToArray());
            foreach (MonoBehaviour b in Live().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in Live())
            {
                Call(b, "Update");
            }
            // A wake time within a millisecond counts as reached, so float rounding costs no frame.
            foreach (Routine r in routines.ToList())
            {
                // Unity stops an object's coroutines when the object is deactivated; here they
                // only pause and go on once it is active again.
                if (routines.Contains(r) && r.lastFrame < frame && Time.time >= r.wakeTime - 0.001f
                    && !r.owner.destroyed && r.owner.gameObject.activeInHierarchy)
                {
                    Step(r);
                }
            }
            foreach (MonoBehaviour b in Live())
            {
                Call(b, "LateUpdate");
            }
            Sweep();
            if (pendingScene != null)
            {
                Load(pendingScene);
            }
        }

        /// <summary>
        /// Two colliders touch: each object's scripts get OnTriggerEnter2D with the other collider.
        /// </summary>
        public static void Touch(Collider2D a, Collider2D b)
        {
            // Any two colliders touch when the host says so; Unity raises OnTriggerEnter2D only
            // from physics contact where one collider is a trigger and a Rigidbody2D takes part.
            if (Touchable(a) && Touchable(b))
            {
                a.gameObject.SendMessage("OnTriggerEnter2D", b);
                b.gameObject.SendMessage("OnTriggerEnter2D", a);
            }
        }

        private static bool Touchable(Collider2D collider)
        {
            return collider.enabled && !collider.destroyed && collider.gameObject.activeInHierarchy;
        }

        private static IEnumerable<MonoBehaviour> Live()
        {
            return Objects.ToList().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<MonoBehaviour>().ToList())
                .Where(b => b.enabled && b.awoken && !b.destroyed);
        }

        internal static void Wake(params GameObject[] objects)
        {
            foreach (GameObject g in objects)
            {
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (g.activeInHierarchy && !b.awoken && !b.destroyed)
                    {
                        b.awoken = true;
                        // Only Awake is called here; Unity also calls OnEnable after Awake on each
                        // active, enabled script.
                        Call(b, "Awake");
                    }
                }
            }
        }

        internal static object Call(object target, string methodName, object value = null)
        {
            MethodInfo method = target.GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return null;
            }
            object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
            return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static void StartCoroutine(MonoBehaviour owner, string methodName)
        {
            Routine r = new Routine { owner = owner, name = methodName, steps = (IEnumerator)Call(owner, methodName) };
            routines.Add(r);
            Step(r);
        }

        internal static void StopCoroutine(MonoBehaviour owner, string methodName)
        {
            routines.RemoveAll(r => r.owner == owner && r.name == methodName);
        }

        /// <summary>
        /// Runs a coroutine to its next yield: WaitForSeconds resumes it at the first frame at or past
        /// that time, anything else at the next frame.
        /// </summary>
        private static void Step(Routine r)
        {
            r.lastFrame = frame;
            if (!r.steps.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            WaitForSeconds wait = r.steps.Current as WaitForSeconds;
            r.wakeTime = Time.time + (wait == null ? 0f : wait.seconds);
        }

        internal static void Destroy(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            obj.destroyed = true;
            doomed.Add(obj);
            if (obj is GameObject g)
            {
                foreach (Component c in g.components)
                {
                    Destroy(c);
                }
                foreach (Transform child in g.transform)
                {
                    Destroy(child.gameObject);
                }
            }
        }

        private static void Sweep()
        {
            foreach (Object obj in doomed)
            {
                if (obj is Component c)
                {
                    c.gameObject.components.Remove(c);
                }
                if (obj is GameObject g)
                {
                    Objects.Remove(g);
                    kept.Remove(g);
                    g.transform.parent = null;
                }
            }
            doomed.Clear();
            routines.RemoveAll(r => r.owner.destroyed);
        }

        internal static void Keep(Object target)
        {
            kept.Add(Root(target as GameObject ?? ((Component)target).gameObject));
        }

        private static GameObject Root(GameObject g)
        {
            return g.transform.parent == null ? g : Root(g.transform.parent.gameObject);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float smoothDeltaTime { get; internal set; }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            SceneManager.LoadScene(name);
        }

        public static void OpenURL(string url)
        {
            // Only prints; Unity hands the address to the system to open.
            Console.WriteLine("Open URL: " + url);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene is loaded at the end of the current frame, or of the next one between frames.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            if (!Engine.Scenes.ContainsKey(sceneName))
            {
                throw new ArgumentException("No scene is registered under the name " + sceneName);
            }
            Engine.pendingScene = sceneName;
        }
    }
}
