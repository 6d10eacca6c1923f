// Stand-in for Unity's engine: GameObject, its components, and the messages sent to behaviours by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        private readonly List<IDisposable> disposables = new List<IDisposable>();

        /// <summary>
        /// Any string is taken as a tag in this stub; Unity throws when a tag that is not defined
        /// in the project is set.
        /// </summary>
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            all.Add(this);
        }

        /// <summary>
        /// Only an exact name matches in this stub; Unity also accepts a slash-separated path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public T AddComponent<T>() where T : Component
        {
            var component = (T)Attach((Component)Activator.CreateInstance(typeof(T), true));
            if (activeInHierarchy) Wake();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            activeSelf = value;
            // Unity also sends OnEnable on activation and OnDisable on deactivation; this stub
            // sends neither, only Awake to behaviours not yet awoken.
            if (activeInHierarchy) Wake();
        }

        internal Component Attach(Component component)
        {
            component.go = this;
            components.Add(component);
            return component;
        }

        internal void AddDisposable(IDisposable disposable) => disposables.Add(disposable);

        /// <summary>
        /// Awake, once, on every behaviour of this active object and its active children.
        /// </summary>
        internal void Wake()
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                behaviour.awoken = true;
                behaviour.Send("Awake");
            }
            foreach (var child in transform.children.Where(c => c.gameObject.activeSelf).ToList())
            {
                child.gameObject.Wake();
            }
        }

        internal void SendAll(string message, params object[] args)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) behaviour.Send(message, args);
        }

        internal GameObject CopyTree(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.SetParent(parent);
            map[this] = copy;
            map[transform] = copy.transform;
            foreach (var component in components.Where(c => !(c is Transform)))
            {
                map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType(), true));
            }
            foreach (var child in transform.children)
            {
                child.gameObject.CopyTree(copy.transform, map);
            }
            return copy;
        }

        internal void Remove()
        {
            if (destroyed) return;
            foreach (var child in transform.children.ToList()) child.gameObject.Remove();
            foreach (var component in components.ToList()) component.Remove();
            disposables.ForEach(d => d.Dispose());
            transform.SetParent(null);
            destroyed = true;
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        public override string name { get => go.name; set => go.name = value; }

        public T GetComponent<T>() => go.GetComponent<T>();

        internal virtual void Remove()
        {
            destroyed = true;
            go.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool awoken;
        internal bool started;

        internal void Send(string message, params object[] args)
        {
            if (!methods.TryGetValue((GetType(), message), out var method))
            {
                for (var t = GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                }
                methods[(GetType(), message)] = method;
            }
            try
            {
                method?.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                // Unity logs an exception thrown by a message and carries on; this stub rethrows
                // it, with its own stack trace, to whoever sent the message.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal override void Remove()
        {
            if (awoken) Send("OnDestroy");
            base.Remove();
        }
    }

    public class Transform : Component
    {
        [SerializeField] private Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            // Unlike Unity, the parent's rotation and scale play no part: the world position is
            // only the sum of the offsets up the parent chain.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 up => rotation * Vector3.up;

        /// <summary>
        /// Keeps the world position; the child then moves with its parent.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            var world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = world;
        }
    }
}
