// Stand-in for the Unity engine: objects, components and the running scene's registry, only as far
// as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// A copy of the object with copies of its components, at the given place.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.components.Clear();
            foreach (Component component in original.components)
            {
                // This is a shallow copy: fields pointing at the original's own components still
                // point there, unlike Unity, which redirects them to the copy.
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// Keeps the object, or the component's object, through scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject kept = target as GameObject ?? ((Component)target).gameObject;
            kept.kept = true;
        }

        /// <summary>
        /// Every component of type T on the objects of the running scene and those kept from others.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.scene.SelectMany(o => o.components).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public string tag { get; set; }

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            scene.Add(this);
        }

        public Transform transform { get { return GetComponent<Transform>(); } }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            T component;
            Screen.constructing = true;
            try
            {
                // No Awake or OnEnable is called here, unlike Unity, which calls them as the
                // component is added.
                component = (T)Activator.CreateInstance(typeof(T), true);
            }
            finally
            {
                Screen.constructing = false;
            }
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject FindWithTag(string tag)
        {
            // Any string works as a tag here, unlike Unity, which throws for a tag not defined in
            // the project.
            return scene.FirstOrDefault(o => o.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the coroutine through at once: the stand-in keeps no clock, so waits pass at once.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext()) { }
        }
    }

    public sealed class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;

        /// <summary>
        /// Moves in the object's own space.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = new Vector3(1, 1, 1);
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// These bodies are empty, so no animation state changes, unlike with Unity's Animator.
        /// </summary>
        public void SetBool(string name, bool value) { }
        public void Play(string stateName) { }
        public void Stop() { }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }

    public class Texture : Object { }

    public class GUIStyle { }

    public class GUISkin : Object
    {
        public GUIStyle GetStyle(string styleName)
        {
            // Any name gives a new empty style here; Unity looks the name up among the skin's
            // styles.
            return new GUIStyle();
        }
    }
}
