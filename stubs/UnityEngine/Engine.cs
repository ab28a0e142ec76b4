// Stand-in for Unity's player loop: lifecycle messages, coroutines, Invoke, deferred Destroy,
// scene loads and animations. The host (example/ or a test) calls Engine.Frame() to run a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// Drives every lifecycle call. Objects are registered into a list kept in creation order, and
    /// Activate and Deactivate send Awake, OnEnable and OnDisable down the hierarchy. Each Frame
    /// runs scene loads, Start, FixedUpdate, Update, animations, coroutines, due Invokes, queued
    /// main-thread actions and due destroys, in that order. Lifecycle methods are found by
    /// reflection and cached per type and name, and their exceptions are logged, not thrown.
    /// </summary>
    public static class Engine
    {
        static readonly HashSet<GameObject> live = new HashSet<GameObject>();
        static readonly List<GameObject> order = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly List<Action> mainThread = new List<Action>();
        internal static int pendingRequests;
        public static float FixedStep = 0.02f;
        /// <summary>Host: the project's script execution order (default 0; lower runs first).</summary>
        public static readonly Dictionary<Type, int> ExecutionOrder = new Dictionary<Type, int>();

        internal static bool Contains(GameObject g) => live.Contains(g);
        internal static IEnumerable<GameObject> AllObjects() => order.Where(g => !g.destroyed).ToList();
        /// <summary>Host: every object of the loaded scenes, active or not, in creation order.</summary>
        public static IEnumerable<GameObject> Objects() => AllObjects();

        /// <summary>What Unity serializes on a script (what Instantiate copies and the editor fills
        /// in): public or [SerializeField] fields of serializable types, base scripts included.</summary>
        public static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (; type != null && type.Assembly != typeof(Object).Assembly; type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType))
                        yield return f;
        }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            // Accepts arrays of arrays and lists of lists, which Unity's serializer does not
            // support.
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract) return false;
            return t.IsValueType ? t.Namespace == "UnityEngine" || t.IsSerializable : t.IsSerializable;
        }

        /// <summary>Clears every object, scene and time, as a fresh start of the player.</summary>
        public static void Reset()
        {
            foreach (var g in order.ToList()) Kill(g);
            live.Clear(); order.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear();
            lock (mainThread) mainThread.Clear();
            Time.time = 0; Time.frameCount = 0;
            Input.Clear();
            UnityEngine.SceneManagement.SceneManager.Reset();
        }

        internal static bool building;

        internal static void Register(GameObject root)
        {
            Add(root);
            if (root.activeInHierarchy) Activate(root);
        }

        /// <summary>Host: takes an object out of the scene to serve as a prefab that Instantiate copies.</summary>
        public static GameObject Prefab(GameObject g)
        {
            live.Remove(g); order.Remove(g);
            foreach (var c in g.transform.children) Prefab(c.gameObject);
            return g;
        }

        // Runs a scene's build with Awake held back until every object and field is in place.
        internal static void Build(Action build)
        {
            building = true;
            try { build(); } finally { building = false; }
            foreach (var g in order.Where(g => g.transform.parent == null).ToList()) Activate(g);
        }
        static void Add(GameObject g)
        {
            if (live.Add(g)) order.Add(g);
            foreach (var c in g.transform.children) Add(c.gameObject);
        }

        static MethodInfo Method(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out var m)) return m;
            for (var k = t; k != null && m == null; k = k.BaseType)
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(t, name)] = m;
        }

        internal static object Call(Component c, string name, params object[] args)
        {
            var m = Method(c.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(c, m.GetParameters().Length == 0 ? null : args.Length > 0 ? args : new object[] { null }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (Exception e) { Debug.LogException(e); }
            return null;
        }

        internal static void SendMessage(GameObject g, string method, object arg)
        {
            foreach (var c in g.components.OfType<MonoBehaviour>().ToList())
                if (!c.destroyed) Call(c, method, arg);
        }

        // Awake (first time) and OnEnable for every behaviour of an object that became active.
        internal static void Activate(GameObject g)
        {
            if (building || g.destroyed || !g.activeInHierarchy || !live.Contains(g)) return;
            foreach (var c in g.components.ToList())
            {
                if (c.destroyed || !(c is MonoBehaviour m) || g.destroyed || !g.activeInHierarchy) continue;
                if (!m.awoken) { m.awoken = true; Call(m, "Awake"); }
                if (m.enabled && !m.onEnabled && !m.destroyed && g.activeInHierarchy) EnableBehaviour(m);
            }
            foreach (var ch in g.transform.children.ToList()) if (ch.gameObject.activeSelf) Activate(ch.gameObject);
        }
        internal static void Deactivate(GameObject g)
        {
            foreach (var c in g.components.OfType<MonoBehaviour>().ToList()) if (c.onEnabled) DisableBehaviour(c);
            foreach (var ch in g.transform.children.ToList()) Deactivate(ch.gameObject);
        }
        internal static void EnableBehaviour(MonoBehaviour m)
        {
            if (!m.awoken) { m.awoken = true; Call(m, "Awake"); }
            m.onEnabled = true; Call(m, "OnEnable");
        }
        internal static void DisableBehaviour(MonoBehaviour m)
        {
            m.onEnabled = false;
            Call(m, "OnDisable");
            if (!m.gameObject.activeInHierarchy || m.destroyed) StopCoroutines(m);
        }

        internal static void StartCoroutine(Coroutine co)
        {
            if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
            { Debug.LogError("Coroutine couldn't be started because the game object is inactive!"); return; }
            Step(co);
            if (!co.done) coroutines.Add(co);
        }
        internal static void StopCoroutines(MonoBehaviour m) { foreach (var c in coroutines) if (c.owner == m) c.done = true; }

        static bool Waiting(object w) => w switch
        {
            null => false,
            WaitForSeconds s => Time.time < s.until,
            WaitUntil u => !u.predicate(),
            Coroutine c => !c.done,
            AsyncOperation a => !a.isDone,
            CustomYieldInstruction y => y.keepWaiting,
            _ => false,
        };

        static void Step(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                if (co.done || co.owner.destroyed) { co.done = true; return; }
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; return; }
                if (!more) { co.stack.Pop(); continue; }
                var y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                if (y is WaitForSeconds s) s.until = Time.time + s.seconds;
                co.waiting = y;
                return;
            }
            co.done = true;
        }

        internal static void Invoke(MonoBehaviour m, string method, float t) => invokes.Add((m, method, Time.time + t));

        internal static void ScheduleDestroy(Object o, float t) => destroys.Add((o, Time.time + t));

        static void Kill(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (var ch in g.transform.children.ToList()) Kill(ch.gameObject);
                foreach (var c in g.components.OfType<MonoBehaviour>().ToList()) if (c.onEnabled) DisableBehaviour(c);
                foreach (var c in g.components.OfType<MonoBehaviour>().ToList()) if (c.awoken) Call(c, "OnDestroy");
                foreach (var c in g.components) c.MarkDestroyed();
                g.transform.Detach();
                g.MarkDestroyed();
                live.Remove(g); order.Remove(g);
            }
            else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted.");
            else if (o is Component c)
            {
                if (c is MonoBehaviour m) { if (m.onEnabled) DisableBehaviour(m); if (m.awoken) Call(m, "OnDestroy"); }
                c.gameObject.components.Remove(c);
                c.MarkDestroyed();
            }
            else o.MarkDestroyed();
        }

        static IEnumerable<MonoBehaviour> Running() =>
            order.ToList().Where(g => !g.destroyed && g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<MonoBehaviour>().ToList())
                .Where(m => !m.destroyed && m.enabled && m.awoken && m.gameObject.activeInHierarchy)
                .OrderBy(m => ExecutionOrder.GetValueOrDefault(m.GetType())).ToList();

        /// <summary>Runs one frame: scene load, Start, FixedUpdate, Update, animations, coroutines, Invoke, main-thread queue, destroys.</summary>
        public static void Frame()
        {
            WaitForRequests();
            // Every frame lasts exactly FixedStep and runs FixedUpdate once. Unity's frames have a
            // measured deltaTime and run FixedUpdate zero or more times to catch up.
            Time.deltaTime = FixedStep;
            Time.time += FixedStep;
            Time.frameCount++;
            UnityEngine.SceneManagement.SceneManager.ProcessLoads();
            foreach (var m in Running()) if (!m.started && !m.destroyed && m.enabled && m.gameObject.activeInHierarchy)
                {
                    m.started = true;
                    if (Call(m, "Start") is IEnumerator e) m.StartCoroutine(e);
                }
            foreach (var m in Running()) if (m.started) Call(m, "FixedUpdate");
            foreach (var co in coroutines.ToList()) if (!co.done && co.waiting is WaitForFixedUpdate) Step(co);
            foreach (var m in Running()) if (m.started) Call(m, "Update");
            // Animations tick before coroutines resume, and LateUpdate is never called. In Unity,
            // coroutines waiting on yield null or WaitForSeconds resume after Update, before the
            // animation update and LateUpdate.
            foreach (var a in order.ToList().SelectMany(g => g.components.OfType<Animation>().ToList())) a.Tick(Time.deltaTime);
            foreach (var co in coroutines.ToList())
            {
                if (co.done || co.owner.destroyed || co.waiting is WaitForFixedUpdate) continue;
                if (!co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
                if (!Waiting(co.waiting)) Step(co);
            }
            coroutines.RemoveAll(c => c.done);
            foreach (var i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (!i.owner.destroyed) Call(i.owner, i.method);
            }
            List<Action> queued;
            lock (mainThread) { queued = mainThread.ToList(); mainThread.Clear(); }
            foreach (var a in queued) { try { a(); } catch (Exception e) { Debug.LogException(e); } }
            foreach (var d in destroys.Where(d => d.at <= Time.time).ToList()) { destroys.Remove(d); Kill(d.obj); }
            Input.EndFrame();
        }

        /// <summary>Runs frames for the given number of seconds of game time.</summary>
        public static void Run(float seconds) { for (float t = 0; t < seconds - 1e-4f; t += FixedStep) Frame(); }

        // Frames are not paced to the clock: a frame waits (up to 10 s) for the web requests in
        // flight, so each reply arrives within a frame whatever the real time it takes.
        static void WaitForRequests()
        {
            var until = DateTime.UtcNow.AddSeconds(10);
            while (Volatile.Read(ref pendingRequests) > 0 && DateTime.UtcNow < until) Thread.Sleep(1);
        }

        /// <summary>Destroys every object of the loaded scenes not kept by DontDestroyOnLoad.</summary>
        internal static void UnloadScene()
        {
            foreach (var g in order.Where(g => g.transform.parent == null && !g.keep).ToList()) Kill(g);
            coroutines.RemoveAll(c => c.owner.destroyed);
        }
    }
}
