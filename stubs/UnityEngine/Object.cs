// Stand-in for the game engine's object model (UnityEngine): objects, components, behaviours
// and transforms, with only the members that the scripts, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        [NonSerialized] internal bool destroyed;

        internal virtual bool alive => !destroyed;

        public static implicit operator bool(Object obj) => (object)obj != null && obj.alive;
        public static bool operator ==(Object a, Object b) => (object)a == b || !a && !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => (object)this == other;
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be copied here, and a component fails this cast; Unity copies
            // the component's whole object and returns the copied component.
            var source = (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            var copy = Copy(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component component)
                    CopyFields(component, (Component)pair.Value, map);
            copy.transform.position = source.transform.position;
            return (T)(Object)copy;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = Instantiate(original);
            var transform = ((GameObject)(Object)copy).transform;
            transform.position = position;
            transform.rotation = rotation;
            return copy;
        }

        // Takes effect at the frame's end, or once Time.time has passed the delay.
        public static void Destroy(Object obj, float t = 0)
        {
            // Anything but a GameObject is ignored here, so destroying a component leaves it in
            // place, unlike Unity, which removes it.
            if (obj is GameObject gameObject && gameObject)
                Engine.pending.Add((gameObject, Time.time + t));
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, activeSelf = original.activeSelf };
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var component in original.components.Skip(1))
                map[component] = copy.AddComponent(component.GetType());
            copy.transform.parent = parent;
            foreach (var child in original.transform.children)
                Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        // Serialized state is copied as a scene copy does: public and [SerializeField] fields of
        // scripts, the whole state of engine components; references into the copied hierarchy
        // are pointed at the copies.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (var type = from.GetType(); type != typeof(Object); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!field.IsNotSerialized && (field.IsPublic || field.IsDefined(typeof(SerializeField)) || type.Namespace == "UnityEngine"))
                        field.SetValue(to, Remap(field.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj && map.TryGetValue(obj, out var copy))
                return copy;
            if (value is not Array array)
                return value;
            var copies = (Array)array.Clone();
            for (int i = 0; i < copies.Length; i++)
                copies.SetValue(Remap(copies.GetValue(i), map), i);
            return copies;
        }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get; internal set; } = true;
        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Only sets the flag; Unity also sends OnEnable or OnDisable to the object's scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.owner = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Matches the whole name only; Unity also accepts a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

        // Sent to every script on an active object, enabled or not, as contact messages are.
        public void SendMessage(string methodName, object value)
        {
            if (activeInHierarchy)
                foreach (var script in components.OfType<MonoBehaviour>().ToArray())
                    Engine.Call(script, methodName, value);
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;
        [NonSerialized] internal bool awoken, started;

        internal override bool alive => owner.alive;
        public GameObject gameObject => owner;
        public Transform transform => this ? owner.transform : throw new MissingReferenceException("The object of type " + GetType().Name + " has been destroyed");
        public string tag => owner.tag;

        public T GetComponent<T>() where T : Component => owner.GetComponent<T>();

        public T[] GetComponentsInChildren<T>() where T : Component =>
            owner.activeInHierarchy ? owner.GetComponents<T>().Concat(owner.transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray() : new T[0];
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here, so setting it sends no OnEnable or OnDisable, unlike Unity's enabled
        /// property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Start(this, routine);
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion rotation { get; set; }

        public Vector3 position
        {
            // A parent adds only its position here; Unity also applies the parent's rotation and
            // scale.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        // Keeps the world position, as the engine does.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public void Translate(Vector3 translation) => position += translation;

        public void Rotate(float xAngle, float yAngle, float zAngle) =>
            rotation = new Quaternion { eulerAngles = rotation.eulerAngles + new Vector3(xAngle, yAngle, zAngle) };

        public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }
}
