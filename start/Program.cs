using System;
using UnityEngine;

namespace Ld31
{
    /// <summary>
    /// Does the engine's part: builds the scene, runs frames on typed commands and prints the screen.
    /// </summary>
    public static class Program
    {
        const string Commands = "commands: click X Y (screen pixels from the top left) | key space | key return | wait S (seconds) | quit";

        public static void Main()
        {
            Scene.Build();
            Run(1);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                float x, y;
                if (words.Length == 0)
                    continue;
                if (words[0] == "quit")
                    break;
                if (words.Length == 3 && words[0] == "click" && float.TryParse(words[1], out x) && float.TryParse(words[2], out y))
                {
                    Input.QueueClick(x, y);
                    Run(2);
                }
                else if (words.Length == 2 && words[0] == "key" && (words[1] == "space" || words[1] == "return"))
                {
                    Input.QueueKey(words[1] == "space" ? KeyCode.Space : KeyCode.Return);
                    Run(2);
                }
                else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], out x))
                    Run(Math.Max(1, (int)(x * 60)));
                else
                    Console.WriteLine(Commands);
            }
        }

        /// <summary>
        /// Runs frames (the input is used by the first), then prints the last frame's labels and
        /// buttons and each active sprite with its tile and colour.
        /// </summary>
        static void Run(int frames)
        {
            for (int i = 0; i < frames; i++)
                Engine.Frame();
            Console.WriteLine("== frame " + Time.frameCount);
            foreach (var drawn in GUI.Drawn)
                Console.WriteLine(drawn);
            foreach (var obj in Engine.Objects)
            {
                var sprite = obj.GetComponent<SpriteRenderer>();
                if (obj.activeSelf && sprite != null)
                    Console.WriteLine("sprite " + obj.name + " at tile " + (int)obj.transform.position.x + ", " + (int)obj.transform.position.y + " " + sprite.color);
            }
        }
    }
}
