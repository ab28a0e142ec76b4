// Stand-in for the Unity engine (not Unity itself): objects, components, the hierarchy and
// instantiation, with only the members the game's scripts call. The frame loop is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object model: a destroyed object compares equal to null, a GameObject keeps
    /// a component list whose first entry is its Transform, and Instantiate rebuilds the hierarchy,
    /// then points copied fields at the copies. Activation, enabling, destroying and coroutines are
    /// passed to Engine, which acts only on objects it has registered.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    public class MissingReferenceException : Exception { public MissingReferenceException(string m) : base(m) { } }

    public class Object
    {
        internal bool destroyed;
        string _name = "";
        public virtual string name { get { Check(); return _name; } set { Check(); _name = value; } }
        internal void Check()
        {
            if (destroyed) throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
        }
        internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => o is Object u ? this == u : o == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => destroyed ? "null" : _name + " (" + GetType().Name + ")";

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = (T)Clone(original, null, true, position, rotation);
            return copy;
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
            => (T)Clone(original, parent, true, position, rotation);

        static Object Clone(Object original, Transform parent, bool place = false, Vector3 pos = default, Quaternion rot = default)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is Texture2D t) return t.Copy();
            GameObject src = original is GameObject g ? g : original is Component c ? c.gameObject : null;
            if (src == null) { var o = (Object)original.MemberwiseClone(); o._name = original._name + "(Clone)"; return o; }
            var map = new Dictionary<Object, Object>();
            var copy = GameObject.CloneTree(src, map);
            copy._name = src._name + "(Clone)";
            if (parent != null) copy.transform.SetParent(parent, false);
            if (place) { copy.transform.position = pos; copy.transform.rotation = rot; }
            // Only script fields are copied here, because SerializedFields skips the types of this
            // assembly. Built-in components keep only what CloneTree copies by hand, so a cloned
            // RectTransform's sizeDelta, for example, goes back to 100×100. Unity copies every
            // serialized property.
            foreach (var pair in map) if (pair.Key is Component sc) CopyFields(sc, (Component)pair.Value, map);
            Engine.Register(copy);
            return original is GameObject ? copy : map[original];
        }

        // Copies what Unity serializes, references into the copied hierarchy pointing at their copies.
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (var f in Engine.SerializedFields(from.GetType())) f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                case Array a:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), map), i);
                    return arr;
                case IList l:
                    var list = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var e in l) list.Add(CopyValue(e, map));
                    return list;
            }
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || t.IsValueType) return v;
            var copy = Activator.CreateInstance(t, true);
            CopyFields(v, copy, map);
            return copy;
        }

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            Engine.ScheduleDestroy(obj, t);
        }
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            // Marks the root of the hierarchy the target belongs to. For a child object, Unity
            // instead warns that DontDestroyOnLoad works only on root GameObjects.
            if (go != null) go.transform.root.gameObject.keep = true;
        }
        internal void MarkDestroyed() => destroyed = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool _active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            var tr = typeof(RectTransform).IsAssignableFrom(types.FirstOrDefault() ?? typeof(object)) ? new RectTransform() : new Transform();
            Attach(tr);
            Engine.Register(this);
            foreach (var t in types) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }
        GameObject(bool bare) { }

        public Transform transform => components[0] as Transform;
        public GameObject gameObject => this;
        public bool activeSelf { get { Check(); return _active; } }
        public bool activeInHierarchy => !destroyed && _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            Check();
            if (_active == value) return;
            bool before = activeInHierarchy;
            _active = value;
            if (!Engine.Contains(this)) return;
            if (!before && activeInHierarchy) Engine.Activate(this);
            else if (before && !activeInHierarchy) Engine.Deactivate(this);
        }

        internal void Attach(Component c) { c.gameObject = this; components.Add(c); }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type t)
        {
            Check();
            var c = (Component)Activator.CreateInstance(t);
            Attach(c);
            if (Engine.Contains(this) && activeInHierarchy) Engine.Activate(this);
            return c;
        }
        public T GetComponent<T>() { Check(); foreach (var c in components) if (!c.destroyed && c is T t) return t; return default; }
        /// <summary>
        /// This overload and GetComponents skip Check. On a destroyed GameObject they return null
        /// or an empty array, where Unity throws MissingReferenceException.
        /// </summary>
        public Component GetComponent(Type t) { foreach (var c in components) if (!c.destroyed && t.IsInstanceOfType(c)) return c; return null; }
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();

        public static GameObject[] FindGameObjectsWithTag(string tag)
            => Engine.AllObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        internal static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(true) { _active = src._active, tag = src.tag, layer = src.layer };
            go.name = src.name;
            map[src] = go;
            foreach (var c in src.components)
            {
                if (c.destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType());
                go.Attach(copy);
                map[c] = copy;
                if (c is Behaviour b) ((Behaviour)copy).enabledField = b.enabledField;
                if (c is Animation a) ((Animation)copy).clip = a.clip;
                if (c is SpriteRenderer r) { var sr = (SpriteRenderer)copy; sr.enabled = r.enabled; sr.sortingOrder = r.sortingOrder; sr.sprite = r.sprite; sr.color = r.color; }
            }
            var st = src.transform; var tt = go.transform;
            tt.localPosition = st.localPosition; tt.localRotation = st.localRotation; tt.localScale = st.localScale;
            foreach (var ch in st.children) CloneTree(ch.gameObject, map).transform.SetParent(tt, false);
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        /// <summary>
        /// Checks only the GameObject, so a destroyed component on a live object still returns a
        /// name. Unity throws MissingReferenceException.
        /// </summary>
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() { Check(); return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type t) => gameObject.GetComponent(t);
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        /// <summary>
        /// Does nothing when no script has the method, whereas Unity's default RequireReceiver
        /// option logs an error.
        /// </summary>
        public void SendMessage(string method, object arg = null) => Engine.SendMessage(gameObject, method, arg);
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;
        public bool enabled
        {
            get => enabledField;
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (this is MonoBehaviour m && gameObject != null && gameObject.activeInHierarchy && Engine.Contains(gameObject))
                { if (value) Engine.EnableBehaviour(m); else Engine.DisableBehaviour(m); }
            }
        }
    }

    public class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal object waiting;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnabled;
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this };
            co.stack.Push(routine);
            Engine.StartCoroutine(co);
            return co;
        }
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => _parent; set => SetParent(value, true); }
        public Transform root => _parent == null ? this : _parent.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Check();
            Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
            bool before = gameObject.activeInHierarchy;
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                var ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            if (!Engine.Contains(gameObject)) return;
            bool after = gameObject.activeInHierarchy;
            if (!before && after) Engine.Activate(gameObject);
            else if (before && !after) Engine.Deactivate(gameObject);
        }
        static float Div(float a, float b) => b == 0 ? a : a / b;

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.TransformPoint(localPosition);
            set => localPosition = _parent == null ? value : _parent.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }
        public Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        public Vector3 TransformPoint(Vector3 p)
        {
            var local = localPosition + localRotation * Vector3.Scale(localScale, p);
            return _parent == null ? local : _parent.TransformPoint(local);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var local = _parent == null ? p : _parent.InverseTransformPoint(p);
            var v = Quaternion.Inverse(localRotation) * (local - localPosition);
            return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
        }

        public void Rotate(Vector3 euler) => localRotation = localRotation * Quaternion.Euler(euler);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));

        public Transform Find(string n)
        {
            Transform cur = this;
            foreach (var part in n.Split('/'))
            {
                cur = cur.children.FirstOrDefault(c => !c.destroyed && c.gameObject.name == part);
                if (cur == null) return null;
            }
            return cur;
        }
        internal void Detach() { _parent?.children.Remove(this); _parent = null; }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
        public Vector2 sizeDelta = new Vector2(100, 100);
    }
}
