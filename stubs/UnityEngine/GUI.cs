// Stand-in for the Unity engine: immediate-mode GUI, kept as lines that the start prints.
using System.Collections.Generic;

namespace UnityEngine
{
    // Keeps the labels and buttons drawn in the last frame; rects count from the top left.
    public static class GUI
    {
        public static GUISkin skin;
        public static List<string> Drawn = new List<string>();

        public static void Label(Rect position, string text)
        {
            Drawn.Add("label " + position + " " + text);
        }

        public static void Label(Rect position, Texture2D image)
        {
            Drawn.Add("label " + position + " [image " + image.width + "x" + image.height + "]");
        }

        // True in a frame whose left click lies inside it.
        public static bool Button(Rect position, string text)
        {
            Drawn.Add("button " + position + " " + text);
            float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
            return Input.GetMouseButtonUp(0) && x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + width + ", " + height + ")";
        }
    }
}
