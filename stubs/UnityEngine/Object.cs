// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public class Object
    {
        [NonSerialized] static int created;
        [NonSerialized] internal readonly int serial = ++created;
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string ownName;

        public virtual string name { get => ownName; set => ownName = value; }

        static bool Alive(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool la = Alive(a), lb = Alive(b);
            if (!la || !lb) return la == lb;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        public override bool Equals(object o) => o is Object u ? this == u : o is null && !Alive(this);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public static void Destroy(Object obj, float t = 0f) => Player.Destroy(obj, t);

        public static T[] FindObjectsOfType<T>() where T : Object
            => Player.objects.Where(g => !g.destroyed && g.activeInHierarchy && !g.IsTemplate)
                .SelectMany(g => g.components.OfType<T>()).Where(c => !c.destroyed).ToArray();

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null, true, null);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
            => Instantiate(original, parent, worldPositionStays, null);
        /// <summary>
        /// The rotation argument is ignored in this stub, unlike Unity, which gives the clone that
        /// rotation; only the position is applied.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Instantiate(original, null, true, position);

        static T Instantiate<T>(T original, Transform parent, bool worldPositionStays, Vector3? position) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Cloner.Clone(source, map);
            copy.name = source.name + "(Clone)";
            Transform t = copy.transform;
            if (parent != null)
            {
                if (worldPositionStays) { var p = source.transform.position; t.SetParent(parent, false); t.position = p; }
                else t.SetParent(parent, false);
            }
            else t.localPosition = source.transform.position;
            if (position.HasValue) t.position = position.Value;
            Player.Wake(copy);
            return (T)map[original];
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeSelf_ = true;
        [NonSerialized] internal bool ownTemplate;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }

        public GameObject(string name = "GameObject") : this(name, Type.EmptyTypes) { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            Player.Register(this);
            foreach (var t in components.Where(t => t != typeof(RectTransform)))
                AddComponent(t);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            Player.Register(c);
        }

        public GameObject gameObject => this;
        public bool activeSelf => activeSelf_;
        public bool activeInHierarchy => activeSelf_ && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>A template (a prefab or a Resources asset) gets no messages and no physics and is not found by Find.</summary>
        public bool IsTemplate
        {
            get => ownTemplate || (!(transform.parent is null) && transform.parent.gameObject.IsTemplate);
            set => ownTemplate = value;
        }

        public void SetActive(bool value)
        {
            if (activeSelf_ == value) return;
            if (value) { activeSelf_ = true; Player.Wake(this); }
            else { Player.Sleep(this); activeSelf_ = false; }
        }

        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            Player.WakeComponent(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)components.FirstOrDefault(c => c is T && !c.destroyed);

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy && !IsTemplate) return default;
            var own = GetComponent<T>();
            if (own != null && !own.Equals(null)) return own;
            foreach (Transform child in transform)
            {
                if (!child.gameObject.activeSelf) continue;
                var found = child.gameObject.GetComponentInChildren<T>();
                if (found != null && !found.Equals(null)) return found;
            }
            return default;
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; !(t is null); t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null && !c.Equals(null)) return c;
            }
            return default;
        }

        public static GameObject Find(string name)
            => Player.objects.FirstOrDefault(g => !g.destroyed && g.name == name && g.activeInHierarchy && !g.IsTemplate);

    }

    public class Component : Object
    {
        [NonSerialized] GameObject owner;
        public GameObject gameObject { get => owner; internal set => owner = value; }
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }
        public string tag { get => owner.tag; set => owner.tag = value; }
        public T GetComponent<T>() => owner.GetComponent<T>();
        public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
        public T GetComponentInParent<T>() => owner.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool enabled_ = true;
        public bool enabled
        {
            get => enabled_;
            set
            {
                if (enabled_ == value) return;
                enabled_ = value;
                if (this is MonoBehaviour m) Player.EnabledChanged(m);
            }
        }
        public bool isActiveAndEnabled => enabled_ && gameObject.activeInHierarchy;
    }

    public class Coroutine { }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started, onEnabled;
        public Coroutine StartCoroutine(IEnumerator routine) => Player.StartCoroutine(this, routine);
        public void Invoke(string methodName, float time) => Player.Invoke(this, methodName, time);
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] Transform parent_;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        /// <summary>
        /// eulerAngles is a plain stored field here that position and lossyScale ignore, unlike
        /// Unity, where it is the world rotation derived from this transform and its parents.
        /// </summary>
        public Vector3 eulerAngles;

        public Transform parent { get => parent_; set => SetParent(value, true); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Enumerating walks a copy of the child list, so children reparented or destroyed during a
        /// foreach do not disturb it, unlike Unity, whose enumerator indexes the live child list
        /// and can skip children.
        /// </summary>
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public Vector3 lossyScale
        {
            get
            {
                Vector3 s = localScale;
                for (Transform p = parent_; !(p is null); p = p.parent_)
                    s = new Vector3(s.x * p.localScale.x, s.y * p.localScale.y, s.z * p.localScale.z);
                return s;
            }
        }

        /// <summary>
        /// World position here is the parent's position plus the local position scaled by the
        /// parent's lossyScale, with no rotation, unlike Unity, which also rotates by each parent;
        /// e.g. a parent at (1, 0, 0) with scale 2 and local (3, 0, 0) gives (7, 0, 0).
        /// </summary>
        public Vector3 position
        {
            get
            {
                if (parent_ is null) return localPosition;
                Vector3 s = parent_.lossyScale, p = parent_.position;
                return new Vector3(p.x + localPosition.x * s.x, p.y + localPosition.y * s.y, p.z + localPosition.z * s.z);
            }
            set
            {
                if (parent_ is null) { localPosition = value; return; }
                Vector3 s = parent_.lossyScale, p = parent_.position;
                localPosition = new Vector3(Div(value.x - p.x, s.x), Div(value.y - p.y, s.y), Div(value.z - p.z, s.z));
            }
        }

        static float Div(float a, float b) => b == 0f ? a : a / b;

        public void SetParent(Transform newParent) => SetParent(newParent, true);

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            bool wasActive = gameObject.activeInHierarchy;
            parent_?.children.Remove(this);
            parent_ = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays) position = world;
            bool nowActive = gameObject.activeInHierarchy;
            if (nowActive && !wasActive) Player.Wake(gameObject);
            else if (!nowActive && wasActive) Player.Sleep(gameObject);
        }

        public bool IsChildOf(Transform other)
        {
            for (Transform t = this; !(t is null); t = t.parent_)
                if (ReferenceEquals(t, other)) return true;
            return false;
        }
    }
}
