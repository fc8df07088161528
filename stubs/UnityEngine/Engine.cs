// A plain stand-in for the Unity engine, written for this project: the frame loop, coroutines,
// time, input, scenes and the few services the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace UnityEngine
{
    /// <summary>
    /// What the host drives: it registers a builder for each scene's build index, makes prefabs and
    /// runs frames.
    /// </summary>
    public static class Engine
    {
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        internal static List<MonoBehaviour> loading;
        internal static int? pendingScene;
        internal static int activeScene = -1;
        internal static int frameCount;

        internal class Invoke
        {
            public MonoBehaviour owner;
            public string method;
            public double next;
            public float rate;
        }

        /// <summary>
        /// The active objects of the scene, in the order they were made.
        /// </summary>
        public static IEnumerable<GameObject> Objects => objects.Where(o => o.activeInHierarchy).ToList();

        /// <summary>
        /// A prefab: an asset that is never in the scene, so it wakes, updates and is found only
        /// through its clones.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name) { isAsset = true };
        }

        /// <summary>
        /// Wakes the scripts of an object and its children that are active in the hierarchy and
        /// not yet awake; while a scene is being built, they wake once it is whole.
        /// </summary>
        internal static void Wake(GameObject gameObject)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                behaviour.awoken = true;
                if (loading != null)
                {
                    loading.Add(behaviour);
                }
                else
                {
                    Send(behaviour, "Awake");
                }
            }
            foreach (Transform child in gameObject.transform.children.ToList())
            {
                Wake(child.gameObject);
            }
        }

        internal static void Send(MonoBehaviour behaviour, string method, params object[] args)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            info?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, info.GetParameters().Length == 0 ? null : args, null);
        }

        internal static void SendToAll(GameObject gameObject, string method, object arg)
        {
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Send(behaviour, method, arg);
            }
        }

        static bool Live(MonoBehaviour behaviour)
        {
            return !behaviour.destroyed && behaviour.enabled && behaviour.awoken && behaviour.gameObject.activeInHierarchy;
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(Live).ToList();
        }

        /// <summary>
        /// One frame: physics, Start for new scripts, Update, coroutines and invokes, then the
        /// destroys and the scene load asked for during the frame.
        /// </summary>
        public static void Frame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.now += Time.deltaTime;
            Time.realNow += seconds;
            Physics2D.Step(Time.deltaTime);
            List<MonoBehaviour> starting;
            while ((starting = Behaviours().Where(b => !b.started).ToList()).Count > 0)
            {
                foreach (MonoBehaviour behaviour in starting.Where(b => !b.started && Live(b)))
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
            {
                if (Live(behaviour))
                {
                    Send(behaviour, "Update");
                }
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutine.done && coroutine.owner.gameObject.activeInHierarchy && !coroutine.owner.destroyed && coroutine.Ready)
                {
                    coroutine.Step();
                }
            }
            coroutines.RemoveAll(c => c.done || c.owner.destroyed || !c.owner.gameObject.activeInHierarchy);
            foreach (Invoke invoke in invokes.ToList().Where(i => Time.now >= i.next - 1e-6))
            {
                invoke.next += invoke.rate;
                Send(invoke.owner, invoke.method);
            }
            invokes.RemoveAll(i => i.owner.destroyed);
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            foreach (Object obj in destroyQueue.ToList())
            {
                if (obj is GameObject gameObject)
                {
                    DestroyNow(gameObject);
                }
                else if (obj is Component component)
                {
                    component.gameObject.components.Remove(component);
                    component.destroyed = true;
                }
            }
            destroyQueue.Clear();
            Input.Clear();
            if (pendingScene is int scene)
            {
                pendingScene = null;
                foreach (GameObject root in objects.Where(o => o.transform.parent == null && !o.isAsset && !o.dontDestroyOnLoad).ToList())
                {
                    DestroyNow(root);
                }
                activeScene = scene;
                loading = new List<MonoBehaviour>();
                // A build index with no registered builder throws here at the end of the frame.
                // Unity's LoadScene logs an error and loads nothing.
                scenes[scene]();
                List<MonoBehaviour> woken = loading;
                loading = null;
                foreach (MonoBehaviour behaviour in woken)
                {
                    if (behaviour.gameObject.activeInHierarchy)
                    {
                        Send(behaviour, "Awake");
                    }
                    else
                    {
                        behaviour.awoken = false;
                    }
                }
            }
        }

        static void DestroyNow(GameObject gameObject)
        {
            foreach (Transform child in gameObject.transform.children.ToList())
            {
                DestroyNow(child.gameObject);
            }
            gameObject.transform.SetParent(null);
            gameObject.components.ForEach(c => c.destroyed = true);
            gameObject.destroyed = true;
            objects.Remove(gameObject);
        }

        /// <summary>
        /// Clears the scene, the time, the input and the physics, as a fresh start of the program
        /// would; prefabs, assets and scene builders stay.
        /// </summary>
        public static void Reset()
        {
            objects.Where(o => o.transform.parent == null && !o.isAsset).ToList().ForEach(DestroyNow);
            destroyQueue.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingScene = null;
            activeScene = -1;
            Time.now = Time.realNow = 0;
            Time.timeScale = 1;
            Input.Clear();
            Physics2D.Reset();
            Application.quitRequested = false;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        private double until;
        private bool realtime;
        private int frame;

        /// <summary>
        /// Any yield other than the two waits, including a nested routine or a Coroutine, waits
        /// only one frame here. Unity resumes only after a nested routine or Coroutine finishes.
        /// </summary>
        internal bool Ready => until < 0 ? Engine.frameCount > frame : (realtime ? Time.realNow : Time.now) >= until - 1e-6;

        internal void Step()
        {
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            realtime = routine.Current is WaitForSecondsRealtime;
            until = routine.Current switch
            {
                WaitForSeconds wait => Time.now + wait.seconds,
                WaitForSecondsRealtime wait => Time.realNow + wait.seconds,
                _ => -1
            };
            frame = Engine.frameCount;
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

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
        }
    }

    public static class Time
    {
        internal static double now;
        internal static double realNow;
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time => (float)now;
    }

    public enum KeyCode
    {
        A, D, W, Space, LeftArrow, RightArrow, UpArrow
    }

    public enum TouchPhase
    {
        Began, Ended
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>
    /// What the host says for the current frame; it clears after that frame.
    /// </summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly List<Touch> touches = new List<Touch>();
        public static bool mouseButtonDown;
        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0 is modelled here, so any other button gives false. Unity also reports
            // buttons 1 and 2.
            return button == 0 && mouseButtonDown;
        }

        public static int touchCount => touches.Count;

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        internal static void Clear()
        {
            keysDown.Clear();
            touches.Clear();
            mouseButtonDown = false;
            EventSystems.EventSystem.pointerOver = null;
        }
    }

    public static class Application
    {
        private static string dataPath;
        public static bool quitRequested;

        /// <summary>
        /// A folder that exists, under the user's local application data unless the host sets it.
        /// </summary>
        public static string persistentDataPath
        {
            get => Directory.CreateDirectory(dataPath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "game")).FullName;
            set => dataPath = value;
        }

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Diagnostics.Trace.WriteLine(message);
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, List<Object>> assets = new Dictionary<string, List<Object>>();

        /// <summary>
        /// The host registers each asset under its folder path.
        /// </summary>
        public static void Register(string path, Object asset)
        {
            if (!assets.ContainsKey(path))
            {
                assets[path] = new List<Object>();
            }
            assets[path].Add(asset);
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            // Only assets registered under exactly this path are found, and they are sorted by
            // name. Unity's LoadAll also loads the assets in subfolders of the folder.
            return assets.TryGetValue(path, out List<Object> found) ? found.OfType<T>().OrderBy(a => a.name, StringComparer.Ordinal).ToArray() : new T[0];
        }
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            // Newtonsoft writes public properties and skips private fields marked SerializeField.
            // Unity's JsonUtility writes public fields and SerializeField fields but no
            // properties.
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// Creates T without calling a constructor, then fills it.
        /// </summary>
        public static T FromJson<T>(string json)
        {
            object obj = RuntimeHelpers.GetUninitializedObject(typeof(T));
            JsonConvert.PopulateObject(json, obj);
            return (T)obj;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.pendingScene = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            // Before the first LoadScene the build index is -1 here. In Unity a scene is always
            // active.
            return new Scene { buildIndex = Engine.activeScene };
        }
    }
}
