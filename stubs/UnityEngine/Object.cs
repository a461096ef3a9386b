// Stand-in for Unity (UnityEngine core): objects, GameObjects, components and the messages Unity sends them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private static int _nextId;
        private readonly int _id = ++_nextId;
        internal bool destroyed;

        public virtual string name { get; set; } = "";

        public int GetInstanceID() => _id;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o != null;

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => _id;

        /// <summary>Done at the end of the frame, as in Unity.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null) PlayerLoop.pendingDestroy.Add(obj);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            var source = original is GameObject g ? g : ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var clone = CloneTree(source, map);
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                CopyFields(pair.Key, pair.Value, map);
            if (worldPositionStays)
            {
                clone.transform.localPosition = source.transform.position;
                clone.transform.localScale = source.transform.lossyScale;
            }
            clone.transform.SetParent(parent, worldPositionStays);
            clone.SetActive(source.activeSelf);
            return (T)map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name + (map.Count == 0 ? "(Clone)" : ""));
            clone.activeSelf = false;
            // Only the layer, local position, local scale and sizeDelta are carried over to the
            // clone; Unity copies the whole object, including rotation and tag.
            clone.layer = source.layer;
            map[source] = clone;
            map[source.transform] = clone.transform;
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localScale = source.transform.localScale;
            clone.rectTransform.sizeDelta = source.rectTransform.sizeDelta;
            foreach (var c in source.components.Where(c => !(c is Transform)))
                map[c] = clone.AddComponent(c.GetType());
            foreach (Transform child in source.transform)
            {
                var childClone = CloneTree(child.gameObject, map);
                childClone.transform.SetParent(clone.transform, false);
                childClone.activeSelf = child.gameObject.activeSelf;
            }
            return clone;
        }

        /// <summary>Copies the serialized fields (public or [SerializeField], not delegates), as Unity does.</summary>
        private static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    // Values are copied by reference, so a list or other object that is not a
                    // Unity Object is shared by the original and the clone, and NonSerialized
                    // public fields are copied too; Unity serializes each value, giving the clone
                    // its own copy, and skips NonSerialized fields.
                    var value = f.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out var mapped)) value = mapped;
                    f.SetValue(to, value);
                }
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf_ = true;
        private bool _wasActive;

        public int layer { get; set; }
        public Transform transform { get; }
        internal RectTransform rectTransform => (RectTransform)transform;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            // Every GameObject gets a RectTransform in this stub, whereas a plain new GameObject
            // in Unity gets a Transform.
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            roots.Add(this);
            _wasActive = true;
        }

        public bool activeSelf
        {
            get => activeSelf_;
            internal set { activeSelf_ = value; _wasActive = activeInHierarchy; }
        }

        public bool activeInHierarchy => activeSelf_ && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf_ == value) return;
            activeSelf_ = value;
            RefreshActive();
        }

        /// <summary>Sends Awake, OnEnable and OnDisable to this object and its children whose state changed.</summary>
        internal void RefreshActive()
        {
            bool now = activeInHierarchy;
            if (now != _wasActive)
            {
                _wasActive = now;
                foreach (var b in components.OfType<Behaviour>().ToList())
                {
                    if (now) b.Activate();
                    else b.Deactivate();
                }
            }
            foreach (Transform child in transform) child.gameObject.RefreshActive();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null) AddComponent(r.type);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour b && activeInHierarchy) b.Activate();
            return c;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }

        private static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            list.AddRange(go.components.OfType<T>());
            foreach (Transform child in go.transform) Collect(child.gameObject, includeInactive, list);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        [SerializeField] private bool _enabled = true;
        internal bool awoken;

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (!awoken || !gameObject.activeInHierarchy) return;
                Send(value ? "OnEnable" : "OnDisable");
            }
        }

        internal bool isActiveAndEnabled => _enabled && gameObject.activeInHierarchy;

        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (_enabled) Send("OnEnable");
        }

        internal virtual void Deactivate()
        {
            if (_enabled && awoken) Send("OnDisable");
        }

        /// <summary>Per-frame work of the engine's own components (playback); scripts use Update.</summary>
        internal virtual void EngineStep(float deltaTime) { }

        private static readonly Dictionary<(Type, string), MethodInfo> Messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Calls a message by name, private or in a base class; an exception is printed and ends only this call.</summary>
        internal object Send(string message)
        {
            var type = GetType();
            if (!Messages.TryGetValue((type, message), out var method))
            {
                for (var t = type; t != null && method == null; t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                Messages[(type, message)] = method;
            }
            if (method == null) return null;
            try
            {
                return method.Invoke(this, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.Log($"Coroutine couldn't be started because the game object '{name}' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            PlayerLoop.coroutines.Add(c);
            c.Resume();
            return c;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var c in PlayerLoop.coroutines.Where(c => c.owner == (object)this && c.root == routine)) c.done = true;
        }

        public void StopAllCoroutines()
        {
            foreach (var c in PlayerLoop.coroutines.Where(c => c.owner == (object)this)) c.done = true;
        }

        internal override void Deactivate()
        {
            base.Deactivate();
            StopAllCoroutines();
        }
    }

    public class Transform : Component, IEnumerable
    {
        private Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get => _parent;
            set => SetParent(value, true);
        }

        public void SetParent(Transform value, bool worldPositionStays)
        {
            var world = position;
            var worldScale = lossyScale;
            _parent?.children.Remove(this);
            if (_parent == null) GameObject.roots.Remove(gameObject);
            _parent = value;
            if (value == null) GameObject.roots.Add(gameObject);
            else value.children.Add(this);
            if (worldPositionStays)
            {
                var ps = value == null ? Vector3.one : value.lossyScale;
                localScale = new Vector3(worldScale.x / ps.x, worldScale.y / ps.y, worldScale.z / ps.z);
                position = world;
            }
            gameObject.RefreshActive();
        }

        internal Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);

        public Vector3 position
        {
            // World position is built only from the parents' positions and scales, because this
            // stub has no rotation, unlike Unity.
            get => _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition);
            set
            {
                if (_parent == null) { localPosition = value; return; }
                var d = value - _parent.position;
                var s = _parent.lossyScale;
                localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }
}
