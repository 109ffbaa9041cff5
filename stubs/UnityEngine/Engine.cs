// Stand-in for Unity's player loop: it sends the messages that scripts declare (found by name, private ones and
// those of base classes too), steps coroutines, destroys objects at the end of a frame, clones objects for
// Instantiate and loads scenes. The program that hosts the game calls Frame() once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static bool loading;
        internal static Action pending;
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>Every component of an active object, in hierarchy order (the player's `screen` and `tap` read it).</summary>
        public static IEnumerable<Component> ActiveComponents()
        {
            foreach (GameObject root in objects.ToArray())
                if (root.transform.parent == null && !root.destroyed)
                    foreach (Component c in root.transform.GetComponentsInChildren<Component>())
                        yield return c;
        }

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            Action load = pending;
            pending = null;
            if (load != null) load();
            // Only Start and Update are sent each frame, Start just before a script's first
            // Update; Unity also sends FixedUpdate and LateUpdate.
            foreach (Component c in components.ToArray())
            {
                var m = c as MonoBehaviour;
                if (m == null || !m.isActiveAndEnabled) continue;
                if (!m.started)
                {
                    m.started = true;
                    Send(m, "Start");
                }
                if (m.isActiveAndEnabled) Send(m, "Update");
            }
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour m && m.routines.Count > 0 && !m.destroyed)
                    foreach (Coroutine r in m.routines.ToArray())
                        if (!r.done && Ready(r)) Step(m, r);
            Input.EndFrame();
            foreach (Object o in doomed.ToArray()) DestroyNow(o);
            doomed.Clear();
        }

        /// <summary>As Unity when the application quits: OnApplicationQuit to every script, then every object destroyed.</summary>
        public static void Quit()
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour m && m.isActiveAndEnabled) Send(m, "OnApplicationQuit");
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.destroyed) DestroyNow(go);
        }

        internal static void Send(MonoBehaviour m, string message, params object[] args)
        {
            MethodInfo method = Message(m.GetType(), message);
            if (method == null) return;
            try { method.Invoke(m, method.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        static MethodInfo Message(Type type, string name)
        {
            if (messages.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(Declared))
                    if (mi.Name == name && mi.GetParameters().Length <= 1) found = mi;
            return messages[(type, name)] = found;
        }

        static void Report(Exception e)
        {
            Console.WriteLine("[exception] " + e.GetType().Name + ": " + e.Message + " at " + e.StackTrace?.Split('\n')[0].Trim());
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (!was && now && !loading) Wake(go);
            else if (was && !now) Sleep(go);
        }

        internal static void Wake(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!go.activeInHierarchy) return;
                Wake(c);
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf && go.activeInHierarchy) Wake(child.gameObject);
        }

        internal static void Wake(Component c)
        {
            var m = c as MonoBehaviour;
            if (m == null) return;
            if (!m.awoken)
            {
                m.awoken = true;
                Send(m, "Awake");
            }
            if (m.enabled && m.gameObject.activeInHierarchy) Send(m, "OnEnable");
        }

        static void Sleep(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour m && m.awoken)
                {
                    m.StopAllCoroutines();
                    if (m.enabled) Send(m, "OnDisable");
                }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Sleep(child.gameObject);
        }

        internal static Coroutine StartRoutine(MonoBehaviour m, IEnumerator routine)
        {
            var r = new Coroutine();
            r.stack.Push(routine);
            m.routines.Add(r);
            Step(m, r);
            return r;
        }

        static bool Ready(Coroutine r)
        {
            if (r.waiting is WaitForSeconds) return Time.time >= r.resumeAt - 0.0001f;
            if (r.waiting is WaitUntil until) return until.predicate();
            return true;
        }

        static void Step(MonoBehaviour m, Coroutine r)
        {
            while (!r.done)
            {
                IEnumerator top = r.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(e); more = false; r.stack.Clear(); }
                if (r.done) return;
                if (!more)
                {
                    if (r.stack.Count > 0) r.stack.Pop();
                    if (r.stack.Count == 0)
                    {
                        r.done = true;
                        m.routines.Remove(r);
                    }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    r.stack.Push(nested);
                    continue;
                }
                r.waiting = current;
                if (current is WaitForSeconds wait) r.resumeAt = Time.time + wait.seconds;
                return;
            }
        }

        internal static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !doomed.Contains(obj)) doomed.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            // Only GameObjects are destroyed: a queued component is ignored here and stays, unlike
            // Unity, which removes it and sends it OnDestroy.
            GameObject go = obj as GameObject;
            if (go == null || go.destroyed) return;
            if (go.activeInHierarchy) Sleep(go);
            foreach (MonoBehaviour m in go.transform.GetComponentsInChildren<MonoBehaviour>(true))
                if (m.awoken) Send(m, "OnDestroy");
            go.transform.SetParentLocal(null);
            Forget(go);
        }

        static void Forget(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                components.Remove(c);
            }
            foreach (Transform child in go.transform.children.ToArray()) Forget(child.gameObject);
        }

        internal static Object Find(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed && c.gameObject.activeInHierarchy) return c;
            return null;
        }

        internal static void LoadScene(int index, Action build)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.keep && !go.destroyed) DestroyNow(go);
            int first = objects.Count;
            loading = true;
            build();
            loading = false;
            foreach (GameObject go in objects.GetRange(first, objects.Count - first))
                if (go.transform.parent == null && go.activeSelf && !go.destroyed) Wake(go);
            foreach (GameObject go in objects.ToArray())
                if (go.keep && go.transform.parent == null)
                    foreach (MonoBehaviour m in go.transform.GetComponentsInChildren<MonoBehaviour>())
                        Send(m, "OnLevelWasLoaded", index);
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var map = new Dictionary<object, object>();
            GameObject copy = CopyTree(original, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, map);
            copy.transform.SetParentLocal(parent);
            if (copy.activeInHierarchy && !loading) Wake(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject from, Dictionary<object, object> map)
        {
            var go = new GameObject(from.name) { layer = from.layer, active = from.active };
            Transform t = from.transform, ct = go.transform;
            ct.localPosition = t.localPosition;
            ct.localRotation = t.localRotation;
            ct.localScale = t.localScale;
            ((RectTransform)ct).sizeDelta = ((RectTransform)t).sizeDelta;
            ((RectTransform)ct).offsetMax = ((RectTransform)t).offsetMax;
            map[from] = go;
            map[t] = ct;
            foreach (Component c in from.components)
                if (!(c is Transform))
                {
                    var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                    go.Attach(cc);
                    map[c] = cc;
                }
            foreach (Transform child in t.children) CopyTree(child.gameObject, map).transform.SetParentLocal(ct);
            return go;
        }

        // As Unity's serializer: the engine's own state, a script's public fields, each value deep-copied, and
        // references into the cloned hierarchy pointed at their copies.
        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    // Private script fields are skipped even when marked SerializeField, which
                    // Unity copies on Instantiate.
                    if (!f.IsPublic && t.Assembly != typeof(Engine).Assembly) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType) return value;
            if (value is Object o) return map.TryGetValue(o, out object mapped) ? mapped : o;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            // An instance of a class without Serializable is shared by the original and the copy
            // here; Unity does not serialize such a field, so the copy's field keeps its own
            // initial value.
            if (!Attribute.IsDefined(value.GetType(), typeof(SerializableAttribute))) return value;
            object clone = Activator.CreateInstance(value.GetType(), true);
            CopyFields(value, clone, map);
            return clone;
        }
    }
}
