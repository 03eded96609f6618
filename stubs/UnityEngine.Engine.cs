// Plain stand-in for the Unity engine, written for this project so that its scripts build and run on
// .NET. It is not Unity's code: the message order, coroutines, timers, destruction and copying of
// objects, driven by the frame loop in Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Activation is deferred while deferring is above zero, during a scene build or a Clone. The
    /// collected behaviours get Awake and OnEnable together when the outermost level ends. Each
    /// coroutine holds a stack of enumerators, so a yielded IEnumerator runs nested until it ends.
    /// Host's frame loop resumes coroutines by what they wait on. Destroying or deactivating an
    /// owner stops its coroutines and timers.
    /// </summary>
    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction { internal readonly float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        internal Func<bool> done = () => true;
        public bool isDone => done();
        /// <summary>
        /// Only 0 or 1 in this stub; Unity also reports values in between while a load is under
        /// way.
        /// </summary>
        public float progress => isDone ? 1f : 0f;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waiting;
        internal double resumeAt;
        internal bool done;
    }

    internal static class Engine
    {
        internal class Timer { public MonoBehaviour owner; public string method; public double at; }

        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Timer> timers = new List<Timer>();
        static readonly List<(Object obj, double at)> destroyQueue = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int deferring;
        internal static readonly List<MonoBehaviour> deferred = new List<MonoBehaviour>();

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(type, name)] = m;
        }

        internal static void Call(MonoBehaviour b, string name, object arg = null)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null) return;
            try
            {
                object result = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null);
                if (result is IEnumerator routine) StartCoroutine(b, routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void Send(GameObject go, string method, object arg)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Call(b, method, arg);
        }

        internal static IEnumerable<GameObject> Tree(GameObject root)
        {
            yield return root;
            foreach (Transform child in root.transform.children.ToList())
                foreach (GameObject g in Tree(child.gameObject)) yield return g;
        }

        internal static IEnumerable<MonoBehaviour> Behaviours(GameObject root, bool tree)
            => (tree ? Tree(root) : new[] { root }).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        internal static void Activate(IEnumerable<MonoBehaviour> behaviours)
        {
            foreach (MonoBehaviour b in behaviours.ToList())
            {
                if (deferring > 0) { deferred.Add(b); continue; }
                if (!b || !b.gameObject.activeInHierarchy) continue;
                if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
                if (b && b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
            }
        }

        internal static void Deactivate(IEnumerable<MonoBehaviour> behaviours)
        {
            foreach (MonoBehaviour b in behaviours)
            {
                StopCoroutines(b);
                if (b.awoken && b.enabled) Call(b, "OnDisable");
            }
        }

        internal static void EndDeferring()
        {
            if (--deferring > 0) return;
            var pending = deferred.Distinct().ToList();
            deferred.Clear();
            Activate(pending);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == owner)) c.done = true;
            timers.RemoveAll(t => t.owner == owner);
        }

        static void Step(Coroutine c)
        {
            c.waiting = null;
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.done = true; return; }
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.waiting = y ?? new object();
                if (y is WaitForSeconds w) c.resumeAt = Time.current + w.seconds;
                return;
            }
        }

        static bool Ready(Coroutine c) => c.waiting switch
        {
            WaitForSeconds _ => Time.current >= c.resumeAt - 1e-6,
            AsyncOperation op => op.isDone,
            Coroutine other => other.done,
            WaitForEndOfFrame _ => false,
            _ => true,
        };

        internal static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done || !c.owner) { c.done = true; continue; }
                if (endOfFrame ? c.waiting is WaitForEndOfFrame : Ready(c)) Step(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void RunTimers()
        {
            foreach (Timer t in timers.Where(t => Time.current >= t.at - 1e-6).ToList())
            {
                timers.Remove(t);
                if (t.owner) Call(t.owner, t.method);
            }
        }

        internal static void QueueDestroy(Object obj, float delay) => destroyQueue.Add((obj, Time.current + delay));

        internal static void RunDestroyQueue()
        {
            foreach (var entry in destroyQueue.Where(e => Time.current >= e.at - 1e-6).ToList())
            {
                destroyQueue.Remove(entry);
                DestroyNow(entry.obj);
            }
        }

        /// <summary>
        /// In this stub a Transform is only marked destroyed and stays on its object, whereas Unity
        /// refuses to destroy a Transform and logs an error.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (GameObject g in Tree(go).Reverse().ToList())
                {
                    foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>())
                    {
                        if (g.activeInHierarchy && b.awoken && b.enabled) Call(b, "OnDisable");
                        if (b.awoken) Call(b, "OnDestroy");
                        StopCoroutines(b);
                    }
                    foreach (Component c in g.components) c.destroyed = true;
                    g.destroyed = true;
                    GameObject.all.Remove(g);
                }
                go.transform.parent?.children.Remove(go.transform);
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour b)
                {
                    if (b.isActiveAndEnabled && b.awoken) Call(b, "OnDisable");
                    if (b.awoken) Call(b, "OnDestroy");
                    StopCoroutines(b);
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        // Copies an object with its children and the field values of its components. References to
        // objects inside the copied tree point at their copies, as Unity's Instantiate does.
        internal static Object Clone(Object original, Transform parent)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) return CloneAsset(original);
            var map = new Dictionary<object, object>();
            deferring++;
            GameObject copy;
            try
            {
                copy = CloneTree(source, map);
                copy.name = source.name + "(Clone)";
                copy.transform.SetParent(parent, false);
                if (parent == null) { copy.transform.localPosition = source.transform.position; copy.transform.localRotation = source.transform.rotation; }
                foreach (var pair in map.ToList())
                    if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            }
            finally { EndDeferring(); }
            return original is GameObject ? copy : (Object)map[original];
        }

        static Object CloneAsset(Object original)
        {
            var copy = (Object)Activator.CreateInstance(original.GetType(), true);
            CopyFields(original, copy, new Dictionary<object, object>());
            copy.name = original.name + "(Clone)";
            return copy;
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            var rt = (RectTransform)copy.transform; var srt = (RectTransform)source.transform;
            rt.localPosition = srt.localPosition; rt.localRotation = srt.localRotation; rt.localScale = srt.localScale;
            rt.sizeDelta = srt.sizeDelta;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
                if (cc is MonoBehaviour mb) deferred.Add(mb);
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        /// <summary>
        /// Every field is copied, private and non-serialized ones too, and a plain class object or
        /// an array of non-Object values ends up as the same instance in both. Unity's Instantiate
        /// copies only serialized fields and gives the copy its own copies of serialized data.
        /// </summary>
        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.Name == "awoken" || f.Name == "started") continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (map.TryGetValue(value, out object mapped)) return mapped;
            if (value is Array a && a.GetType().GetElementType().IsSubclassOf(typeof(Object)))
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }
}
