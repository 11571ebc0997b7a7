using Ld31;
using UnityEngine;

// The engine stand-in is static and each test builds a fresh scene.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the scene as the start does: frames, placing a prefab on a free tile, reading the screen.
/// </summary>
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

    public static Structure Place(Game game, string prefab)
    {
        var found = Engine.Objects.Find(obj => !obj.activeSelf && obj.name == prefab);
        for (int x = 0; ; x++)
            for (int y = 0; y < game.Map.Height; y++)
                if (game.Map.GetStructure(x, y) == null)
                    return game.Map.PlaceStructure(found, x, y);
    }

    /// <summary>
    /// True when the last frame drew a label or button whose text ends with this.
    /// </summary>
    public static bool Shows(string text)
    {
        return GUI.Drawn.Exists(drawn => drawn.EndsWith(") " + text));
    }
}
