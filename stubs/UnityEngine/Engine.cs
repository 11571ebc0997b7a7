// Stand-in for the Unity engine: the frame loop, time, screen, input and the console.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    // Keeps the live objects and runs frames of 1/60 s.
    public static class Engine
    {
        public static List<GameObject> Objects = new List<GameObject>();

        public static void Reset()
        {
            Objects.Clear();
            Time.frameCount = 0;
            Input.Clear();
        }

        public static void Frame()
        {
            Time.frameCount++;
            foreach (var component in Live())
                if (!component.awoken)
                {
                    component.awoken = true;
                    Call(component, "Awake");
                }
            foreach (var component in Live())
                if (component.awoken && !component.started)
                {
                    component.started = true;
                    Call(component, "Start");
                }
            foreach (var component in Live())
                if (component.started)
                    Call(component, "Update");
            // OnGUI runs once a frame here, after every Update; Unity calls it several times a
            // frame, once per GUI event.
            GUI.Drawn.Clear();
            foreach (var component in Live())
                if (component.started)
                    Call(component, "OnGUI");
            Input.Clear();
        }

        static List<Component> Live()
        {
            var live = new List<Component>();
            foreach (var obj in Objects)
                if (obj.activeSelf)
                    live.AddRange(obj.components);
            return live;
        }

        // By name, private ones too, unless the object has left the scene.
        internal static void Call(Component component, string method)
        {
            var found = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (found != null && Objects.Contains(component.gameObject))
                found.Invoke(component, null);
        }
    }

    public static class Time
    {
        public static int frameCount;
        /// <summary>
        /// Every frame is a fixed 1/60 s here, where Unity measures each frame's real duration.
        /// </summary>
        public static float deltaTime = 1.0f / 60;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1024 by 768 screen, unlike Unity, which reports the actual window size.
        /// </summary>
        public static int width = 1024;
        public static int height = 768;
    }

    public enum KeyCode { Space, Return }

    // A key or a left click, queued by the start for the next frame.
    public static class Input
    {
        public static Vector3 mousePosition;
        static KeyCode? key;
        static bool click;

        public static bool GetKeyUp(KeyCode code)
        {
            return key == code;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return click && button == 0;
        }

        public static void QueueKey(KeyCode code)
        {
            key = code;
        }

        // x, y from the top left; mousePosition counts from the bottom left.
        public static void QueueClick(float x, float y)
        {
            click = true;
            mousePosition = new Vector3(x, Screen.height - y, 0);
        }

        internal static void Clear()
        {
            key = null;
            click = false;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            System.Console.Error.WriteLine(message);
        }
    }
}
