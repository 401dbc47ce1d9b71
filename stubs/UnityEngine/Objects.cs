// A plain stand-in for the Unity engine, written from what the game's scripts call: the scene's
// objects and components, and the frame loop that a host steps. No physics and no rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // Takes effect at the end of the frame, as in Unity.
        public static void Destroy(Object obj)
        {
            if (obj != null) Scene.destroying.Add(obj);
        }

        /// <summary>
        /// Unlike Unity, only a GameObject can be copied here, since any other Object fails the
        /// cast, and the copy keeps the original's name without Unity's "(Clone)" ending.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = ((GameObject)original).Copy(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            if (inScene) Scene.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        // Every object may be drawn, so a renderer is there when asked for; the art is missing.
        public Renderer renderer => (Renderer)GetComponent(typeof(Renderer)) ?? (Renderer)AddComponent("Renderer");
        public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
        public Animation animation => (Animation)GetComponent(typeof(Animation));

        public void SetActive(bool value) => activeSelf = value;

        // A path "A/B/C" from a root object, or a bare name anywhere; active objects only.
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            foreach (GameObject o in Scene.objects)
            {
                if (!o.activeInHierarchy || o.name != path[0] || (path.Length > 1 && o.transform.parent != null)) continue;
                Transform t = o.transform;
                for (int i = 1; t != null && i < path.Length; i++)
                    t = t.children.FirstOrDefault(c => c.gameObject.name == path[i] && c.gameObject.activeSelf);
                if (t != null) return t.gameObject;
            }
            return null;
        }

        // The class of that name, from any loaded assembly: the game's scripts or the engine's own.
        public Component AddComponent(string className)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(className) ?? a.GetType("UnityEngine." + className)).First(t => t != null);
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>
        /// Unity's SendMessage reports an error when no receiver has the method; this stub skips
        /// such components silently and passes the message to every component, not only scripts.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray()) Scene.Call(c, methodName, value);
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { activeSelf = activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.eulerAngles = transform.eulerAngles;
            foreach (Component c in components)
            {
                Component k = c.Copy();
                k.gameObject = copy;
                copy.components.Add(k);
            }
            foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => gameObject.renderer;
        public AudioSource audio => gameObject.audio;
        public Animation animation => gameObject.animation;

        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    /// <summary>
    /// The body is empty here. Unity's Behaviour has an enabled flag that stops Update and OnGUI,
    /// but this stub has none, so every script on an active object is stepped.
    /// </summary>
    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.started = false;
            return copy;
        }
    }

    public enum Space { World, Self }

    // Rotation is kept but not applied: world position is the parent's plus the local one.
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        public Vector3 localPosition;
        /// <summary>
        /// eulerAngles and rotation are separate fields in this stub, so setting one leaves the
        /// other unchanged, unlike Unity, where both read and write the same rotation.
        /// </summary>
        public Vector3 eulerAngles;
        public Quaternion rotation;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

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

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// The Space argument is ignored, and the step is always added to localPosition, whereas
        /// Unity's Space.Self turns the step by the object's rotation.
        /// </summary>
        public void Translate(Vector3 translation, Space relativeTo) => localPosition = localPosition + translation;

        public void Translate(float x, float y, float z, Space relativeTo) => Translate(new Vector3(x, y, z), relativeTo);
    }

    /// <summary>
    /// The host's side, which Unity itself would be: a fresh scene, and one frame stepped at a time.
    /// Each frame: Start for new scripts, Update, the clips and sounds advanced, OnGUI, then the destroys.
    /// </summary>
    public static class Scene
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroying = new List<Object>();

        public static void Reset()
        {
            objects.Clear();
            destroying.Clear();
            Time.timeSinceLevelLoad = 0;
        }

        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.realtimeSinceStartup += deltaTime;
            Time.timeSinceLevelLoad += deltaTime;
            foreach (MonoBehaviour s in Live<MonoBehaviour>().Where(s => !s.started))
            {
                s.started = true;
                Call(s, "Start");
            }
            foreach (MonoBehaviour s in Live<MonoBehaviour>().Where(s => s.started)) Call(s, "Update");
            foreach (Animation a in Live<Animation>()) a.Step(deltaTime);
            foreach (AudioSource a in Live<AudioSource>()) a.Step(deltaTime);
            GUI.draws.Clear();
            foreach (MonoBehaviour s in Live<MonoBehaviour>().Where(s => s.started)) Call(s, "OnGUI");
            foreach (Object o in destroying.ToArray()) Remove(o);
            destroying.Clear();
        }

        private static T[] Live<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();

        internal static void Call(Component c, string method, params object[] args)
        {
            MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        private static void Remove(Object o)
        {
            o.destroyed = true;
            if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject g = (GameObject)o;
            objects.Remove(g);
            g.transform.parent?.children.Remove(g.transform);
            foreach (Component k in g.components) k.destroyed = true;
            foreach (Transform child in g.transform.children.ToArray()) Remove(child.gameObject);
        }
    }
}
