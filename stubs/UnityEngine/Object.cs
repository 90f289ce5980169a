// Stands in for the Unity engine: objects, components and the one scene that they live in.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Clones a GameObject into the scene with a copy of each component, then calls the clones'
        /// Awake.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject clone = new GameObject(source.name);
            clone.tag = source.tag;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (Component component in source.components)
            {
                clone.components.Add(component.CopyTo(clone));
            }
            clone.SendMessage("Awake");
            return clone;
        }

        public static void DestroyImmediate(Object obj)
        {
            GameObject.scene.Remove((GameObject)obj);
        }

        /// <summary>
        /// Keeps the object in the scene when SceneManager.LoadScene unloads the others.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        // The scene: every new GameObject is in it, but for prefabs (Engine.Prefab).
        internal static List<GameObject> scene = new List<GameObject>();

        internal List<Component> components = new List<Component>();

        internal bool kept = false;

        public string name;

        public string tag = "Untagged";

        public Transform transform = new Transform();

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        public static GameObject Find(string name)
        {
            return scene.Find(o => o.activeSelf && o.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return scene.FindAll(o => o.activeSelf && o.tag == tag).ToArray();
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        /// <summary>
        /// Calls the new component's Awake, unless the object is a prefab.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (scene.Contains(this))
            {
                Call(component, "Awake");
            }
            return component;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Calls the method of that name, private ones too, on every component that has it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
            {
                Call(component, methodName);
            }
        }

        internal static void Call(Component component, string methodName)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(component, null);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        internal virtual Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started = false;
    }

    public class Transform
    {
        public Vector3 position;

        public Quaternion rotation;

        /// <summary>
        /// Adds the angles to the Euler angles, which is all that the stand-in keeps of a rotation.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            Vector3 e = rotation.eulerAngles;
            rotation.eulerAngles = new Vector3(e.x + xAngle, e.y + yAngle, e.z + zAngle);
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material();

        // Each clone gets a Material of its own, as Unity's renderer.material does.
        internal override Component CopyTo(GameObject owner)
        {
            Renderer copy = (Renderer)base.CopyTo(owner);
            copy.material = new Material { mainTexture = material.mainTexture, color = material.color };
            return copy;
        }
    }

    public class Material
    {
        public Texture mainTexture;

        public Color color = new Color(1, 1, 1);
    }

    public class Texture : Object
    {
    }
}
