// Stand-in of the Unity engine (UnityEngine): only what SteamDWDLL calls, enough for its code to run.
// Object model: Object, GameObject, Component, Behaviour, Transform, RectTransform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] private string objName = "";

        public virtual string name { get { return objName; } set { objName = value ?? ""; } }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && destroyed); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        internal static bool IsAlive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        // As in Unity: a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool an = !IsAlive(a), bn = !IsAlive(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return IsAlive(o); }

        // Destroy is carried out at the end of the current frame, as in Unity.
        public static void Destroy(Object obj) { if (IsAlive(obj)) EngineLoop.QueueDestroy(obj); }
        public static void DestroyImmediate(Object obj) { if (IsAlive(obj)) obj.DestroyNow(); }
        /// <summary>
        /// Does nothing in this stub, while Unity marks the object so that loading a new scene does
        /// not destroy it.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        internal virtual void DestroyNow() { destroyed = true; }

        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)CloneObject(original, parent); }

        static Object CloneObject(Object original, Transform parent)
        {
            if (!IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject go) return GameObject.Clone(go, parent);
            if (original is Component c)
            {
                GameObject clone = GameObject.Clone(c.gameObject, parent);
                int idx = c.gameObject.components.IndexOf(c);
                return clone.components[idx];
            }
            Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
            GameObject.CopyFields(original, copy, null);
            copy.name = original.name + "(Clone)";
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] private bool active = true;
        [NonSerialized] private Transform trans;

        public GameObject(string name) : this(name, true) { }

        // Every GameObject gets a RectTransform (a Transform): UI code asks for one on any object.
        private GameObject(string name, bool withTransform)
        {
            this.name = name;
            EngineLoop.RegisterGameObject(this);
            if (withTransform)
            {
                trans = new RectTransform();
                trans.Attach(this);
                components.Add(trans);
            }
        }

        public Transform transform { get { return trans; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !active) return false;
                Transform p = trans == null ? null : trans.parentInternal;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (destroyed || active == value) return;
            bool before = activeInHierarchy;
            active = value;
            bool after = activeInHierarchy;
            if (before != after) trans.PropagateActive(after);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        internal Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform) || componentType == typeof(RectTransform)) return trans;
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.Attach(this);
            components.Add(c);
            c.OnAttached();
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        internal Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        // Active children only, as Unity's default.
        public T[] GetComponentsInChildren<T>()
        {
            List<T> list = new List<T>();
            Collect(this, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject go, List<T> list)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components) if (!c.destroyed && c is T t) list.Add(t);
            foreach (Transform ch in go.trans.children) Collect(ch.gameObject, list);
        }

        internal void RemoveComponent(Component c) { components.Remove(c); }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            bool wasActive = activeInHierarchy;
            foreach (Transform ch in trans.children.ToArray()) ch.gameObject.DestroyNow();
            foreach (Component c in components.ToArray())
                if (!(c is Transform)) c.DestroyComponent(wasActive);
            if (trans.parentInternal != null) trans.parentInternal.children.Remove(trans);
            trans.parentInternal = null;
            trans.destroyed = true;
            destroyed = true;
            EngineLoop.UnregisterGameObject(this);
        }

        // Instantiate: clones the object, its components (public fields copied,
        // references inside the cloned tree pointed at the clones) and its children, recursively.
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<GameObject> made = new List<GameObject>();
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CloneTree(original, map, made, pairs);
            root.name = original.name + "(Clone)";
            root.active = original.active;
            if (parent != null) root.trans.SetParent(parent, false);
            foreach (var kv in pairs) CopyFields(kv.Key, kv.Value, map);
            foreach (GameObject g in made)
                foreach (Component c in g.components.ToArray())
                    c.OnAttached();
            return root;
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<GameObject> made, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject g = new GameObject(src.name, false);
            g.active = src.active;
            made.Add(g);
            map[src] = g;
            foreach (Component c in src.components)
            {
                if (c.destroyed) continue;
                Component copy;
                if (c is Transform)
                {
                    copy = new RectTransform();
                    g.trans = (Transform)copy;
                }
                else copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(g);
                g.components.Add(copy);
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform ch in src.trans.children)
            {
                if (ch.destroyed) continue;
                GameObject cg = CloneTree(ch.gameObject, map, made, pairs);
                cg.trans.parentInternal = g.trans;
                g.trans.children.Add(cg.trans);
            }
            return g;
        }

        static readonly Assembly engineAssembly = typeof(Object).Assembly;

        internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                bool engineType = t.Assembly == engineAssembly || t.Assembly.GetName().Name == "DOTween";
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly) continue;
                    // Only public fields of non-engine types are copied here, while Unity also
                    // copies private fields marked SerializeField, so such fields keep their
                    // default values in a clone.
                    if (!engineType && !f.IsPublic) continue;
                    Type ft = f.FieldType;
                    if (typeof(Delegate).IsAssignableFrom(ft)) continue;
                    if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(Dictionary<,>)) continue;
                    object v = f.GetValue(src);
                    if (v is Events.UnityEventBase)
                        v = Activator.CreateInstance(v.GetType(), true); // runtime listeners are not copied
                    else
                        v = Remap(v, map);
                    f.SetValue(dst, v);
                }
            }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v == null || map == null) return v;
            if (v is Object o) return map.TryGetValue(o, out Object r) ? r : v;
            if (v is Array arr && typeof(Object).IsAssignableFrom(arr.GetType().GetElementType()))
            {
                Array copy = (Array)arr.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            Type vt = v.GetType();
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>) && typeof(Object).IsAssignableFrom(vt.GetGenericArguments()[0]))
            {
                IList src = (IList)v;
                IList copy = (IList)Activator.CreateInstance(vt);
                foreach (object e in src) copy.Add(Remap(e, map));
                return copy;
            }
            // Other values, such as a List<int>, an int array or an instance of a Serializable
            // class, are returned as they are, so the clone shares one instance with the original,
            // whereas Unity's serialization gives the clone its own copy.
            return v;
        }
    }

    public class Component : Object
    {
        [NonSerialized] private GameObject owner;

        internal void Attach(GameObject go) { owner = go; }
        internal virtual void OnAttached() { }
        internal virtual void DestroyComponent(bool wasActive) { destroyed = true; }

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner == null ? null : owner.transform; } }
        public override string name { get { return owner == null ? base.name : owner.name; } set { if (owner != null) owner.name = value; else base.name = value; } }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            // Destroying a Transform here destroys its whole GameObject, while Unity refuses to
            // destroy a Transform component and logs an error instead.
            if (this is Transform) { owner.DestroyNow(); return; }
            bool wasActive = owner != null && owner.activeInHierarchy;
            DestroyComponent(wasActive);
            if (owner != null) owner.RemoveComponent(this);
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                OnEnabledChanged(value);
            }
        }
        internal virtual void OnEnabledChanged(bool value) { }
    }

    // The world position applies the parents' positions and scales (rotations are kept as local
    // Euler angles only and do not move children).
    public class Transform : Component
    {
        [NonSerialized] internal Transform parentInternal;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        Vector3 localPos = new Vector3(0f, 0f, 0f);
        Vector3 localScl = new Vector3(1f, 1f, 1f);
        Vector3 localEuler = new Vector3(0f, 0f, 0f);

        public Transform parent
        {
            get { return parentInternal; }
            set { SetParent(value, true); }
        }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index)
        {
            // Unity throws a UnityException with this message, while this stub throws
            // ArgumentOutOfRangeException, so a catch for UnityException would not see it.
            if (index < 0 || index >= children.Count) throw new ArgumentOutOfRangeException(nameof(index), "Transform child out of bounds");
            return children[index];
        }

        internal void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentInternal)) return;
            for (Transform t = p; t != null; t = t.parentInternal) if (ReferenceEquals(t, this)) return;
            Vector3 world = position;
            bool before = gameObject.activeInHierarchy;
            if (parentInternal != null) parentInternal.children.Remove(this);
            parentInternal = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) position = world;
            bool after = gameObject.activeInHierarchy;
            if (before != after) PropagateActive(after);
        }

        internal void PropagateActive(bool nowActive)
        {
            foreach (Component c in gameObject.components.ToArray())
                if (c is MonoBehaviour mb) mb.OnHierarchyActiveChanged(nowActive);
            foreach (Transform ch in children.ToArray())
                if (ch.gameObject.activeSelf) ch.PropagateActive(nowActive);
        }

        // A path of child names separated by '/'.
        public Transform Find(string n)
        {
            Transform cur = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform ch in cur.children) if (!ch.destroyed && ch.gameObject.name == part) { next = ch; break; }
                if (next == null) return null;
                cur = next;
            }
            return cur;
        }

        public void SetSiblingIndex(int index)
        {
            if (parentInternal == null) return;
            List<Transform> l = parentInternal.children;
            l.Remove(this);
            l.Insert(Math.Max(0, Math.Min(index, l.Count)), this);
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }
        public Vector3 localEulerAngles { get { return localEuler; } set { localEuler = value; } }

        internal Vector3 lossyScale
        {
            get
            {
                if (parentInternal == null) return localScl;
                Vector3 p = parentInternal.lossyScale;
                return new Vector3(p.x * localScl.x, p.y * localScl.y, p.z * localScl.z);
            }
        }
        public Vector3 position
        {
            get
            {
                if (parentInternal == null) return localPos;
                Vector3 p = parentInternal.position, s = parentInternal.lossyScale;
                return new Vector3(p.x + s.x * localPos.x, p.y + s.y * localPos.y, p.z + s.z * localPos.z);
            }
            set { localPos = parentInternal == null ? value : parentInternal.InverseTransformPoint(value); }
        }
        internal Vector3 InverseTransformPoint(Vector3 w)
        {
            Vector3 p = position, s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : (w.x - p.x) / s.x, s.y == 0 ? 0 : (w.y - p.y) / s.y, s.z == 0 ? 0 : (w.z - p.z) / s.z);
        }
    }

    // Every GameObject has one. Layout is flat: rect is sizeDelta around a centre pivot.
    public sealed class RectTransform : Transform
    {
        Vector2 size = new Vector2(100f, 100f);

        public Vector2 sizeDelta { get { return size; } set { size = value; } }
        public Rect rect { get { return new Rect(-0.5f * size.x, -0.5f * size.y, size.x, size.y); } }
    }
}
