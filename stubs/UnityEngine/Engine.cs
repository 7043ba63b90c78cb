// Stand-in for the Unity engine's player loop: Time, the messages found by reflection (Awake,
// Start, Update, FixedUpdate, OnGUI, OnDestroy, OnApplicationQuit, OnLevelWasLoaded), coroutines
// and scene loads. Engine is a stand-in-only class through which the host and the tests run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1;
    }

    public class YieldInstruction { }
    public class Coroutine : YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// Progress here is only 0 or 1; Unity's rises through the fractions as loading proceeds.
        /// </summary>
        public float progress => isDone ? 1 : 0;
    }

    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<(string path, AsyncOperation op)> loads = new List<(string, AsyncOperation)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static float fixedTime;

        /// <summary>The scene's root objects, kept ones included.</summary>
        public static IReadOnlyList<GameObject> Roots => roots.Where(g => !g.destroyed).ToList();
        /// <summary>The build list: a scene's build index is its place here.</summary>
        public static List<string> Scenes { get; set; } = new List<string>();
        /// <summary>Where PlayerPrefs keeps its file (Application.persistentDataPath).</summary>
        public static string DataPath { get; set; } = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".sniper");
        /// <summary>Exceptions thrown by the game's messages and coroutines, as Unity would log them.</summary>
        public static List<Exception> Exceptions { get; } = new List<Exception>();
        public static bool Quiet { get; set; }

        public class Routine
        {
            internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            internal object wait;
            internal float left;
        }

        /// <summary>One frame: Start, FixedUpdate in steps of scaled time, Update, coroutines, tweens, then the end of the frame.</summary>
        public static void Frame(float seconds = 1 / 30f)
        {
            RunStarts();
            fixedTime += seconds * Time.timeScale;
            // There is no cap on the catch-up: Unity limits fixed steps per frame by
            // Time.maximumDeltaTime, while here a long frame runs every step it owes.
            while (fixedTime >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedTime -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Rigidbody.Step(Time.fixedDeltaTime);
                foreach (MonoBehaviour b in Live()) Send(b, "FixedUpdate");
            }
            Time.deltaTime = seconds * Time.timeScale;
            RunStarts();
            // No LateUpdate follows, because this loop never sends it, while Unity calls
            // LateUpdate after Update and its coroutines each frame.
            foreach (MonoBehaviour b in Live()) Send(b, "Update");
            foreach (MonoBehaviour b in Live()) Resume(b, r => r.wait is not WaitForEndOfFrame);
            DG.Tweening.DOTween.Update(Time.deltaTime);
            EndOfFrame();
        }

        /// <summary>Frames of about a thirtieth of a second for that many seconds.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0, n = (int)MathF.Round(seconds * 30); i < n; i++) Frame();
        }

        /// <summary>OnGUI goes to every live behaviour while the host posts a pointer event.</summary>
        public static void PostEvent(Event e)
        {
            Event.current = e;
            foreach (MonoBehaviour b in Live()) Send(b, "OnGUI");
            Event.current = null;
        }

        public static void Quit()
        {
            foreach (MonoBehaviour b in Live()) Send(b, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        /// <summary>Forgets every object, coroutine, tween and cached asset, as a fresh start of the program.</summary>
        public static void Reset()
        {
            foreach (GameObject go in roots.ToList()) go.DestroyNow();
            roots.Clear(); destroyQueue.Clear(); behaviours.Clear(); loads.Clear(); Exceptions.Clear();
            Time.timeScale = 1; fixedTime = 0;
            DG.Tweening.DOTween.KillAll();
            Resources.cache.Clear();
            PlayerPrefs.Load();
            AndroidJavaObject.Requests.Clear();
            Handheld.Vibrations = 0;
        }

        static List<MonoBehaviour> Live()
        {
            behaviours.RemoveAll(b => b.destroyed);
            return behaviours.Where(b => b.started && b.isActiveAndEnabled).ToList();
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour b in behaviours.ToList())
                if (!b.destroyed && !b.started && b.awoken && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Send(b, "Start");
                }
        }

        static void EndOfFrame()
        {
            foreach (MonoBehaviour b in Live()) Resume(b, r => r.wait is WaitForEndOfFrame);
            foreach (var (path, op) in loads.ToList())
            {
                loads.Remove((path, op));
                foreach (GameObject go in roots.ToList()) if (!go.keep) go.DestroyNow();
                int index = Scenes.IndexOf(path);
                foreach (MonoBehaviour b in behaviours.ToList()) if (!b.destroyed && b.awoken) Send(b, "OnLevelWasLoaded", index);
                // The whole load ends in the frame it was requested; in Unity a scene load may
                // take several frames.
                op.isDone = true;
            }
            foreach (Object o in destroyQueue.ToList()) o.DestroyNow();
            destroyQueue.Clear();
        }

        internal static AsyncOperation Load(string path)
        {
            var op = new AsyncOperation();
            loads.Add((path, op));
            return op;
        }

        internal static void Register(Component c)
        {
            if (c is not MonoBehaviour b || c.gameObject.asset) return;
            behaviours.Add(b);
            if (c.gameObject.activeInHierarchy) Wake(b);
        }

        internal static void AwakeTree(GameObject go)
        {
            foreach (GameObject g in go.Tree().Where(g => g.activeInHierarchy).ToList())
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                    if (behaviours.Contains(b)) Wake(b);
        }

        static void Wake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Send(b, "Awake");
        }

        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            if (!messages.TryGetValue((b.GetType(), message), out MethodInfo m))
            {
                for (Type t = b.GetType(); m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
                messages[(b.GetType(), message)] = m;
            }
            if (m == null) return;
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { Log(e.InnerException); }
        }

        static void Log(Exception e)
        {
            Exceptions.Add(e);
            Console.Error.WriteLine("[Exception] " + e);
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Routine();
            r.stack.Push(routine);
            owner.routines.Add(r);
            Step(owner, r);
            // The returned Coroutine is an empty marker. A routine that yields it resumes on the
            // next frame, instead of waiting, as in Unity, for the started routine to finish.
            return new Coroutine();
        }

        static void Resume(MonoBehaviour b, Func<Routine, bool> due)
        {
            foreach (Routine r in b.routines.ToList())
            {
                if (!due(r)) continue;
                if (r.wait is WaitForSeconds && (r.left -= Time.deltaTime) > 0) continue;
                if (r.wait is AsyncOperation op && !op.isDone) continue;
                Step(b, r);
            }
        }

        static void Step(MonoBehaviour owner, Routine r)
        {
            try
            {
                while (r.stack.Count > 0)
                {
                    IEnumerator top = r.stack.Peek();
                    if (!top.MoveNext()) { r.stack.Pop(); continue; }
                    r.wait = top.Current;
                    if (r.wait is IEnumerator inner) { r.stack.Push(inner); continue; }
                    if (r.wait is WaitForSeconds w) r.left = w.seconds;
                    return;
                }
            }
            catch (Exception e) { Log(e); }
            owner.routines.Remove(r);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loaded at the end of the frame: roots not kept are destroyed, then OnLevelWasLoaded(build index).</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.Load(sceneName);
    }
}
