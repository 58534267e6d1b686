// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour (coroutines, SendMessage), Transform and the serialization attributes.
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
        public virtual string name { get; set; }

        /// <summary>
        /// Only a null reference converts to false in this stub; in Unity an Object that has been
        /// destroyed also converts to false.
        /// </summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);

        /// <summary>
        /// The first active component of type T, in creation order.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return Host.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.f_Components()).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        private readonly List<Component> mm_components = new List<Component>();
        private bool m_activeSelf = true;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            f_Attach(transform);
            Host.f_Register(this);
        }

        internal IEnumerable<Component> f_Components() => mm_components;

        private void f_Attach(Component component)
        {
            component.gameObject = this;
            mm_components.Add(component);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            f_Attach(component);
            if (Host.ms_booted && activeInHierarchy)
                Host.f_Awake(component);
            return component;
        }

        public bool activeSelf => m_activeSelf;
        public bool activeInHierarchy => m_activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == m_activeSelf)
                return;
            bool wasActive = activeInHierarchy;
            m_activeSelf = value;
            if (wasActive != activeInHierarchy)
                Host.f_ActiveChanged(this, activeInHierarchy);
        }

        public T GetComponent<T>() => mm_components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
                return default;
            T own = GetComponent<T>();
            if (own != null)
                return own;
            foreach (Transform child in transform.f_Children())
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null)
                    return found;
            }
            return default;
        }

        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>
        /// Calls the method of that name, private ones too, on every MonoBehaviour of the object.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            // A method name that no behaviour defines passes silently here, whereas Unity's
            // SendMessage by default requires a receiver and logs an error when none is found.
            foreach (MonoBehaviour behaviour in mm_components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo method = Host.f_FindMethod(behaviour.GetType(), methodName);
                if (method != null)
                    method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }

        /// <summary>
        /// An active object by name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            // Only an exact match on the whole name is found here; Unity's GameObject.Find also
            // accepts a path such as "Parent/Child".
            return Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Behaviour : Component
    {
        private bool m_enabled = true;

        public bool enabled
        {
            get => m_enabled;
            set
            {
                if (m_enabled == value)
                    return;
                m_enabled = value;
                // Only disabling reaches the behaviour in this stub; setting enabled back to true
                // on an active object sends no OnEnable, unlike Unity, which calls it.
                if (!value && gameObject.activeInHierarchy && this is MonoBehaviour behaviour)
                    Host.f_CallMessage(behaviour, "OnDisable");
            }
        }

        public bool isActiveAndEnabled => m_enabled && gameObject.activeInHierarchy;
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;
        public WaitForSeconds(float seconds) { m_seconds = seconds; }
    }

    /// <summary>
    /// A running coroutine: a stack of enumerators, the innermost one stepping.
    /// </summary>
    public class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> mm_stack = new Stack<IEnumerator>();
        internal string m_name;
        internal float m_resumeTime;
        internal int m_lastFrame = -1;
        internal Coroutine m_waitFor;
        internal bool m_done;
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> mm_coroutines = new List<Coroutine>();
        internal bool m_awoken, m_started;

        /// <summary>
        /// Starts the method of that name; its one parameter, if it has one, gets value as is.
        /// Refused on an inactive object, or with a value for a method that takes none, as the
        /// engine does.
        /// </summary>
        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            MethodInfo method = Host.f_FindMethod(GetType(), methodName);
            if (method == null)
                throw new MissingMethodException(GetType().Name, methodName);
            if (!gameObject.activeInHierarchy)
            {
                Console.WriteLine($"error: coroutine '{methodName}' couldn't be started because '{name}' is inactive");
                return null;
            }
            if (method.GetParameters().Length == 0 && value != null)
            {
                Console.WriteLine($"error: coroutine '{methodName}' takes no parameter but was given one");
                return null;
            }
            IEnumerator routine = (IEnumerator)method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            return f_Start(routine, methodName);
        }

        private Coroutine f_Start(IEnumerator routine, string methodName)
        {
            Coroutine coroutine = new Coroutine { m_name = methodName };
            coroutine.mm_stack.Push(routine);
            mm_coroutines.Add(coroutine);
            Host.f_Step(this, coroutine);
            return coroutine;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine coroutine in mm_coroutines.Where(c => c.m_name == methodName).ToList())
                Host.f_Stop(this, coroutine);
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in mm_coroutines.ToList())
                Host.f_Stop(this, coroutine);
        }
    }

    /// <summary>
    /// Position, rotation and scale against the parent; world values follow the parent's scale and
    /// rotation.
    /// </summary>
    public class Transform : Component
    {
        private Transform m_parent;
        private readonly List<Transform> mm_children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        internal IEnumerable<Transform> f_Children() => mm_children;

        public Transform parent => m_parent;

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            Quaternion worldRotation = rotation;
            bool wasActive = gameObject.activeInHierarchy;
            m_parent?.mm_children.Remove(this);
            m_parent = newParent;
            m_parent?.mm_children.Add(this);
            // Only world position and rotation are restored here, with localScale left as it was;
            // Unity's SetParent with worldPositionStays also adjusts the scale to keep the world
            // scale.
            if (worldPositionStays)
            {
                position = world;
                rotation = worldRotation;
            }
            if (wasActive != gameObject.activeInHierarchy)
                Host.f_ActiveChanged(gameObject, gameObject.activeInHierarchy);
        }

        /// <summary>
        /// A direct child by name, active or not.
        /// </summary>
        public Transform Find(string childName) => mm_children.FirstOrDefault(c => c.name == childName);

        public Vector3 lossyScale => m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale);

        public Vector3 position
        {
            get => m_parent == null ? localPosition : m_parent.position + m_parent.rotation * Vector3.Scale(m_parent.lossyScale, localPosition);
            set
            {
                if (m_parent == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 local = m_parent.rotation.inverse * (value - m_parent.position);
                Vector3 scale = m_parent.lossyScale;
                localPosition = new Vector3(scale.x != 0 ? local.x / scale.x : 0, scale.y != 0 ? local.y / scale.y : 0, scale.z != 0 ? local.z / scale.z : 0);
            }
        }

        public Quaternion rotation
        {
            get => m_parent == null ? localRotation : m_parent.rotation * localRotation;
            set => localRotation = m_parent == null ? value : m_parent.rotation.inverse * value;
        }

        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }
    }
}
