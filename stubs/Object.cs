// Stand-in for the engine: objects, game objects, components and transforms, as the game's scripts call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aGone = a is null || a.destroyed, bGone = b is null || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original) where T : Object => Copy(original, null, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Copy(original, position, rotation, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => Copy(original, position, rotation, parent);

        /// <summary>
        /// Destroying a component here queues its whole GameObject; Unity's Destroy on a component
        /// removes only that component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.destroying.Add(obj as GameObject ?? ((Component)obj).gameObject);

        public static T FindObjectOfType<T>() where T : Object => Engine.components.OfType<T>().FirstOrDefault(c => (c as Component).gameObject.activeInHierarchy);

        /// <summary>
        /// Clones keep the original's name in this stub; Unity appends (Clone) to the name of the
        /// instantiated object.
        /// </summary>
        static T Copy<T>(T original, Vector3? position, Quaternion? rotation, Transform parent) where T : Object
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject root = original as GameObject ?? (original as Component).gameObject;
            var copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            foreach (GameObject gameObject in root.Hierarchy())
            {
                copies[gameObject] = gameObject.MemberwiseClone();
                foreach (Component component in gameObject.components)
                    copies[component] = component.MemberwiseClone();
            }
            foreach (object copy in copies.Values)
                for (Type type = copy.GetType(); type != null; type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(copy, CopyValue(field.GetValue(copy), copies));

            var rootCopy = (GameObject)copies[root];
            rootCopy.transform.parentTransform = parent;
            parent?.children.Add(rootCopy.transform);
            rootCopy.transform.position = position ?? root.transform.position;
            rootCopy.transform.rotation = rotation ?? root.transform.rotation;
            List<GameObject> added = rootCopy.Hierarchy().ToList();
            foreach (GameObject gameObject in added)
            {
                gameObject.isAsset = false;
                Engine.objects.Add(gameObject);
                Engine.components.AddRange(gameObject.components);
            }
            foreach (MonoBehaviour behaviour in added.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
            {
                behaviour.awoken = behaviour.started = false;
                if (behaviour.gameObject.activeInHierarchy)
                    Engine.Awake(behaviour);
            }
            return (T)copies[original];
        }

        static object CopyValue(object value, Dictionary<object, object> copies)
        {
            if (value != null && copies.TryGetValue(value, out object copy))
                return copy;
            if (value is Array array)
            {
                array = (Array)array.Clone();
                for (int i = 0; i < array.Length; i++)
                    array.SetValue(CopyValue(array.GetValue(i), copies), i);
                return array;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var clone = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                    clone.Add(CopyValue(item, copies));
                return clone;
            }
            return value;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool isAsset;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            AddComponent<Transform>();
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes in this stub; Unity also calls OnEnable or OnDisable on the
        /// object's scripts.
        /// </summary>
        public void SetActive(bool value) => active = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            if (component is Transform newTransform)
            {
                components.Remove(transform);
                Engine.components.Remove(transform);
                transform = newTransform;
            }
            components.Add(component);
            if (!isAsset)
                Engine.components.Add(component);
            return component;
        }

        internal IEnumerable<GameObject> Hierarchy() => transform.children.SelectMany(child => child.gameObject.Hierarchy()).Prepend(this);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (Transform current = transform; current != null; current = current.parent)
                if (current.GetComponent<T>() is T found)
                    return found;
            return default;
        }

        /// <summary>
        /// This stub also searches inactive children; Unity's GetComponentInChildren without
        /// includeInactive skips components on inactive GameObjects.
        /// </summary>
        public T GetComponentInChildren<T>() => gameObject.Hierarchy().Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null));
        public void StopCoroutine(IEnumerator routine) => Engine.routines.RemoveAll(r => r.routine == routine);
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        /// <summary>
        /// World position is the parent's position plus the local one in this stub, so parent
        /// rotation and scale are ignored; Unity applies both.
        /// </summary>
        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }
    }

    public class RectTransform : Transform
    {
    }
}
