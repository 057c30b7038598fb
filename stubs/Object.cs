// Stand-in for Unity, not Unity itself: objects, components and the hierarchy, as the scripts in src/ use them.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        static bool Gone(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Gone(o);
        public override bool Equals(object o) => o is Object x ? this == x : o == null && Gone(this);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object o)
        {
            if (Gone(o)) return;
            // Destruction is immediate here; Unity destroys the object at the end of the current
            // frame, so it still answers until then.
            o.destroyed = true;
            if (o is GameObject g)
            {
                foreach (Transform t in g.transform.children.ToList()) Destroy(t.gameObject);
                foreach (Component c in g.components) c.destroyed = true;
                g.transform.parent?.children.Remove(g.transform);
                GameObject.all.Remove(g);
            }
            else if (o is Component c) c.gameObject.components.Remove(c);
        }

        /// <summary>
        /// Only GameObjects can be cloned in this stub, and passing a component throws an
        /// InvalidCastException; Unity clones the component's whole object.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)((GameObject)(Object)original).Clone(null);

        internal Object Copy() => (Object)MemberwiseClone();

        /// <summary>Unity's serializer leaves no public string, array or List field null.</summary>
        internal static void FillSerialized(object o)
        {
            foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.GetValue(o) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(o, "");
                else if (t.IsArray) f.SetValue(o, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(o, Activator.CreateInstance(t));
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal int scene = SceneManagement.SceneManager.active.handle;
        /// <summary>
        /// Any tag is accepted here; Unity throws when a tag is not defined in the project.
        /// </summary>
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            all.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active => activeSelf;
        public GameObject gameObject => this;
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component
        {
            // Unity calls Awake and OnEnable at this point; this stub calls neither, and Host
            // calls only Start and Update.
            T c = (T)Activator.CreateInstance(typeof(T));
            FillSerialized(c);
            Attach(c);
            return c;
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            // Objects with UI components carry a RectTransform.
            if ((c.GetType().Namespace == "UnityEngine.UI" || c is Canvas) && !(transform is RectTransform))
            {
                RectTransform rt = new RectTransform { gameObject = this };
                rt.TakeOver(transform);
                components[0] = transform = rt;
            }
            components.Add(c);
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject k = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, activeSelf = activeSelf };
            foreach (Component c in components.Skip(1))
            {
                Component kc = (Component)c.Copy();
                if (kc is MonoBehaviour mb) mb.started = false;
                k.Attach(kc);
            }
            k.transform.parent = parent;
            k.transform.localPosition = parent == null ? transform.position : transform.localPosition;
            k.transform.rotation = transform.rotation;
            foreach (Transform t in transform.children.ToList()) t.gameObject.Clone(k.transform);
            return k;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Both lookups search inactive children too; by default Unity's versions skip them.
        /// </summary>
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() =>
            components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();

        public static GameObject Find(string name) => all.Find(g => g.activeInHierarchy && g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => all.Find(g => g.activeInHierarchy && g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
    }

    public class Transform : Component
    {
        Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation;

        public Vector3 position
        {
            // Here the world position only adds up the parents' local positions; Unity also
            // applies their rotation and scale.
            get => parentField == null ? localPosition : parentField.position + localPosition;
            set => localPosition = parentField == null ? value : value - parentField.position;
        }

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get => parentField;
            set
            {
                Vector3 p = position;
                parentField?.children.Remove(this);
                parentField = value;
                value?.children.Add(this);
                position = p;
            }
        }

        public Transform GetChild(int index) => children[index];

        internal void TakeOver(Transform old)
        {
            localPosition = old.localPosition;
            rotation = old.rotation;
            parentField = old.parentField;
            if (parentField != null) parentField.children[parentField.children.IndexOf(old)] = this;
            children.AddRange(old.children);
            foreach (Transform t in children) t.parentField = this;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            T o = Activator.CreateInstance<T>();
            FillSerialized(o);
            return o;
        }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    public class HideInInspector : Attribute { }
}
