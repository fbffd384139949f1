// Stand-in for the Unity player loop: the host-facing part of the engine stand-in. The host (the example) builds
// scenes and prefabs, then runs frames; life cycle, messages, invokes, coroutines, physics and destroys run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due, rate;
        }

        static List<Transform> roots = new List<Transform>();
        static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static List<Invocation> invocations = new List<Invocation>();
        static List<Coroutine> coroutines = new List<Coroutine>();
        static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static List<KeyValuePair<int, AsyncOperation>> loads = new List<KeyValuePair<int, AsyncOperation>>();
        static Vector3? press;

        // Where Debug.Log and the stand-ins' reports go; the host may point it elsewhere.
        public static Action<string> Output = Console.WriteLine;

        // Clears the whole world, for a new run in the same process.
        public static void Reset()
        {
            foreach (Transform r in roots) r.gameObject.isRoot = false;
            roots.Clear(); behaviours.Clear(); invocations.Clear(); coroutines.Clear(); destroys.Clear();
            scenes.Clear(); loads.Clear(); press = null;
            Physics.Clear();
            Resources.Clear();
            Time.Reset();
            Input.Clear();
        }

        public static void RegisterScene(int index, Action build) { scenes[index] = build; }

        // A prefab: an asset object that never runs its scripts; Instantiate makes live copies.
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name, true);
            go.asset = true;
            Resources.Register(name, go);
            return go;
        }

        // Presses the mouse (a finger) at a screen point during the next frame.
        public static void Press(Vector2 screenPoint) { press = screenPoint; }

        // Advances one frame by dt seconds of real time.
        public static void Frame(float dt)
        {
            Time.Advance(dt);
            Input.Begin(press);
            press = null;
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.started || !Runs(b)) continue;
                b.started = true;
                Call(b, "Start", null);
            }
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.started && Runs(b)) Call(b, "FixedUpdate", null);
            // Physics and FixedUpdate run once per frame with that frame's delta here; Unity runs
            // them at a fixed timestep, zero or more times a frame.
            Physics.Step(Time.deltaTime);
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.started && Runs(b)) Call(b, "Update", null);
            RunInvocations();
            RunCoroutines();
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.started && Runs(b)) Call(b, "LateUpdate", null);
            RunDestroys();
            RunLoads();
        }

        public static void Quit()
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b) Call(b, "OnApplicationQuit", null);
        }

        static bool Runs(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

        internal static void AddRoot(Transform t)
        {
            if (t.gameObject.asset || t.gameObject.isRoot) return;
            t.gameObject.isRoot = true;
            roots.Add(t);
        }
        internal static void RemoveRoot(Transform t)
        {
            if (t.gameObject.isRoot) roots.Remove(t);
            t.gameObject.isRoot = false;
        }

        public static IEnumerable<GameObject> SceneObjects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (Transform r in roots.ToArray()) Gather(r, all);
            return all;
        }
        static void Gather(Transform t, List<GameObject> all)
        {
            all.Add(t.gameObject);
            foreach (Transform c in t.children) Gather(c, all);
        }
        internal static string PathOf(GameObject go)
        {
            Transform p = go.transform.parent;
            return p == null ? go.name : PathOf(p.gameObject) + "/" + go.name;
        }

        internal static void Added(Component c)
        {
            Physics.Attached(c);
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && c.gameObject.activeInHierarchy) Wake(b);
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                behaviours.Add(b);
                Call(b, "Awake", null);
            }
            if (b && b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable", null);
        }

        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                Physics.Attached(c);
                if (c is MonoBehaviour) Wake((MonoBehaviour)c);
            }
            foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null || !b.awoken) continue;
                StopCoroutines(b, null);
                if (b.enabled) Call(b, "OnDisable", null);
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
        }

        internal static void Toggled(MonoBehaviour b, bool on)
        {
            if (on && !b.awoken) { Wake(b); return; }
            // Disabling a script stops its coroutines here; Unity keeps them running until the
            // object is deactivated or the script destroyed.
            if (!on) StopCoroutines(b, null);
            Call(b, on ? "OnEnable" : "OnDisable", null);
        }

        internal static void DestroyLater(Object obj, float t) { destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

        static void RunDestroys()
        {
            foreach (KeyValuePair<Object, float> d in destroys.ToArray())
            {
                if (d.Value > Time.time) continue;
                destroys.Remove(d);
                DestroyNow(d.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                if (go.activeInHierarchy) Deactivate(go);
                Transform t = go.transform;
                if (t.parent != null) t.parent.children.Remove(t);
                else RemoveRoot(t);
                Dispose(go);
                return;
            }
            Component c = (Component)obj;
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && b.awoken)
            {
                if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnDisable", null);
                Call(b, "OnDestroy", null);
                behaviours.Remove(b);
                StopCoroutines(b, null);
            }
            c.gameObject.components.Remove(c);
            c.destroyed = true;
        }

        static void Dispose(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) Dispose(child.gameObject);
            foreach (Component c in go.components)
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && b.awoken)
                {
                    Call(b, "OnDestroy", null);
                    behaviours.Remove(b);
                    StopCoroutines(b, null);
                    Unschedule(b, null);
                }
                c.destroyed = true;
            }
            go.destroyed = true;
        }

        internal static void LoadLevel(int index, AsyncOperation op) { loads.Add(new KeyValuePair<int, AsyncOperation>(index, op)); }

        static void RunLoads()
        {
            foreach (KeyValuePair<int, AsyncOperation> load in loads.ToArray())
            {
                // Each load finishes at the end of the frame that asked for it, and its operation
                // is done at once; Unity spreads an asynchronous load over later frames.
                loads.Remove(load);
                foreach (Transform r in roots.ToArray())
                    if (!r.gameObject.keepOnLoad) DestroyNow(r.gameObject);
                Action build;
                if (scenes.TryGetValue(load.Key, out build)) build();
                else Debug.LogError("Level " + load.Key + " is not in the build");
                load.Value.done = true;
            }
        }

        // Calls a message by name as Unity does: any access level, none or one argument; an exception is logged.
        internal static bool Call(MonoBehaviour b, string name, object arg)
        {
            MethodInfo m = Find(b.GetType(), name, arg != null);
            if (m == null) return false;
            object result = Invoke(b, m, arg);
            IEnumerator routine = result as IEnumerator;
            // Any message that returns an enumerator runs as a coroutine here, Update included;
            // Unity allows this only for some messages, such as Start.
            if (routine != null) StartCoroutine(b, routine, name);
            return true;
        }

        internal static object Run(MonoBehaviour b, string name, object arg)
        {
            MethodInfo m = Find(b.GetType(), name, arg != null);
            if (m == null)
            {
                Debug.LogError("Trying to call " + name + " on " + b.name + ": no such method");
                return null;
            }
            return Invoke(b, m, arg);
        }

        static object Invoke(MonoBehaviour b, MethodInfo m, object arg)
        {
            try
            {
                return m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + b.GetType().Name + "." + m.Name
                    + "\n" + e.InnerException.StackTrace);
            }
            catch (ArgumentException e)
            {
                Debug.LogError(e.Message + " calling " + b.GetType().Name + "." + m.Name);
            }
            return null;
        }

        // Of two overloads, the one taking an argument when there is one (Invoke's call has none).
        static MethodInfo Find(Type type, string name, bool withArg)
        {
            string key = type.FullName + ":" + name + ":" + withArg;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo c in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (c.Name == name && c.GetParameters().Length <= 1 && (m == null || c.GetParameters().Length == (withArg ? 1 : 0))) m = c;
            methods[key] = m;
            return m;
        }

        internal static void Schedule(MonoBehaviour b, string method, float time, float rate)
        {
            invocations.Add(new Invocation { target = b, method = method, due = Time.time + time, rate = rate });
        }
        internal static void Unschedule(MonoBehaviour b, string method)
        {
            invocations.RemoveAll(i => i.target == b && (method == null || i.method == method));
        }

        static void RunInvocations()
        {
            foreach (Invocation i in invocations.ToArray())
            {
                if (!i.target) { invocations.Remove(i); continue; }
                if (i.due > Time.time || !invocations.Contains(i)) continue;
                if (i.rate > 0) i.due += Mathf.Max(i.rate, 1e-4f);
                else invocations.Remove(i);
                if (i.target.gameObject.activeInHierarchy) Run(i.target, i.method, null);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine, string name)
        {
            Coroutine c = new Coroutine { owner = b, routine = routine, methodName = name };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour b, string name)
        {
            foreach (Coroutine c in coroutines)
                if (c.owner == (object)b && (name == null || c.methodName == name)) c.done = true;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || !c.owner || !c.owner.gameObject.activeInHierarchy) { c.done = true; coroutines.Remove(c); continue; }
                if (Waiting(c)) continue;
                Step(c);
            }
        }

        static bool Waiting(Coroutine c)
        {
            if (c.waitingFor is WaitForSeconds) return Time.time < c.resumeAt;
            if (c.waitingFor is AsyncOperation) return !((AsyncOperation)c.waitingFor).done;
            if (c.waitingFor is Coroutine) return !((Coroutine)c.waitingFor).done;
            return false;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e.GetType().Name + ": " + e.Message + " in a coroutine of " + c.owner.GetType().Name + "\n" + e.StackTrace);
                more = false;
            }
            if (!more) { c.done = true; coroutines.Remove(c); return; }
            object y = c.routine.Current;
            c.waitingFor = y;
            if (y is WaitForSeconds) c.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
            else if (y is IEnumerator) c.waitingFor = StartCoroutine(c.owner, (IEnumerator)y, null);
        }
    }
}
