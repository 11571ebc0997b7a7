// Stand-in for the Unity engine: the scene's objects and components, only the members the game calls.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        // A shallow copy of the object and its components, placed and active.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name);
            foreach (var component in original.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                // The copy's Awake and Start wait for the next Frame; Unity calls Awake on an
                // active copy inside Instantiate itself.
                clone.awoken = clone.started = false;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            return copy;
        }

        public static void Destroy(GameObject obj)
        {
            foreach (var component in obj.components)
                if (component.awoken)
                    Engine.Call(component, "OnDestroy");
            // The object leaves at once; Unity defers the destruction until the current frame's
            // Update loop ends.
            Engine.Objects.Remove(obj);
        }
    }

    // An inactive object is a prefab and runs nothing.
    public class GameObject : Object
    {
        public string name;
        public bool activeSelf = true;
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.Objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var component in components)
                if (component is T found)
                    return found;
            return null;
        }

        public void SetActive(bool value)
        {
            // Only sets the flag; Unity also sends OnEnable or OnDisable to the object's scripts.
            activeSelf = value;
        }

        public static GameObject Find(string name)
        {
            foreach (var obj in Engine.Objects)
                if (obj.activeSelf && obj.name == name)
                    return obj;
            return null;
        }
    }

    public class Transform
    {
        public Vector3 position;
        public Transform parent;
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color32(255, 255, 255, 255);
        public Sprite sprite;
    }

    public class Sprite : Object
    {
    }

    public class GUISkin : Object
    {
    }

    public class Texture2D : Object
    {
        public int width, height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    // 32 screen pixels a world unit, the world's origin at the screen's bottom left.
    public class Camera
    {
        public static Camera main = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3(position.x / 32, position.y / 32, position.z);
        }
    }
}
