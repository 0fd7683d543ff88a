// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour, Transform):
// not the engine, only what the game's scripts call, so that they run in a console host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }

    public class Object
    {
        public string name;

        /// <summary>
        /// Gives the bare name, while Unity's Object.ToString adds the type in parentheses.
        /// </summary>
        public override string ToString() => name;

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();

        /// <summary>Copies the object and its components (not its children) to a new place.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                // The copy is shallow and carries the internal awake and started flags, so copying
                // a running behaviour gives it no Awake or Start. Unity calls Awake on the copy.
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>Calls OnDestroy on each awakened behaviour that goes, as Unity does.</summary>
        public static void Destroy(Object obj)
        {
            // Takes effect at once, while Unity's Destroy waits until the end of the current
            // frame.
            if (obj is Component c) { Destroyed(c); c.gameObject.components.Remove(c); return; }
            var g = (GameObject)obj;
            foreach (var child in g.transform.children.ToArray()) Destroy(child.gameObject);
            foreach (var component in g.components) Destroyed(component);
            g.transform.SetParent(null);
            Engine.scene.Remove(g);
        }

        static void Destroyed(Component c)
        {
            if (c is MonoBehaviour { awake: true }) Engine.Call(c, "OnDestroy");
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        /// <summary>A child of an inactive object counts as inactive; a destroyed one is not in the scene.</summary>
        public bool activeInHierarchy =>
            activeSelf && Engine.scene.Contains(this) && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        /// <summary>
        /// Only sets the flag. Unity's SetActive also calls OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (var child in transform.children.Where(t => t.gameObject.activeInHierarchy))
                if (found == null) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        /// <summary>Calls the named method, with or without the argument, on each component that has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            // Delivers to inactive objects too, and says nothing when no component has the method.
            // Unity skips inactive objects and by default logs an error when nothing receives the
            // message.
            foreach (var c in components.ToArray())
                Engine.Call(c, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        public static void print(object message) => Debug.Log(message);

        /// <summary>Runs the routine to its first yield at once; the frames go on with the rest.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Start(this, routine);

        public void StopAllCoroutines() => Engine.coroutines.RemoveAll(r => r.owner == this);
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get => parentTransform; set => SetParent(value); }

        /// <summary>Keeps the world position and rotation, as Unity does.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = worldPosition;
            rotation = worldRotation;
        }

        Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        public Vector3 position
        {
            get => parentTransform == null ? localPosition
                : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
            set
            {
                if (parentTransform == null) { localPosition = value; return; }
                Vector3 local = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
                Vector3 s = parentTransform.lossyScale;
                localPosition = new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        /// <summary>
        /// Matches a direct child's exact name only, while Unity's Transform.Find also takes a path
        /// such as "a/b".
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(t => t.gameObject.name == name);

        public Transform GetChild(int index) => children[index];

        public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;

        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
    }
}
