// Stands in for the Unity engine: objects, the scene's object tree and components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string _name = "";
        internal bool destroyed;

        public virtual string name { get => _name; set => _name = value; }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object x ? this == x : o is null && destroyed;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        // The copy gets the name with "(Clone)" added; a GameObject is copied with its components
        // and all its children, and the copy belongs to the scene.
        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is null) throw new ArgumentException("The Object you want to instantiate is null.");
            Object copy;
            if (original is GameObject go) copy = go.CloneTree(null);
            else if (original is Component c) copy = c.gameObject.CloneTree(null).components[c.gameObject.components.IndexOf(c)];
            else copy = original.CloneAsset();
            copy.name = original.name + "(Clone)";
            return (T)copy;
        }

        internal virtual Object CloneAsset() => (Object)MemberwiseClone();

        // The components of type T on the active objects of the scene (the host reads the screen's texts so).
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            var found = new List<T>();
            void Walk(GameObject g)
            {
                if (!g.activeSelf_) return;
                found.AddRange(g.components.OfType<T>());
                foreach (var ch in g.transform.children) Walk(ch.go);
            }
            foreach (var root in Scene.roots.ToArray()) Walk(root);
            return found.ToArray();
        }

        // Destroyed at the end of the frame.
        public static void Destroy(Object obj) { if (!(obj is null)) PlayerLoop.pendingDestroy.Add(obj); }

        /// <summary>
        /// Only marks the objects destroyed and unlinks them; no OnDisable or OnDestroy runs here,
        /// unlike Unity's DestroyImmediate, which calls them on the object's behaviours.
        /// </summary>
        public static void DestroyImmediate(Object obj) { if (!(obj is null)) obj.DestroyNow(); }

        internal virtual void DestroyNow() => destroyed = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf_ = true;
        // A placeholder stands for art that is not there: it answers Find and GetChild with blank
        // children and GetComponent with a blank component.
        internal bool placeholder;
        // An asset (a loaded prefab) is not part of the scene.
        internal bool asset;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false, false) { Scene.roots.Add(this); }
        public GameObject(string name, params Type[] types) : this(name)
        {
            foreach (var type in types)
                if (type == typeof(RectTransform)) components[0] = new RectTransform { go = this };
                else AddComponent(type);
        }

        internal GameObject(string name, bool placeholder, bool asset)
        {
            this.name = name;
            this.placeholder = placeholder;
            this.asset = asset;
            var t = placeholder ? new RectTransform() : new Transform();
            t.go = this;
            components.Add(t);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => activeSelf_;
        public bool activeInHierarchy => activeSelf_ && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only sets the flag; no OnEnable, OnDisable or deferred Awake runs in this call, unlike
        /// Unity's SetActive, which calls them on the object's behaviours.
        /// </summary>
        public void SetActive(bool value) => activeSelf_ = value;

        internal bool InScene
        {
            get
            {
                var t = transform;
                while (!(t.parent is null)) t = t.parent;
                return !destroyed && Scene.roots.Contains(t.go);
            }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            // Awake runs at once even when the object is inactive, unlike Unity, which holds Awake
            // back until the object is first active.
            if (c is MonoBehaviour mb) { PlayerLoop.behaviours.Add(mb); PlayerLoop.Call(mb, "Awake"); }
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        internal Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
            return placeholder && !type.IsAbstract ? AddComponent(type) : null;
        }

        public T GetComponentInChildren<T>() where T : Component => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) where T : Component
        {
            var all = Found<T>(includeInactive);
            return all.Count > 0 ? all[0] : placeholder && !typeof(T).IsAbstract ? AddComponent<T>() : null;
        }

        public T[] GetComponentsInChildren<T>() where T : Component => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            var all = Found<T>(includeInactive);
            if (all.Count == 0 && placeholder && !typeof(T).IsAbstract) all.Add(AddComponent<T>());
            return all.ToArray();
        }

        List<T> Found<T>(bool includeInactive) where T : Component
        {
            var list = new List<T>();
            void Walk(GameObject g)
            {
                if (!includeInactive && !g.activeSelf_) return;
                foreach (var c in g.components) if (c is T t) list.Add(t);
                foreach (var ch in g.transform.children) Walk(ch.go);
            }
            Walk(this);
            return list;
        }

        // Finds an active object of the scene by name.
        public static GameObject Find(string name)
        {
            GameObject Walk(GameObject g)
            {
                if (!g.activeSelf_) return null;
                // Names are compared whole, so a name containing "/" matches nothing here, unlike
                // Unity, which reads it as a path through the hierarchy.
                if (g.name == name) return g;
                foreach (var ch in g.transform.children) { var r = Walk(ch.go); if (!(r is null)) return r; }
                return null;
            }
            foreach (var root in Scene.roots.ToArray()) { var r = Walk(root); if (!(r is null)) return r; }
            return null;
        }

        internal GameObject CloneTree(Transform parent)
        {
            var g = new GameObject(name, placeholder, false) { activeSelf_ = activeSelf_ };
            g.components.Clear();
            foreach (var c in components) g.components.Add(c.CloneFor(g));
            if (parent is null) Scene.roots.Add(g);
            else { g.transform.parent_ = parent; parent.children.Add(g.transform); }
            foreach (var ch in transform.children) ch.go.CloneTree(g.transform);
            foreach (var c in g.components)
                if (c is MonoBehaviour mb) { PlayerLoop.behaviours.Add(mb); PlayerLoop.Call(mb, "Awake"); }
            return g;
        }

        // A blank child of a placeholder, named as asked.
        internal Transform BlankChild(string name)
        {
            var g = new GameObject(name, true, asset);
            g.transform.parent_ = transform;
            transform.children.Add(g.transform);
            return g.transform;
        }

        internal override void DestroyNow()
        {
            var t = transform;
            if (t.parent is null) Scene.roots.Remove(this);
            else t.parent.children.Remove(t);
            t.parent_ = null;
            MarkDestroyed();
        }

        void MarkDestroyed()
        {
            destroyed = true;
            foreach (var c in components) c.destroyed = true;
            PlayerLoop.behaviours.RemoveAll(b => b.go == this);
            foreach (var ch in transform.children) ch.go.MarkDestroyed();
        }
    }

    // The objects of the scene that have no parent.
    internal static class Scene
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : Component => go.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) where T : Component => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>() where T : Component => go.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component => go.GetComponentsInChildren<T>(includeInactive);

        internal virtual Component CloneFor(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.go = owner;
            return c;
        }

        internal override void DestroyNow()
        {
            // Destroying a Transform here destroys its whole object, unlike Unity, which refuses
            // to destroy a Transform and logs an error.
            if (this is Transform) { go.DestroyNow(); return; }
            go.components.Remove(this);
            destroyed = true;
            if (this is MonoBehaviour mb) PlayerLoop.behaviours.Remove(mb);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: switching it runs no OnEnable or OnDisable, unlike Unity's enabled
        /// property.
        /// </summary>
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component, System.Collections.IEnumerable
    {
        internal Transform parent_;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        internal Transform() { }

        internal override Component CloneFor(GameObject owner)
        {
            var t = (Transform)base.CloneFor(owner);
            t.parent_ = null;
            t.children = new List<Transform>();
            return t;
        }

        public Transform parent { get => parent_; set => SetParent(value); }

        public void SetParent(Transform p) => SetParent(p, true);

        // With worldPositionStays the object keeps its place, turn and size in the world.
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale; var rot = rotation;
            if (parent_ is null) Scene.roots.Remove(go); else parent_.children.Remove(this);
            parent_ = p;
            if (p is null) { if (!go.asset) Scene.roots.Add(go); }
            else p.children.Add(this);
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                var ps = p is null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
        }

        static float Div(float a, float b) => b == 0f ? 0f : a / b;

        public int childCount => children.Count;
        public System.Collections.IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public Transform GetChild(int index)
        {
            if (go.placeholder) while (children.Count <= index) go.BlankChild(children.Count.ToString());
            return children[index];
        }

        // Finds a child by name, or by a path of names "a/b/c".
        public Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
            {
                Transform next = null;
                foreach (var c in t.children) if (c.go.name == part) { next = c; break; }
                if (next is null && t.go.placeholder) next = t.go.BlankChild(part);
                if (next is null) return null;
                t = next;
            }
            return t;
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            var local = localRotation * Vector3.Scale(localScale, p) + localPosition;
            return parent_ is null ? local : parent_.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var q = parent_ is null ? p : parent_.InverseTransformPoint(p);
            var v = Quaternion.Inverse(localRotation) * (q - localPosition);
            return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
        }

        public Vector3 position
        {
            get => parent_ is null ? localPosition : parent_.TransformPoint(localPosition);
            set => localPosition = parent_ is null ? value : parent_.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parent_ is null ? localRotation : parent_.rotation * localRotation;
            set => localRotation = parent_ is null ? value : Quaternion.Inverse(parent_.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

        public Vector3 lossyScale => parent_ is null ? localScale : Vector3.Scale(parent_.lossyScale, localScale);

        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100f, 100f);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);

        // The position of the pivot, taken here as the local x and y.
        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }
}
