using Ld31;
using UnityEngine;

// The engine stand-in is static and each test builds a fresh scene.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Runs the scene as the start does: frames, clicks, a prefab placed on a free tile, the screen read.
static class Play
{
    public static Game Start()
    {
        var game = Scene.Build();
        Frames(1);
        return game;
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame();
    }

    public static void Seconds(float seconds)
    {
        Frames((int)(seconds * 60));
    }

    // Like the start: a left click at x, y from the top left, its frame and one more.
    public static void Click(float x, float y)
    {
        Input.QueueClick(x, y);
        Frames(2);
    }

    public static Structure Place(Game game, string prefab)
    {
        var found = Engine.Objects.Find(obj => !obj.activeSelf && obj.name == prefab);
        for (int x = 0; ; x++)
            for (int y = 0; y < game.Map.Height; y++)
                if (game.Map.GetStructure(x, y) == null)
                    return game.Map.PlaceStructure(found, x, y);
    }

    // The last frame drew a label or button whose text ends with this.
    public static bool Shows(string text)
    {
        return GUI.Drawn.Exists(drawn => drawn.EndsWith(") " + text));
    }

    // The mission log shows an entry that starts with this.
    public static bool Log(string start)
    {
        return GUI.Drawn.Exists(drawn => drawn.StartsWith("label (262, 634, 500, 200) LOG ENTRY:\n" + start));
    }
}
