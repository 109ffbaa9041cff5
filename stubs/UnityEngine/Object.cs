// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour and the
// coroutine yields). Engine.cs runs them; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        [NonSerialized] internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static Object FindObjectOfType(Type type) { return Engine.Find(type); }
        public static GameObject Instantiate(GameObject original, Transform parent = null) { return Engine.Clone(original, parent); }
        public static void Destroy(Object obj) { Engine.Destroy(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.keep = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool keep;
        public int layer;
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            // Every object gets a RectTransform here, where Unity gives a new GameObject a plain
            // Transform.
            transform = new RectTransform();
            Attach(transform);
            Engine.objects.Add(this);
            foreach (Type t in components) AddComponent(t);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            Engine.ActiveChanged(this, was);
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            Engine.components.Add(c);
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (activeInHierarchy && !Engine.loading) Engine.Wake(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default(T);
        }

        public T GetComponentInChildren<T>(bool includeInactive = false) { return transform.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return transform.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(go, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject o, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !o.activeInHierarchy) return;
            foreach (Component c in o.components) if (c is T t) found.Add(t);
            foreach (Transform child in o.transform.children) Collect(child.gameObject, includeInactive, found);
        }

        /// <summary>
        /// Inactive objects are searched too, unlike Unity's default GetComponentInParent, which
        /// skips them.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (go.activeInHierarchy && this is MonoBehaviour m) Engine.Send(m, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled { get { return _enabled && !destroyed && go.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal List<Coroutine> routines = new List<Coroutine>();
        [NonSerialized] internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine); }

        public void StopAllCoroutines()
        {
            foreach (Coroutine r in routines) r.done = true;
            routines.Clear();
        }
    }

    public sealed class Coroutine
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waiting;
        internal float resumeAt;
        internal bool done;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitUntil : YieldInstruction
    {
        internal readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }
}
