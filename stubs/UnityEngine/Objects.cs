// Stands in for Unity's objects: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform
// and the plain components that the scripts use (AudioSource, Renderer, Projector, assets).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        public string name;
        public override string ToString() => name;
        /// <summary>
        /// Only a null reference is false here, while Unity's operator also gives false for a
        /// destroyed object.
        /// </summary>
        public static implicit operator bool(Object exists) => exists is not null;

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be cloned here, since this cast throws for a component, while
            // Unity also accepts a component. The clone is always active, whereas Unity keeps the
            // source's active state.
            var source = (GameObject)original;
            var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
            clone.components.Clear();
            foreach (var component in source.components)
            {
                var copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                copy.awoken = copy.started = false;
                clone.components.Add(copy);
            }
            clone.transform = clone.GetComponent<Transform>();
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (var component in clone.components) Host.Wake(component);
            return clone;
        }
    }

    public class GameObject : Object
    {
        // Every object of the loaded scenes, in the order they were made.
        public static readonly List<GameObject> all = new List<GameObject>();
        public string tag = "Untagged";
        public bool activeSelf = true;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        public AudioSource audio => GetComponent<AudioSource>();
        /// <summary>
        /// Only sets the flag, while Unity also sends OnEnable or OnDisable to the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf && !Host.loading) Host.Wake(component);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (var script in components.OfType<MonoBehaviour>().ToList()) received |= Host.Send(script, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) => all.FirstOrDefault(g => g.activeSelf && g.name == name);
        public static GameObject FindWithTag(string tag) => all.FirstOrDefault(g => g.activeSelf && g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.activeSelf && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;
        public new string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;
        public Transform transform => gameObject.transform;
        public AudioSource audio => gameObject.audio;
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Renderer renderer => GetComponent<Renderer>();
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => gameObject.SendMessage(methodName, value, options);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Material : Object { }
    public class GUISkin : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool loop;
        public AudioClip clip;
        public float volume = 1;
        /// <summary>
        /// Prints the clip's name instead of playing audio. The tests read these "sound:" lines.
        /// </summary>
        public void Play() => Console.WriteLine("sound: " + clip);
        public void PlayOneShot(AudioClip oneShot) => Console.WriteLine("sound: " + oneShot);
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Projector : Behaviour
    {
        public int ignoreLayers;
    }
}
