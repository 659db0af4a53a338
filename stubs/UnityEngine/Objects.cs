// Stand-in for the Unity engine's objects and components (UnityEngine.Object, GameObject,
// Component, Behaviour, MonoBehaviour, Transform), with only the members the game's scripts use.
// A transform keeps its own position and rotation; children do not follow their parent.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static implicit operator bool(Object o)
        {
            // This is only a null test; Unity's also gives false for a destroyed object.
            return o != null;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;
        internal static bool constructing;
        readonly List<Component> components = new List<Component>();

        /// <summary>The object belongs to the scene being built or played.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public AudioSource audio => GetComponent<AudioSource>();

        public void SetActive(bool value)
        {
            // This only sets the flag, whereas Unity also runs OnEnable or OnDisable on the
            // object's scripts.
            activeSelf = value;
        }

        public Component AddComponent(Type type)
        {
            constructing = true;
            // No Awake or OnEnable runs here, unlike Unity, which calls them at once; Start comes
            // in the engine's next frame.
            Component c = (Component)Activator.CreateInstance(type);
            constructing = false;
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component[] GetComponents(Type type) => components.Where(type.IsInstanceOfType).ToArray();

        /// <summary>An active object of the scene with that name.</summary>
        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public AudioSource audio => GetComponent<AudioSource>();
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        /// <summary>The object's own components first, then its descendants'.</summary>
        public Component[] GetComponentsInChildren(Type type)
        {
            // Inactive descendants are included, unlike Unity's default, which leaves them out.
            List<Component> found = new List<Component>(gameObject.GetComponents(type));
            foreach (Transform child in transform.children)
                found.AddRange(child.GetComponentsInChildren(type));
            return found.ToArray();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the method after time seconds of scaled time, even if the object is deactivated since.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Pending { script = this, method = methodName, at = Time.time + time });
        }

        /// <summary>Runs the coroutine to its first yield now; the frames step it on.</summary>
        public void StartCoroutine(string methodName)
        {
            Engine.Step(this, (System.Collections.IEnumerator)Engine.Call(this, methodName));
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localEulerAngles;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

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

        public Transform root => parentTransform == null ? this : parentTransform.root;
        public Vector3 forward => Turn(new Vector3(0, 0, 1), 1);
        public Vector3 right => Turn(new Vector3(1, 0, 0), 1);

        public void Translate(float x, float y, float z)
        {
            position = position + Turn(new Vector3(x, y, z), 1);
        }

        public Vector3 InverseTransformPoint(Vector3 point) => Turn(point - position, -1);

        /// <summary>The engine turns by z, then x, then y; sign -1 undoes that in reverse order.</summary>
        Vector3 Turn(Vector3 v, int sign)
        {
            Vector3 a = localEulerAngles * (sign * (float)Math.PI / 180);
            return sign > 0 ? RotateY(RotateX(RotateZ(v, a.z), a.x), a.y) : RotateZ(RotateX(RotateY(v, a.y), a.x), a.z);
        }

        static Vector3 RotateX(Vector3 v, float r) => new Vector3(v.x, v.y * MathF.Cos(r) - v.z * MathF.Sin(r), v.y * MathF.Sin(r) + v.z * MathF.Cos(r));
        static Vector3 RotateY(Vector3 v, float r) => new Vector3(v.x * MathF.Cos(r) + v.z * MathF.Sin(r), v.y, v.z * MathF.Cos(r) - v.x * MathF.Sin(r));
        static Vector3 RotateZ(Vector3 v, float r) => new Vector3(v.x * MathF.Cos(r) - v.y * MathF.Sin(r), v.x * MathF.Sin(r) + v.y * MathF.Cos(r), v.z);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute
    {
    }
}
