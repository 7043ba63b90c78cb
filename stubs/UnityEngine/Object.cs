// Stand-in for the Unity engine's object model: Object (with Unity's null rule), GameObject,
// Component, Behaviour, MonoBehaviour and Transform, and the blank placeholders that stand for the
// scenes, prefabs and art that are not here (../shared/DESIGN.md, rules 1, 2 and 4).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        internal bool destroyed;
        string objName;
        public virtual string name { get => objName; set => objName = value; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name;

        /// <summary>Destroyed at the end of the frame, children too.</summary>
        public static void Destroy(Object obj) { if (obj) Engine.destroyQueue.Add(obj); }
        public static void DestroyImmediate(Object obj) { if (obj) obj.DestroyNow(); }
        internal virtual void DestroyNow() { destroyed = true; }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // The flag goes on the root of the target's hierarchy, so passing a child keeps its
            // whole tree. Unity applies DontDestroyOnLoad only to root objects, and gives a
            // warning instead when passed a child.
            if (go) go.transform.root.gameObject.keep = true;
        }

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

        /// <summary>Clone named "&lt;name&gt;(Clone)", hierarchy and components copied, references inside it remapped.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject src = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component from, Component to)>();
            GameObject clone = CloneTree(src, parent, map, pairs);
            clone.name = src.name + "(Clone)";
            foreach (var (from, to) in pairs)
                foreach (FieldInfo f in Placeholders.Fields(from.GetType()))
                {
                    // Reference-type fields other than strings and Object references, such as
                    // List<T> or int[] fields, are skipped, so the clone keeps what its
                    // constructor gave them. Unity's Instantiate also copies serialized lists,
                    // arrays and serializable class fields.
                    if (!f.FieldType.IsValueType && f.FieldType != typeof(string) && !Placeholders.IsObjectType(f.FieldType)) continue;
                    object v = f.GetValue(from);
                    if (v is Object o && map.TryGetValue(o, out Object m)) v = m;
                    else if (v is Array a && Placeholders.IsObjectType(f.FieldType))
                    {
                        var copy = (Array)a.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) copy.SetValue(me, i);
                        v = copy;
                    }
                    f.SetValue(to, v);
                }
            foreach (var (from, to) in pairs)
            {
                if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
                if (to.gameObject.blank) Placeholders.Fill(to);
                Engine.Register(to);
            }
            object result = original is GameObject ? clone : map[original];
            return (T)result;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(src.name, src.blank, false) { tag = src.tag };
            go.activeSelfFlag = src.activeSelfFlag;
            go.transform.SetParent(parent, false);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (Component c in src.components.Skip(1).ToList())
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
                pairs.Add((c, copy));
            }
            foreach (Transform child in src.transform.children.ToList())
                CloneTree(child.gameObject, go.transform, map, pairs);
            return go;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true, blank, asset, keep, dying;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false, false) { }
        internal GameObject(string name, bool blank, bool asset)
        {
            this.name = name;
            this.blank = blank;
            this.asset = asset;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (!asset) Engine.roots.Add(this);
        }

        public bool activeSelf => activeSelfFlag;
        public bool activeInHierarchy => !asset && !destroyed && activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelfFlag = value;
            if (activeInHierarchy) Engine.AwakeTree(this);
        }

        public bool CompareTag(string t) => tag == t;

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (blank && !asset) Placeholders.Fill(c);
            Engine.Register(c);
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>On a blank object a missing component is added (rule 2).</summary>
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            Component found = components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
            // Unity never adds a component in GetComponent; it returns null when none is found, as
            // this stub does for objects that are not blank.
            if (found == null && blank && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) found = AddComponent(type);
            return found;
        }
        public T GetComponentInChildren<T>()
        {
            // Inactive children are searched too, unlike Unity's GetComponentInChildren, which by
            // default returns only components on active objects.
            T found = Tree().SelectMany(g => g.components).Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
            return found != null ? found : blank ? GetComponent<T>() : found;
        }
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();
        public T[] GetComponentsInChildren<T>() =>
            Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => !c.destroyed).OfType<T>().ToArray();
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                // Inactive parents are searched too; Unity's GetComponentInParent by default skips
                // components on inactive objects.
                T found = t.gameObject.components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
                if (found != null) return found;
            }
            return default;
        }

        internal IEnumerable<GameObject> Tree() =>
            new[] { this }.Concat(transform.children.ToList().SelectMany(c => c.gameObject.Tree()));

        /// <summary>The object at that path, active or not; a blank one is made where there is none (rule 1).</summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            // The first part is matched only against root objects, inactive ones included. Unity's
            // GameObject.Find also matches a name with no slash at any depth, skips inactive
            // objects, and returns null where this stub makes a blank root.
            GameObject root = Engine.roots.FirstOrDefault(g => !g.destroyed && g.name == parts[0]) ?? new GameObject(parts[0], true, false);
            return parts.Length == 1 ? root : root.transform.Find(string.Join("/", parts.Skip(1))).gameObject;
        }

        internal override void DestroyNow()
        {
            if (destroyed || dying) return;
            dying = true;
            foreach (Transform child in transform.children.ToList()) child.gameObject.DestroyNow();
            foreach (Component c in components.ToList()) c.DestroyNow();
            if (transform.parent != null) transform.parent.children.Remove(transform);
            Engine.roots.Remove(this);
            destroyed = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject?.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (this is MonoBehaviour mb && mb.awoken) Engine.Send(mb, "OnDestroy");
            gameObject.components.Remove(this);
            destroyed = true;
            // Destroying a Transform destroys its whole GameObject here; Unity refuses to destroy
            // a Transform component and logs an error instead.
            if (this is Transform && !gameObject.dying) gameObject.DestroyNow();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: setting it sends no OnEnable or OnDisable, which Unity's enabled property
        /// does.
        /// </summary>
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Engine.Routine> routines = new List<Engine.Routine>();

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
        public void StopAllCoroutines() => routines.Clear();
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentT;
        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => parentT; set => SetParent(value); }
        public Transform root => parentT == null ? this : parentT.root;
        public int childCount => children.Count;

        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.TransformPoint(localPosition);
            set => localPosition = parentT == null ? value : parentT.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentT == null ? localRotation : parentT.rotation * localRotation;
            set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }
        public Vector3 lossyScale => parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale);
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
        public Vector3 right => rotation * Vector3.right;

        public Vector3 TransformPoint(Vector3 p) => rotation * Vector3.Scale(lossyScale, p) + position;
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        }

        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 wp = position;
            Quaternion wr = rotation;
            if (parentT != null) parentT.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            parentT = p;
            if (p != null) p.children.Add(this);
            else if (!gameObject.asset) Engine.roots.Add(gameObject);
            if (worldPositionStays) { position = wp; rotation = wr; }
            if (gameObject.activeInHierarchy) Engine.AwakeTree(gameObject);
        }

        public void SetSiblingIndex(int index)
        {
            List<Transform> list = parentT?.children;
            // Root objects are left where they are here; Unity's SetSiblingIndex also reorders
            // roots within the scene.
            if (list == null) return;
            list.Remove(this);
            list.Insert(Math.Clamp(index, 0, list.Count), this);
        }

        /// <summary>On a blank object with fewer children, blank ones are made up to index (rule 1).</summary>
        public Transform GetChild(int index)
        {
            while (gameObject.blank && children.Count <= index) MakeChild("GameObject");
            return children[index];
        }

        /// <summary>The object at that path, active or not; a blank one is made where there is none (rule 1).</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
                t = t.children.FirstOrDefault(c => c.name == part) ?? t.MakeChild(part);
            return t;
        }

        Transform MakeChild(string childName)
        {
            var go = new GameObject(childName, true, gameObject.asset);
            go.transform.SetParent(this, false);
            return go.transform;
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    /// <summary>The blank placeholders' rules 3 and 4.</summary>
    internal static class Placeholders
    {
        internal static bool IsObjectType(Type t) =>
            typeof(Object).IsAssignableFrom(t) || t.IsArray && typeof(Object).IsAssignableFrom(t.GetElementType());

        /// <summary>The serialized fields: public, or [SerializeField], of every level below MonoBehaviour.</summary>
        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                        yield return f;
            if (type.Assembly == typeof(Object).Assembly)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
                    yield return f;
        }

        static bool IsFillable(Type t) => t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);

        /// <summary>Each null field of a GameObject or component type gets a blank object named after it, under a holder of that name.</summary>
        internal static void Fill(Component c)
        {
            foreach (FieldInfo f in Fields(c.GetType()).ToList())
            {
                if (f.GetValue(c) != null) continue;
                if (IsFillable(f.FieldType))
                    f.SetValue(c, Blank(c.transform, f.Name, f.FieldType));
                else if (f.FieldType.IsArray && IsFillable(f.FieldType.GetElementType()))
                {
                    Array arr = Array.CreateInstance(f.FieldType.GetElementType(), 5);
                    for (int i = 0; i < arr.Length; i++) arr.SetValue(Blank(c.transform, f.Name + i, f.FieldType.GetElementType()), i);
                    f.SetValue(c, arr);
                }
            }
        }

        static object Blank(Transform under, string fieldName, Type type)
        {
            var holder = new GameObject(fieldName, true, false);
            holder.transform.SetParent(under, false);
            var go = new GameObject(fieldName, true, false);
            go.transform.SetParent(holder.transform, false);
            return type == typeof(GameObject) ? go : go.GetComponent(type);
        }

        static Dictionary<string, Type> scripts;

        /// <summary>The game's MonoBehaviour whose type name the file name ends with (the longest such), or null.</summary>
        internal static Type ScriptFor(string fileName)
        {
            scripts ??= AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a != typeof(Object).Assembly && !a.IsDynamic)
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                .Where(t => typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericType)
                .GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.First());
            return scripts.Where(kv => fileName.EndsWith(kv.Key)).OrderByDescending(kv => kv.Key.Length).Select(kv => kv.Value).FirstOrDefault();
        }
    }
}
