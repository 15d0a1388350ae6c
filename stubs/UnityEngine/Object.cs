// Plain stand-in for the Unity engine: objects, components and the behaviour lifecycle.
// No renderer and no physics; Engine (Engine.cs) steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        internal virtual bool Alive => !destroyed;

        // False for null or destroyed, as `if (obj)` reads it in the scripts.
        public static implicit operator bool(Object o) => o != null && o.Alive;

        public static void DestroyObject(Object o)
        {
            // Given a component, this stub dooms its whole game object, unlike Unity, where
            // destroying a component removes only that component; any other argument is ignored.
            GameObject g = o as GameObject ?? (o as Component)?.gameObject;
            if (g != null) Engine.doomed.Add(g);
        }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject g = o as GameObject ?? (o as Component)?.gameObject;
            if (g != null) g.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject g in Engine.objects)
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is T t) return t;
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public GameObject(string name) : this(name, new Type[0]) { }

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            Engine.objects.Add(this);
            foreach (Type t in types)
                if (!typeof(Transform).IsAssignableFrom(t)) Attach((Component)Activator.CreateInstance(t));
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Only the flag is stored here, and no OnEnable, OnDisable or first Awake is called,
            // unlike Unity's SetActive.
            active = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            return c;
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b)
            {
                Engine.behaviours.Add(b);
                if (activeInHierarchy) b.Awaken();
            }
        }

        internal void Remove(Component c)
        {
            c.destroyed = true;
            components.Remove(c);
            if (c is MonoBehaviour b) Engine.Forget(b);
        }

        // Calls the method, public or private, on each behaviour of an active object that has it.
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
                received |= Engine.Call(b, methodName, value);
            if (!received) Console.WriteLine("SendMessage " + methodName + " has no receiver on " + name);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        internal override bool Alive => !destroyed && gameObject.Alive;

        public Transform transform => gameObject.transform;

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        internal void Awaken()
        {
            if (awake) return;
            awake = true;
            Engine.Call(this, "Awake");
        }

        // Due on scaled time, so never while Time.timeScale is 0.
        public void Invoke(string methodName, float time)
        {
            Engine.scheduled.Add(new Engine.Pending { owner = this, method = methodName, due = Engine.time + time, frame = Engine.frame });
        }

        // Runs to its first yield at once; the engine resumes it on later frame steps.
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(new Engine.Pending { owner = this, routine = routine });
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        // Setting the parent keeps the local values.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // Unity's parent setter instead keeps the world position, rotation and scale, and
                // recomputes the local values to match.
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            // Parent scale plays no part in this conversion, unlike Unity, where a parent's scale
            // also stretches the child's local offset.
            get { return parent == null ? localPosition : parent.rotation * localPosition + parent.position; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        // Degrees about the local axes.
        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }

        // Along the local axes.
        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }

        // A direct child of that name, active or not.
        public Transform FindChild(string name)
        {
            return children.FirstOrDefault(c => c.gameObject.name == name && c.Alive);
        }

        internal IEnumerable<Transform> Children => children;
    }

    public class RectTransform : Transform
    {
    }
}
