// Stand-in for the Unity engine's player loop: messages by name, frames, coroutines, Invoke, Destroy, Instantiate's copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    internal static class Player
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Collider2D> colliders = new List<Collider2D>();
        internal static bool building;
        internal static int frame;

        class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public float resumeAt; public int resumeFrame; }
        class Delayed { public MonoBehaviour owner; public string method; public float at; }
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Delayed> invokes = new List<Delayed>();
        static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static void Register(GameObject g) => objects.Add(g);

        internal static void LogError(object message) => Console.Error.WriteLine(message);

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour m) behaviours.Add(m);
            if (c is Collider2D col) colliders.Add(col);
        }

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                if (found != null) break;
            }
            return methods[(type, name)] = found;
        }

        internal static void Send(MonoBehaviour m, string name, object arg = null)
        {
            var method = Find(m.GetType(), name);
            if (method == null) return;
            try { method.Invoke(m, method.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e) { LogError(m.name + ": " + e.InnerException); }
        }

        internal static void SendToObject(GameObject g, string name, object arg = null)
        {
            foreach (var m in g.components.OfType<MonoBehaviour>().ToList())
                if (!m.destroyed && m.enabled_ && m.gameObject.activeInHierarchy) Send(m, name, arg);
        }

        static IEnumerable<MonoBehaviour> Subtree(GameObject g)
            => g.components.OfType<MonoBehaviour>().Concat(g.transform.children.ToList().SelectMany(c => Subtree(c.gameObject)));

        internal static void Wake(GameObject g)
        {
            if (building || g.IsTemplate) return;
            foreach (var m in Subtree(g).OrderBy(b => b.serial).ToList()) WakeComponent(m);
        }

        internal static void WakeComponent(Component c)
        {
            if (!(c is MonoBehaviour m) || building || m.destroyed || !m.gameObject.activeInHierarchy || m.gameObject.IsTemplate) return;
            if (!m.awoken) { m.awoken = true; Send(m, "Awake"); }
            if (m.enabled_ && !m.onEnabled && m.gameObject.activeInHierarchy) { m.onEnabled = true; Send(m, "OnEnable"); }
        }

        internal static void Sleep(GameObject g)
        {
            foreach (var m in Subtree(g).ToList())
            {
                routines.RemoveAll(r => r.owner == (object)m);
                if (m.onEnabled) { m.onEnabled = false; Send(m, "OnDisable"); }
            }
        }

        internal static void EnabledChanged(MonoBehaviour m)
        {
            if (m.enabled_) WakeComponent(m);
            else if (m.onEnabled) { m.onEnabled = false; Send(m, "OnDisable"); }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
                LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
            else
            {
                var r = new Routine { owner = owner };
                r.stack.Push(routine);
                routines.Add(r);
                Advance(r);
            }
            // The returned Coroutine is an empty marker, so yielding it from another coroutine
            // waits one frame only, unlike Unity, where the caller waits until the started
            // coroutine ends.
            return new Coroutine();
        }

        static void Advance(Routine r)
        {
            while (r.stack.Count > 0)
            {
                bool more;
                try { more = r.stack.Peek().MoveNext(); }
                catch (Exception e) { LogError(r.owner.name + ": " + e); more = false; r.stack.Clear(); }
                if (!more) { if (r.stack.Count > 0) r.stack.Pop(); continue; }
                object y = r.stack.Peek().Current;
                if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
                if (y is WaitForSeconds w) r.resumeAt = Time.time + w.seconds;
                r.resumeFrame = frame + 1;
                return;
            }
            routines.Remove(r);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time)
            => invokes.Add(new Delayed { owner = owner, method = method, at = Time.time + time });

        internal static void Destroy(Object obj, float t)
        {
            if (obj is null) return;
            destroys.Add((obj, t > 0 ? Time.time + t : float.NegativeInfinity));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                // Destroying here sends only OnDisable to behaviours, never OnDestroy, for a
                // GameObject or a single component, unlike Unity, which calls OnDestroy on each
                // destroyed behaviour.
                Sleep(g);
                foreach (Transform child in g.transform) DestroyNow(child.gameObject);
                foreach (var c in g.components) c.destroyed = true;
                g.transform.parent?.children.Remove(g.transform);
                g.destroyed = true;
                objects.Remove(g);
                behaviours.RemoveAll(b => b.gameObject == (object)g);
                colliders.RemoveAll(c => c.gameObject == (object)g);
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour m && m.onEnabled) { m.onEnabled = false; Send(m, "OnDisable"); }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour mb) behaviours.Remove(mb);
                if (c is Collider2D col) colliders.Remove(col);
            }
            else obj.destroyed = true;
        }

        static bool Runs(MonoBehaviour m) => !m.destroyed && m.enabled_ && m.gameObject.activeInHierarchy && !m.gameObject.IsTemplate;

        internal static void Step(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.BeginFrame();
            Physics2D.Step();
            Input.SendMouseMessages();
            foreach (var m in behaviours.ToList())
                if (!m.started && Runs(m)) { m.started = true; Send(m, "Start"); }
            // Each step sends only Start and Update; FixedUpdate and LateUpdate are never sent,
            // unlike Unity, which calls LateUpdate every frame and FixedUpdate on its physics
            // steps.
            foreach (var m in behaviours.ToList())
                if (m.started && Runs(m)) Send(m, "Update");
            foreach (var d in invokes.Where(d => d.at <= Time.time).ToList())
            {
                invokes.Remove(d);
                if (!d.owner.destroyed) Send(d.owner, d.method);
            }
            foreach (var r in routines.ToList())
                if (routines.Contains(r) && r.resumeFrame <= frame && r.resumeAt <= Time.time && !r.owner.destroyed) Advance(r);
            foreach (var d in destroys.Where(d => d.at <= Time.time).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
            Input.EndFrame();
            SceneManagement.SceneManager.LoadPending();
        }

        internal static void Load(Action build)
        {
            foreach (var g in objects.Where(g => g.transform.parent is null && !Resources.Holds(g)).ToList()) DestroyNow(g);
            routines.Clear();
            invokes.Clear();
            destroys.Clear();
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (var m in behaviours.OrderBy(b => b.serial).ToList()) WakeComponent(m);
        }
    }

    /// <summary>Instantiate's copy: the hierarchy, its components, public and [SerializeField] fields, with references inside the copy pointing at the copies.</summary>
    internal static class Cloner
    {
        internal static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            var pairs = new List<(Component from, Component to)>();
            GameObject copy = Build(source, map, pairs);
            foreach (var (from, to) in pairs) CopyFields(from, to, map);
            return copy;
        }

        static GameObject Build(GameObject source, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes) { tag = source.tag, layer = source.layer };
            copy.activeSelf_ = source.activeSelf_;
            map[source] = copy;
            map[source.transform] = copy.transform;
            pairs.Add((source.transform, copy.transform));
            foreach (var c in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                var n = (Component)Create(c.GetType());
                copy.Attach(n);
                map[c] = n;
                pairs.Add((c, n));
            }
            foreach (Transform child in source.transform)
                Build(child.gameObject, map, pairs).transform.SetParent(copy.transform, false);
            return copy;
        }

        static object Create(Type t)
        {
            try { return Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(t); }
        }

        static bool IsStub(Type t) => t.Namespace != null && (t.Namespace.StartsWith("UnityEngine") || t.Namespace.StartsWith("Spine"));

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).enabled_ = b.enabled_;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized) continue;
                    if (!IsStub(t) && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var mapped) ? mapped : o;
                case string _: return v;
                // Delegate fields are copied and retargeted at the cloned objects here, unlike
                // Unity, whose serializer does not keep plain C# delegates, so a clone's delegate
                // fields start at their defaults.
                case Delegate d:
                    return Delegate.Combine(d.GetInvocationList().Select(x =>
                        x.Target is Object t && map.TryGetValue(t, out var nt) ? Delegate.CreateDelegate(x.GetType(), nt, x.Method) : x).ToArray());
                case Array a:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), map), i);
                    return arr;
                case IList l when v.GetType().IsGenericType:
                    var list = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var item in l) list.Add(CopyValue(item, map));
                    return list;
            }
            Type type = v.GetType();
            if (type.IsValueType || !type.IsSerializable) return v;
            object copy = Create(type);
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsNotSerialized) f.SetValue(copy, CopyValue(f.GetValue(v), map));
            return copy;
        }
    }
}
