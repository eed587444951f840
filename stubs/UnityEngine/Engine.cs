// Stand-in for the Unity engine (UnityEngine): the frame loop (Engine host hooks), Application, scenes, Time, Input, coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation { public MonoBehaviour target; public string method; public float due, rate; public bool dead; }
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroys = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(System.Type, string, bool), MethodInfo> methods = new Dictionary<(System.Type, string, bool), MethodInfo>();
        public static readonly List<System.Exception> Exceptions = new List<System.Exception>();

        public static List<GameObject> Roots
        {
            get
            {
                List<GameObject> list = new List<GameObject>();
                foreach (GameObject g in objects) if (g.transform.parentT == null && g.inScene && !g.destroyed) list.Add(g);
                return list;
            }
        }

        public static void Reset()
        {
            foreach (GameObject g in objects) Kill(g);
            foreach (GameObject g in Resources.prefabs.Values) Kill(g);
            objects.Clear(); destroys.Clear(); invokes.Clear(); coroutines.Clear(); Exceptions.Clear();
            Resources.prefabs.Clear();
            Application.ResetState();
            Time.time = 0; Time.frameCount = 0;
            Input.ResetState();
            Random.ResetSeed();
            Camera.mainCamera = null;
        }

        public static void Run(int frames) { for (int i = 0; i < frames; i++) Step(); }
        public static void RunSeconds(float seconds) { Run((int)System.Math.Ceiling(seconds * 40 - 0.001)); }

        public static void Step()
        {
            if (Application.isQuitting) return;
            Time.frameCount++;
            Time.time = Time.frameCount * Time.deltaTime;
            Input.BeginFrame();
            Application.DoPendingLoad(true);

            List<MonoBehaviour> starting = new List<MonoBehaviour>();
            foreach (MonoBehaviour b in Behaviours()) if (!b.started && b.enabled && b.go.activeInHierarchy) starting.Add(b);
            foreach (MonoBehaviour b in starting)
            {
                if (b.destroyed || b.started) continue;
                if (!b.awoken) DoAwake(b);
                b.started = true;
                if (Message(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
            }

            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.enabled && !b.destroyed && b.go.activeInHierarchy) Message(b, "Update");

            foreach (Invocation i in invokes.ToArray())
            {
                if (i.dead) continue;
                if (i.target.destroyed) { i.dead = true; continue; }
                if (Time.time + 0.0001f < i.due) continue;
                if (i.rate < 0) i.dead = true;
                else i.due = i.rate > 0 ? i.due + i.rate : Time.time + 0.001f;
                MethodInfo m = FindMethod(i.target.GetType(), i.method, false);
                if (m == null) Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
                else Call(i.target, m, null);
            }
            invokes.RemoveAll(i => i.dead);

            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed || (c.owner.go != null && !c.owner.go.activeInHierarchy)) { c.done = true; continue; }
                if (Ready(c)) Advance(c);
            }
            coroutines.RemoveAll(c => c.done);

            Object[] dying = destroys.ToArray();
            destroys.Clear();
            foreach (Object o in dying) DestroyNow(o);
            objects.RemoveAll(g => g.destroyed);

            Application.DoPendingLoad(false);
            Input.EndFrame();
        }

        internal static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject g in objects) foreach (Component c in g.comps) if (c is MonoBehaviour b) list.Add(b);
            return list;
        }

        internal static void DoAwake(MonoBehaviour b) { b.awoken = true; Message(b, "Awake"); }

        internal static void Wake(GameObject g)
        {
            if (g == null || !g.activeInHierarchy) return;
            WakeTree(g.transform);
        }
        static void WakeTree(Transform t)
        {
            foreach (Component c in t.go.comps.ToArray()) if (c is MonoBehaviour b && !b.awoken && !b.destroyed) DoAwake(b);
            foreach (Transform k in t.kids.ToArray()) if (k.go.activeFlag) WakeTree(k);
        }

        internal static MethodInfo FindMethod(System.Type type, string name, bool allowArgument)
        {
            var key = (type, name, allowArgument);
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (System.Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= (allowArgument ? 1 : 0)) { found = m; break; }
            methods[key] = found;
            return found;
        }

        internal static object Message(MonoBehaviour b, string name)
        {
            MethodInfo m = FindMethod(b.GetType(), name, false);
            return m == null ? null : Call(b, m, null);
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(e.InnerException ?? e); }
            catch (System.ArgumentException e) { Report(e); }
            return null;
        }

        static void Report(System.Exception e)
        {
            Exceptions.Add(e);
            string trace = e.StackTrace ?? "";
            int cut = trace.IndexOf('\n');
            System.Console.Out.WriteLine(e.GetType().Name + ": " + e.Message + " " + (cut < 0 ? trace : trace.Substring(0, cut)).Trim());
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float delay, float rate)
        {
            invokes.Add(new Invocation { target = target, method = method, due = Time.time + delay, rate = rate });
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }
        static bool Ready(Coroutine c)
        {
            if (Time.frameCount <= c.frame) return false;
            if (c.wait is WaitForSeconds) return Time.time + 0.0001f >= c.until;
            if (c.wait is AsyncOperation op) return op.isDone;
            if (c.wait is Coroutine other) return other.done;
            return true;
        }
        static void Advance(Coroutine c)
        {
            bool more = false;
            try { more = c.routine.MoveNext(); }
            catch (System.Exception e) { Report(e); }
            if (!more) { c.done = true; coroutines.Remove(c); return; }
            c.wait = c.routine.Current;
            c.frame = Time.frameCount;
            if (c.wait is WaitForSeconds w) c.until = Time.time + w.seconds;
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed || o is Transform) return;
            if (o is GameObject g) { g.transform.SetParentRaw(null); Kill(g); }
            else if (o is Component c) { c.destroyed = true; if (c.go != null) c.go.comps.RemoveAll(x => ReferenceEquals(x, c)); }
            else o.destroyed = true;
        }
        internal static void Kill(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.comps) c.destroyed = true;
            foreach (Transform k in g.transform.kids) Kill(k.go);
        }

        internal static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
        {
            if (original == null) throw new System.ArgumentException("The thing you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original is Component oc ? oc.go : null);
            if (source == null) return original.ShallowCopy();
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<Component[]> pairs = new List<Component[]>();
            GameObject root = CopyTree(source, map, pairs);
            foreach (Component[] p in pairs)
                for (System.Type t = p[0].GetType(); t != typeof(Component); t = t.BaseType)
                {
                    if (t == typeof(MonoBehaviour)) continue;
                    // Copies every instance field, private and unserialized ones included, whereas
                    // Unity's Instantiate copies only serialized fields; arrays and List<T> are
                    // copied with references into the source tree remapped to the copy, and other
                    // objects stay shared.
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(p[1], Remap(f.GetValue(p[0]), map));
                }
            if (place) { root.transform.position = position; root.transform.rotation = rotation; }
            Wake(root);
            return original is GameObject ? root : (Object)map[original];
        }
        static GameObject CopyTree(GameObject s, Dictionary<object, object> map, List<Component[]> pairs)
        {
            GameObject d = new GameObject(s.name) { activeFlag = s.activeFlag };
            map[s] = d;
            map[s.transform] = d.transform;
            d.transform.localPosition = s.transform.localPosition;
            d.transform.localScale = s.transform.localScale;
            d.transform.localRotation = s.transform.localRotation;
            foreach (Component c in s.comps)
            {
                if (c is Transform) continue;
                Component n = (Component)System.Activator.CreateInstance(c.GetType(), true);
                n.go = d;
                d.comps.Add(n);
                map[c] = n;
                pairs.Add(new[] { c, n });
            }
            foreach (Transform k in s.transform.kids) CopyTree(k.go, map, pairs).transform.SetParentRaw(d.transform);
            return d;
        }
        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            object m;
            if (map.TryGetValue(v, out m)) return m;
            // A Material field gets a fresh copy for each clone, whereas Unity's Instantiate keeps
            // referring to the same material.
            if (v is Material mat) return new Material { color = mat.color, mainTexture = mat.mainTexture, name = mat.name };
            if (v is System.Array a)
            {
                if (a.Rank != 1) return a.Clone();
                System.Array n = System.Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { object e = a.GetValue(i); n.SetValue(e != null && map.TryGetValue(e, out m) ? m : e, i); }
                return n;
            }
            if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList n = (IList)System.Activator.CreateInstance(v.GetType());
                foreach (object e in list) n.Add(e != null && map.TryGetValue(e, out m) ? m : e);
                return n;
            }
            return v;
        }
    }

    public static class Application
    {
        static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
        static string pending;
        static bool pendingAsync;
        static float asyncDue;
        static List<AsyncOperation> pendingOps = new List<AsyncOperation>();

        /// <summary>
        /// Always Android here, whatever machine runs it, unlike Unity, which reports the actual
        /// platform.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        /// <summary>
        /// The host program's base folder with trailing separators cut, not Unity's game data
        /// folder.
        /// </summary>
        public static string dataPath { get { return System.AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
        public static bool runInBackground { get; set; }
        /// <summary>
        /// Only stored; frame timing stays at the fixed 40 steps per simulated second whatever is
        /// set.
        /// </summary>
        public static int targetFrameRate { get; set; } = -1;
        public static string loadedLevelName { get; private set; } = "";
        public static bool isQuitting { get; private set; }

        public static void RegisterScene(string name, System.Action build) { scenes[name] = build; }
        public static void LoadLevel(string name) { if (Request(name)) pendingAsync = false; }
        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            // The load is done about half a simulated second later, at a frame's start, a fixed
            // delay, unlike Unity, where it depends on the actual loading.
            if (Request(name)) { pendingOps.Add(op); pendingAsync = true; asyncDue = Time.time + 0.5f; } else op.isDone = true;
            return op;
        }
        static bool Request(string name)
        {
            if (name == null || !scenes.ContainsKey(name)) { Debug.LogError("Level '" + name + "' couldn't be loaded because it is not registered."); return false; }
            pending = name;
            return true;
        }
        // LoadLevel loads at the end of the frame that asked; LoadLevelAsync, like a load in progress, at a frame's start half a second later.
        internal static void DoPendingLoad(bool frameStart)
        {
            if (pending == null || (pendingAsync && (!frameStart || Time.time < asyncDue))) return;
            string name = pending;
            List<AsyncOperation> ops = pendingOps;
            pending = null;
            pendingOps = new List<AsyncOperation>();
            foreach (GameObject g in Engine.Roots) if (!g.keep) Engine.Kill(g);
            Engine.objects.RemoveAll(g => g.destroyed);
            loadedLevelName = name;
            scenes[name]();
            foreach (AsyncOperation op in ops) op.isDone = true;
        }

        public static void Quit()
        {
            if (isQuitting) return;
            isQuitting = true;
            foreach (MonoBehaviour b in Engine.Behaviours())
                if (!b.destroyed && b.go.activeInHierarchy) Engine.Message(b, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        internal static void ResetState()
        {
            scenes.Clear(); pending = null; pendingAsync = false; pendingOps.Clear();
            loadedLevelName = ""; isQuitting = false; runInBackground = false; targetFrameRate = -1;
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal int frame;
        internal float until;
        internal bool done;
    }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// Only 0 or 1, unlike Unity, which reports intermediate progress while loading.
        /// </summary>
        public float progress { get { return isDone ? 1 : 0; } }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// Fixed at 1/40 second, so Time.time equals frameCount / 40, unlike Unity, which measures
        /// each frame's real duration.
        /// </summary>
        public static float deltaTime { get { return 1f / 40; } }
        public static int frameCount { get; internal set; }
    }

    /// <summary>
    /// Only these few key codes exist here, unlike Unity's full KeyCode enum.
    /// </summary>
    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Home = 278, Menu = 319 }

    public static class Input
    {
        static bool pressPending, releasePending, down, up, held;
        static Vector3 pendingPosition;
        static bool positionPending;
        static readonly List<KeyCode> pendingKeys = new List<KeyCode>(), keys = new List<KeyCode>();

        /// <summary>
        /// Changes only when a press or release is queued, unlike Unity, which tracks the pointer
        /// on every frame.
        /// </summary>
        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// Only button 0 is ever reported, and any other button gives false, unlike Unity, which
        /// also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

        public static void PressMouse(Vector3 position) { pressPending = true; pendingPosition = position; positionPending = true; }
        public static void ReleaseMouse(Vector3 position) { releasePending = true; pendingPosition = position; positionPending = true; }
        public static void PressKey(KeyCode key) { pendingKeys.Add(key); }

        internal static void BeginFrame()
        {
            if (pressPending) { down = true; held = true; }
            if (releasePending) { up = true; held = false; }
            if (positionPending) mousePosition = pendingPosition;
            keys.AddRange(pendingKeys);
            pressPending = releasePending = positionPending = false;
            pendingKeys.Clear();
        }
        internal static void EndFrame() { down = up = false; keys.Clear(); }
        internal static void ResetState()
        {
            pressPending = releasePending = positionPending = down = up = held = false;
            pendingKeys.Clear(); keys.Clear();
            mousePosition = Vector3.zero;
        }
    }
}
