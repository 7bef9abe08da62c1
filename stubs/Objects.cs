// Stand-in for the game engine, not the engine itself: its objects, components and transforms,
// as far as the scripts in src/ and the start call them. Engine.cs runs their life cycle.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Only null is false here; Unity's operator also gives false for a destroyed object.
        /// </summary>
        public static implicit operator bool(Object o) => o is not null;

        /// <summary>
        /// Clones the object, its children and its components with their public fields; a field that
        /// pointed into the original's tree points at the clone's own part.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var own = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = Clone(original, own);
            // The rotation argument is ignored, unlike Unity, which applies it to the clone.
            clone.transform.position = position;
            foreach (var pair in own.Where(p => p.Key is Component && p.Key is not Transform))
            {
                // Only public fields are copied, arrays shallowly; Unity copies every serialized
                // field, private ones marked SerializeField included.
                foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    object value = field.GetValue(pair.Key);
                    if (value != null && own.TryGetValue(value, out object part))
                        value = part;
                    else if (value is Array array)
                        value = array.Clone();
                    field.SetValue(pair.Value, value);
                }
            }
            Engine.Enable(clone, false);
            return clone;
        }

        static GameObject Clone(GameObject original, Dictionary<object, object> own)
        {
            var clone = new GameObject(original.name + "(Clone)") { activeSelf = original.activeSelf };
            clone.transform.position = original.transform.position;
            own[original] = clone;
            own[original.transform] = clone.transform;
            foreach (Component component in original.components.Where(c => c is not Transform))
            {
                var copy = (Component)Activator.CreateInstance(component.GetType());
                copy.gameObject = clone;
                clone.components.Add(copy);
                own[component] = copy;
            }
            foreach (Transform child in original.transform.children)
                Clone(child.gameObject, own).transform.parent = clone.transform;
            return clone;
        }

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isPrefab;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            AddComponent<Transform>();
        }

        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Transform transform { get; private set; }
        public GameObject gameObject => this;

        /// <summary>Only active objects of the loaded scene are found.</summary>
        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(required.type.IsInstanceOfType))
                    AddComponent(required.type);
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            if (component is Transform replacement)
            {
                components.Remove(transform);
                transform = replacement;
            }
            components.Add(component);
            Engine.Enable(this, false);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        /// <summary>Waking an object that never was calls Awake; every opening calls OnEnable.</summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            // Turning an object off calls no OnDisable here, unlike Unity.
            if (value)
                Engine.Enable(this, true);
        }

        /// <summary>Calls the method, public or not, on every script of the object that has it.</summary>
        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(script, methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs the method once its delay has passed in frame time.</summary>
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));
    }

    /// <summary>A world position, a parent and children; no rotation or scale.</summary>
    public class Transform : Component
    {
        public Vector3 position;
        public readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        /// <summary>
        /// Only adds the position; Unity's TransformPoint also applies rotation and scale.
        /// </summary>
        public Vector3 TransformPoint(Vector3 point) => position + point;
    }

    public class RectTransform : Transform { }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }
}
