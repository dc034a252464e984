// Stand-in for the Unity engine (the host program, not rebuilt): objects, game objects, components and
// the lifecycle calls that the engine makes on them. Host.cs runs the frames.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// A destroyed object equals null, as in the engine.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.destroyQueue.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // Only the object's own keep flag is set, even on a child or a component on a child,
            // where Unity acts only on root objects or whole hierarchies; any target that is
            // neither a game object nor a component fails the cast, while Unity accepts it.
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.keep = true;
        }

        /// <summary>
        /// Copies a game object's name and tag to a new object at that place; the prefabs of this
        /// project hold no components.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // The original must be a game object, and anything else fails this cast, where Unity
            // also clones a component and returns the copy's component; the clone gets no
            // components or children of the source, and a new object is built while a scene loads
            // without waking anything.
            GameObject source = (GameObject)original;
            GameObject clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
        {
            List<T> found = new List<T>();
            // Only components are matched, so asking for GameObject, or for a ScriptableObject,
            // finds nothing here, unlike Unity; objects that are not in any scene are never
            // searched.
            foreach (GameObject gameObject in Engine.objects.ToArray())
            {
                if (includeInactive || gameObject.activeInHierarchy)
                {
                    foreach (Component component in gameObject.components)
                    {
                        if (component is T t)
                        {
                            found.Add(t);
                        }
                    }
                }
            }
            return found.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        private bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name) : this(name, false)
        {
        }

        /// <summary>
        /// An asset (a loaded prefab) is no part of any scene.
        /// </summary>
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (!asset)
            {
                Engine.objects.Add(this);
            }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            active = value;
            if (wasActive != activeInHierarchy)
            {
                Engine.ActiveChanged(this, !wasActive);
            }
        }

        /// <summary>
        /// On an active object the new behaviour wakes at once, unless a scene is being built.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                Engine.behaviours.Add(behaviour);
                if (activeInHierarchy && !Engine.building)
                {
                    behaviour.Wake();
                }
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T t)
                {
                    return t;
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default(T);
        }

        /// <summary>
        /// This object and its children, depth first, leaving out inactive ones.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            if (activeInHierarchy)
            {
                foreach (Component component in components)
                {
                    if (component is T t)
                    {
                        found.Add(t);
                    }
                }
                foreach (Transform child in transform.children)
                {
                    found.AddRange(child.gameObject.GetComponentsInChildren<T>());
                }
            }
            return found.ToArray();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        /// <summary>
        /// A behaviour that has woken is told of each change through OnEnable and OnDisable.
        /// </summary>
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                {
                    return;
                }
                isEnabled = value;
                MonoBehaviour behaviour = this as MonoBehaviour;
                if (behaviour != null && behaviour.awoken && gameObject.activeInHierarchy)
                {
                    Engine.Call(behaviour, value ? "OnEnable" : "OnDisable");
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Engine.Call(this, "Awake");
            }
            if (enabled && !destroyed)
            {
                Engine.Call(this, "OnEnable");
            }
        }

        /// <summary>
        /// Runs the body at once up to its first yield.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.Start(this, routine);
            return new Coroutine();
        }

        /// <summary>
        /// Calls the method of that name, private ones too, after time seconds.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            StartCoroutine(Engine.Repeat(this, methodName, time, -1));
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            StartCoroutine(Engine.Repeat(this, methodName, time, repeatRate));
        }
    }

    /// <summary>
    /// Places without scale: a child keeps its offset from its parent, and the rotation is the
    /// object's own.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>
        /// The object keeps its world position under its new parent.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                position = world;
            }
        }

        public void Rotate(Vector3 eulers)
        {
            rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }
    }

    public class ScriptableObject : Object
    {
    }

    public class Coroutine
    {
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame : YieldInstruction
    {
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute
    {
    }
}
