// Stand-in for the Unity engine (UnityEngine): the player loop. The host (the example, or a test)
// registers the scenes it can build, starts one, and advances frames with a fixed step of game
// time; nothing here waits in real time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameStep = 0.05f;

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static string pendingScene;
        static long frames;

        public static string SceneName { get; private set; }

        /// <summary>
        /// Every live object, in the order they were made.
        /// </summary>
        public static GameObject[] Objects { get { return objects.ToArray(); } }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>
        /// Destroys everything, kept objects too, restarts game time and builds the scene.
        /// </summary>
        public static void Start(string scene)
        {
            Destroy(objects.ToArray());
            SceneManagement.SceneManager.Reset();
            coroutines.Clear();
            keysDown.Clear();
            pendingScene = null;
            frames = 0;
            Time.time = 0;
            Load(scene);
        }

        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
        }

        public static void Wait(float seconds)
        {
            int count = Math.Max(1, (int)Math.Ceiling(seconds / FrameStep - 0.001f));
            for (int i = 0; i < count; i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// One frame: Start for the behaviours that have not started, the host's input (touches),
        /// Update, the coroutines whose wait is over, then the scene load asked for in the frame.
        /// </summary>
        public static void Frame(Action input = null)
        {
            frames++;
            // Unity measures deltaTime from the real frame, but here every frame is FrameStep
            // long. So a WaitForSeconds(0.12f) started at time 0 resumes on frame 3, at time 0.15.
            Time.deltaTime = FrameStep;
            Time.time = frames * FrameStep;

            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject gameObject in objects.ToArray())
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    if (component is MonoBehaviour behaviour)
                    {
                        behaviours.Add(behaviour);
                    }
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (IsRunning(behaviour) && !behaviour.started)
                {
                    behaviour.started = true;
                    // Unity runs a Start that returns IEnumerator as a coroutine. Here the method
                    // is only invoked, so the enumerator it returns is dropped and its body never
                    // runs. This stub sends only Start, Update and OnDestroy, so Awake and
                    // OnEnable never arrive.
                    Send(behaviour, "Start");
                }
            }
            input?.Invoke();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (IsRunning(behaviour) && behaviour.started)
                {
                    Send(behaviour, "Update");
                }
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (!coroutine.owner || !coroutine.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(coroutine);
                }
                else if (coroutine.yieldFrame < frames && Time.time + 0.0001f >= coroutine.resumeAt)
                {
                    Step(coroutine);
                }
            }
            keysDown.Clear();

            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                Load(scene);
            }
        }

        internal static void Add(GameObject gameObject)
        {
            objects.Add(gameObject);
        }

        internal static void RequestLoad(string scene)
        {
            if (scenes.ContainsKey(scene))
            {
                pendingScene = scene;
            }
            else
            {
                Debug.LogError("Scene '" + scene + "' cannot be loaded: it is not in this build.");
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine(owner, routine);
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        static void Step(Coroutine coroutine)
        {
            bool running;
            try
            {
                running = coroutine.routine.MoveNext();
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
                running = false;
            }
            if (!running)
            {
                coroutines.Remove(coroutine);
                return;
            }
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.yieldFrame = frames;
            coroutine.resumeAt = Time.time + (wait != null ? wait.seconds : 0);
        }

        static bool IsRunning(MonoBehaviour behaviour)
        {
            return behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Single mode: every object whose root is not kept on load goes, then the scene is built.
        /// </summary>
        static void Load(string scene)
        {
            List<GameObject> unloaded = objects.FindAll(gameObject => !gameObject.transform.root.gameObject.keptOnLoad);
            Destroy(unloaded.ToArray());
            SceneName = scene;
            scenes[scene]();
            try
            {
                SceneManagement.SceneManager.RaiseSceneLoaded(scene);
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        static void Destroy(GameObject[] destroyed)
        {
            foreach (GameObject gameObject in destroyed)
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    if (component is MonoBehaviour behaviour)
                    {
                        // When an object goes, Unity sends OnDisable before OnDestroy; this stub
                        // sends only OnDestroy.
                        Send(behaviour, "OnDestroy");
                    }
                }
            }
            foreach (GameObject gameObject in destroyed)
            {
                gameObject.destroyed = true;
                gameObject.components.ForEach(component => component.destroyed = true);
                objects.Remove(gameObject);
            }
        }

        /// <summary>
        /// Calls a message method such as Start, private or not, as Unity does; an exception is
        /// logged and the frame goes on.
        /// </summary>
        static void Send(MonoBehaviour behaviour, string message)
        {
            Type type = behaviour.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type search = type; search != null && method == null; search = search.BaseType)
                {
                    method = search.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                messages[(type, message)] = method;
            }
            try
            {
                method?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException exception)
            {
                Debug.LogException(exception.InnerException);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal long yieldFrame;
        internal float resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }
}
