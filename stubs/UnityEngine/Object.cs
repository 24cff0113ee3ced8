// Stand-in for the game engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// Transform). The engine is not rebuilt here: this holds only what the game's scripts and the host call.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, whose Object overloads == so that a destroyed object compares equal to null,
    /// this stub defines no such operator, so a destroyed GameObject here stays non-null and only
    /// its destroyed flag tells.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>Copies the object and its children; the copy sits at the root, named "(Clone)".</summary>
        public static GameObject Instantiate(GameObject original) => World.Copy(original);

        /// <summary>Removes the object at the end of the frame.</summary>
        public static void Destroy(GameObject obj) => World.Destroy(obj);

        /// <summary>
        /// A Component argument throws InvalidCastException in this stub, unlike Unity, which keeps
        /// that component's whole GameObject hierarchy.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => World.Keep((GameObject)target);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true;
        internal bool destroyed;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            components.Add(transform);
            transform.owner = this;
            World.Register(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => self;
        public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.owner = this;
            components.Add(component);
            World.Added(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found) return found;
            }
            return default;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component component in components)
            {
                if (component is T match) found.Add(match);
            }
            return found.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform at = transform; at != null; at = at.parent)
            {
                T found = at.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        public void SetActive(bool value)
        {
            if (self == value) return;
            bool was = activeInHierarchy;
            self = value;
            if (was != activeInHierarchy) World.Activate(this, value);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }
        public T GetComponent<T>() => owner.GetComponent<T>();
        public T[] GetComponents<T>() => owner.GetComponents<T>();
        public T GetComponentInParent<T>() => owner.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        internal bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                World.Toggled(this);
            }
        }
    }

    /// <summary>Local positions only; re-parenting keeps the local position.</summary>
    public class Transform : Component
    {
        internal Transform up;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get => up; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform parent)
        {
            up?.children.Remove(this);
            up = parent;
            parent?.children.Add(this);
        }

        /// <summary>The direct child of that name, active or not, or null.</summary>
        public Transform Find(string name)
        {
            foreach (Transform child in children)
            {
                if (child.name == name) return child;
            }
            return null;
        }
    }
}
