// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): only what the game's scripts call, run by Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Engine.Clone(original, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Engine.Clone(original, Tuple.Create(position, rotation));
        }

        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.Destroy(obj, t);
        }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other is null && destroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool activeSelf = true;
        internal bool prefabAsset;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        internal GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        internal bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parentTransform;
                return activeSelf && (parent is null || parent.gameObject.activeInHierarchy);
            }
        }

        internal bool IsPrefab
        {
            get { return prefabAsset || (transform.parentTransform is not null && transform.parentTransform.gameObject.IsPrefab); }
        }

        internal void Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found) return found;
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (wasActive && !value) Engine.StopCoroutinesUnder(this);
        }

        public static GameObject Find(string name)
        {
            return Engine.SceneObjects().FirstOrDefault(o => o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.SceneObjects().FirstOrDefault(o => o.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.SceneObjects().Where(o => o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool started;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return owner.GetComponents<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public void StopAllCoroutines()
        {
            Engine.StopCoroutinesOf(this);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Invoke(this, methodName, time);
        }
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        private Vector3 local;
        private Quaternion worldRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 localPosition
        {
            get { return local; }
            set { local = value; }
        }

        public Vector3 position
        {
            get { return parentTransform is null ? local : parentTransform.position + local; }
            set { local = parentTransform is null ? value : value - parentTransform.position; }
        }

        public Quaternion rotation
        {
            get { return worldRotation; }
            set { worldRotation = value; }
        }

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                if (parentTransform is not null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value is not null) value.children.Add(this);
                position = world;
            }
        }

        public Transform root
        {
            get { return parentTransform is null ? this : parentTransform.root; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Rotate(Vector3 eulers)
        {
            worldRotation = worldRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }

        // Moves in the object's own space, turned by its rotation.
        public void Translate(float x, float y, float z)
        {
            position += worldRotation * new Vector3(x, y, z);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute
    {
    }
}
