// Stand-in for the Unity engine (UnityEngine.dll): objects, components and transforms. A
// GameObject made with new joins the running scene; Host.Prefab makes a template outside it.
// Positions are world positions: moving a parent does not move its children.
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

        public static implicit operator bool(Object o) { return o is not null && !o.destroyed; }

        /// <summary>
        /// Clones a GameObject, or a component's GameObject returning the clone's matching
        /// component, with its components and children, into the scene.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Anything that is neither a GameObject nor a Component fails this cast with an
            // InvalidCastException, unlike Unity, which can clone any Object.
            var source = original as GameObject ?? ((Component)original).gameObject;
            var clone = Clone(source, null);
            clone.name = source.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            if (original is GameObject)
                return clone;
            return clone.components[source.components.IndexOf((Component)original)];
        }

        static GameObject Clone(GameObject source, Transform parent)
        {
            var clone = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
            clone.transform.position = source.transform.position;
            clone.transform.rotation = source.transform.rotation;
            clone.transform.parent = parent;
            foreach (var component in source.components.Skip(1))
                clone.Add(component.Copy());
            foreach (var child in source.transform.children)
                Clone(child.gameObject, clone.transform);
            return clone;
        }

        public static void Destroy(Object obj, float t = 0)
        {
            Host.destroys.Add((obj, Host.time + t));
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf = true;
        public Transform transform;
        public List<Component> components = new List<Component>();

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform();
            Add(transform);
            if (inScene)
                Host.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public void SetActive(bool value) { activeSelf = value; }

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Component AddComponent(Type componentType) { return Add((Component)Activator.CreateInstance(componentType)); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        /// <summary>Components of the type on this object and its active children, disabled ones included.</summary>
        public Component[] GetComponentsInChildren(Type type)
        {
            var found = new List<Component>();
            if (activeInHierarchy)
                Collect(type, found);
            return found.ToArray();
        }

        void Collect(Type type, List<Component> found)
        {
            found.AddRange(components.Where(type.IsInstanceOfType));
            foreach (var child in transform.children)
                if (child.gameObject.activeSelf)
                    child.gameObject.Collect(type, found);
        }

        public static GameObject Find(string name)
        {
            return Host.objects.Find(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public Animation animation { get { return gameObject.animation; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public Collider collider { get { return gameObject.collider; } }
        public Camera camera { get { return gameObject.camera; } }

        internal virtual Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time) { Host.Schedule(this, methodName, null, time, -1); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.Schedule(this, methodName, null, time, repeatRate); }

        public bool IsInvoking(string methodName) { return Host.Invoking(this, methodName); }

        /// <summary>Runs the routine to its first yield at once; the host resumes it later.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Host.Resume(this, routine);
            return new Coroutine();
        }

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.started = false;
            return copy;
        }
    }

    public class Coroutine
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            var turn = Quaternion.Euler(xAngle, yAngle, zAngle);
            rotation = relativeTo == Space.World ? turn * rotation : rotation * turn;
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
        public Vector3 TransformDirection(float x, float y, float z) { return rotation * new Vector3(x, y, z); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The argument is ignored, so AddComponent adds no required components here, unlike Unity,
        /// which adds each required component along with the script.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }
}
