// A plain stand-in of the Unity engine, not the engine itself: game objects, components and one
// frame of the loop, with only the members that the game's scripts and its host call. It has no
// rendering, audio or physics engine: components hold their values and the host reads them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // The object goes at the end of the frame, as in Unity.
        public static void Destroy(Object obj)
        {
            Engine.destroyed.Add(obj);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name);
        }

        // Calls the method, public or private, with or without its one parameter, on each
        // MonoBehaviour of the object.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                behaviour.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal void Call(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Transforms in the stand-in don't rotate, so a direction stays as it is.
        public Vector3 TransformDirection(Vector3 direction)
        {
            return direction;
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Rigidbody2D : Component
    {
        public float rotation;
        public float angularVelocity;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AudioSource : Component
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public void Play(ulong delay) { isPlaying = true; }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float value) ? value : 0; }
    }

    public class Collider2D : Component { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    // The stand-in's loop, for the host to call; Unity has no such class.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();

        // One frame: Start on each MonoBehaviour not yet started; for each physics step (one unless
        // the host says otherwise) FixedUpdate on all, turning each Rigidbody2D and handing the
        // host's contacts on; Update on all; then destroyed objects go and a pending scene loads.
        public static void Frame(Action contacts, int physicsSteps = 1)
        {
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start", null);
            }
            for (int step = 0; step < physicsSteps; step++)
            {
                behaviours.ForEach(b => b.Call("FixedUpdate", null));
                foreach (Rigidbody2D body in objects.SelectMany(o => o.components.OfType<Rigidbody2D>()))
                    body.rotation += body.angularVelocity * Time.deltaTime;
                contacts?.Invoke();
            }
            behaviours.ForEach(b => b.Call("Update", null));
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            SceneManager.LoadPendingScene();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // Scenes are not written: the host registers a builder under each scene's name.
        public static IDictionary<string, Action> builders = new Dictionary<string, Action>();
        static Scene active;
        static string pending;

        public static Scene GetActiveScene()
        {
            return active;
        }

        // The switch happens at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
        }

        // For the loop at the end of a frame, and for the host's first scene.
        public static void LoadPendingScene()
        {
            if (pending == null)
                return;
            Engine.objects.Clear();
            active.name = pending;
            pending = null;
            builders[active.name]();
        }
    }
}
