// Stand-in for the engine's object model: Object, GameObject, Component, Transform, Behaviour and
// MonoBehaviour, with activation, cloning, destruction and the script messages the game relies on.
// Nothing is rendered; the frame loop that drives these is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";
        public virtual string name { get => objectName; set => objectName = value; }

        static bool IsNull(Object o) => o is null || o.destroyed;
        /// <summary>A destroyed object equals null and tests false, as in the engine.</summary>
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : o is null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object => Clone(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Clone(original, position, rotation);

        static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = GameObject.CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = position ?? source.transform.position;
            copy.transform.localRotation = rotation ?? source.transform.rotation;
            foreach (var pair in map)
                if (pair.Value is Component comp && !(comp is Transform)) comp.CopyFrom((Component)pair.Key, map);
            Engine.AddRoot(copy);
            copy.Wake();
            return (T)map[original];
        }

        /// <summary>Goes at the end of the frame, or after the delay in seconds.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (IsNull(obj)) return;
            Engine.QueueDestroy(obj, t);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool isAsset;
        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.AddRoot(this);
        }

        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => !destroyed && !isAsset && activeSelfValue && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            ActiveChanged(was);
        }

        /// <summary>Wakes the scripts of a tree that became active, or disables those of one that stopped being.</summary>
        internal void ActiveChanged(bool was)
        {
            if (!was && activeInHierarchy) Wake();
            else if (was && !activeInHierarchy) foreach (var b in Behaviours()) b.Disable();
        }

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (var child in transform.children.ToArray())
                foreach (var g in child.gameObject.Tree()) yield return g;
        }
        internal IEnumerable<MonoBehaviour> Behaviours() =>
            Tree().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()).Where(b => !b.destroyed).ToList();

        /// <summary>Awake, then OnEnable, for every script under this object that is now active.</summary>
        internal void Wake()
        {
            if (Engine.Building || !activeInHierarchy) return;
            foreach (var b in Behaviours())
                if (b.gameObject.activeInHierarchy) b.Activate();
        }

        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy && !Engine.Building) b.Activate();
            return c;
        }
        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (!c.destroyed && c is T t) return t;
            return default;
        }

        public Component[] GetComponents(Type type) => components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();
        /// <summary>Active objects of the loaded scene only.</summary>
        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        /// <summary>
        /// A tag that no object carries gives an empty array here, and null from
        /// FindGameObjectWithTag, for any string. Unity instead throws a UnityException when the
        /// tag is not defined in the project's tag list.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        internal static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, activeSelfValue = source.activeSelfValue };
            Engine.RemoveRoot(copy);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPositionValue = source.transform.localPositionValue;
            copy.transform.localRotationValue = source.transform.localRotationValue;
            copy.transform.localScale = source.transform.localScale;
            if (parent != null) { copy.transform.parentValue = parent; parent.children.Add(copy.transform); }
            foreach (var c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType());
                n.gameObject = copy;
                copy.components.Add(n);
                map[c] = n;
            }
            foreach (var child in source.transform.children)
                CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>
        /// Engine components copy all their state; scripts copy their public and [SerializeField]
        /// fields, as the engine's serializer does, with references into the original tree pointed at
        /// the copy.
        /// </summary>
        internal virtual void CopyFrom(Component source, Dictionary<Object, Object> map)
        {
            bool engine = GetType().Assembly == typeof(Component).Assembly;
            // Every public field is copied, including those marked NonSerialized and readonly
            // ones. Unity's serializer skips both, so in Unity a clone keeps its initializer
            // values for them.
            for (Type t = GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (engine || f.IsPublic || f.GetCustomAttribute<SerializeField>() != null)
                        f.SetValue(this, Remap(f.GetValue(source), map));
            if (this is Behaviour b) b.enabledValue = ((Behaviour)source).enabledValue;
        }
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            // Dictionaries are copied entry by entry. Unity's serializer does not serialize
            // dictionaries, so in Unity the clone's field keeps only what its initializer gives.
            if (value is IDictionary d) { var copy = (IDictionary)Activator.CreateInstance(d.GetType()); foreach (DictionaryEntry e in d) copy[e.Key] = e.Value; return copy; }
            // Anything else, such as a List or a plain class instance, is shared by reference with
            // the original. Unity's serializer gives a clone its own copy of serializable lists
            // and classes.
            return value;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPositionValue;
        internal Quaternion localRotationValue = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 localPosition { get => localPositionValue; set => localPositionValue = value; }
        public Quaternion localRotation { get => localRotationValue; set => localRotationValue = value.Normalized(); }
        public Vector3 lossyScale => parentValue is null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale);
        public Vector3 position
        {
            get => parentValue is null ? localPositionValue : parentValue.TransformPoint(localPositionValue);
            set => localPositionValue = parentValue is null ? value : parentValue.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentValue is null ? localRotationValue : parentValue.rotation * localRotationValue;
            set => localRotationValue = parentValue is null ? value.Normalized() : (Quaternion.Inverse(parentValue.rotation) * value.Normalized()).Normalized();
        }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 TransformDirection(Vector3 d) => rotation * d;
        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, l = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
        }
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

        /// <summary>Setting the parent keeps the world position and rotation, as the engine does.</summary>
        public Transform parent
        {
            get => parentValue;
            set
            {
                Vector3 p = position; Quaternion r = rotation;
                bool was = gameObject.activeInHierarchy;
                if (parentValue is null) Engine.RemoveRoot(gameObject); else parentValue.children.Remove(this);
                parentValue = value;
                if (value is null) Engine.AddRoot(gameObject); else value.children.Add(this);
                // Only position and rotation are restored, and localScale is left as it was, so
                // under a scaled parent the world scale changes. Unity's parent setter also
                // adjusts the local scale to keep the world scale.
                position = p; rotation = r;
                gameObject.ActiveChanged(was);
            }
        }
        public int childCount => children.Count;
        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
            return children[index];
        }
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class UnityException : Exception { public UnityException(string m) : base(m) { } }

    public class Behaviour : Component
    {
        internal bool enabledValue = true;
        public bool enabled
        {
            get => enabledValue;
            set
            {
                if (enabledValue == value) return;
                enabledValue = value;
                if (this is MonoBehaviour b && b.awoken && gameObject.activeInHierarchy)
                {
                    if (value) b.Activate(); else if (b.live) { b.live = false; b.Send("OnDisable"); }
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, live;
        internal readonly List<Engine.Routine> routines = new List<Engine.Routine>();

        internal void Activate()
        {
            if (!awoken) { awoken = true; Send("Awake"); }
            if (enabledValue && !live && !destroyed && gameObject.activeInHierarchy) { live = true; Send("OnEnable"); }
        }
        internal void Disable()
        {
            routines.Clear();
            if (live) { live = false; Send("OnDisable"); }
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static MethodInfo Method(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out var m)) return m;
            for (Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            return methods[(type, name, args)] = m;
        }
        /// <summary>Calls the message by name, private or public; a script without it is skipped.</summary>
        internal bool Send(string message, params object[] args)
        {
            var m = Method(GetType(), message, args.Length);
            if (m == null) return false;
            try { m.Invoke(this, args); }
            catch (TargetInvocationException e) { Engine.ReportException(e.InnerException, this, message); }
            return true;
        }

        public void Invoke(string methodName, float time)
        {
            if (Method(GetType(), methodName, 0) == null) { Debug.LogError($"Trying to Invoke method: {GetType().Name}.{methodName} couldn't be called."); return; }
            Engine.AddInvoke(this, methodName, time, -1);
        }
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => Engine.CancelInvoke(this, null);
        public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);
        public bool IsInvoking(string methodName) => Engine.IsInvoking(this, methodName);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // The routine starts even when the object is inactive. Unity logs an error and does
            // not start a coroutine on an inactive object.
            var r = new Engine.Routine { owner = this, body = routine };
            routines.Add(r);
            Engine.Advance(r);
            // The returned Coroutine is not tied to the routine, and there is no StopCoroutine
            // overload that takes one, unlike Unity.
            return new Coroutine();
        }
        /// <summary>Stops the coroutine running this very enumerator; a fresh one stops nothing.</summary>
        public void StopCoroutine(IEnumerator routine) => routines.RemoveAll(r => ReferenceEquals(r.body, routine));
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class Coroutine : YieldInstruction { }

    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
}
