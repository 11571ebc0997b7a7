using UnityEngine;

namespace Ld31
{
    /// <summary>
    /// What the Unity scene held, built in code: the Game object with its parts, the structure and
    /// treasure prefabs (inactive objects) and a Tool for each structure.
    /// </summary>
    public static class Scene
    {
        public static Game Build()
        {
            // The engine keeps its objects in static lists, so without this reset a second build
            // would leave the first scene's objects running.
            Engine.Reset();
            var obj = new GameObject("Game");
            var game = obj.AddComponent<Game>();
            obj.AddComponent<Clock>();
            obj.AddComponent<Economy>();
            var map = obj.AddComponent<Map>();
            var ui = obj.AddComponent<Ui>();
            var config = obj.AddComponent<Config>();
            obj.AddComponent<TitleScreen>().TitleGraphic = new Texture2D(256, 64);
            obj.AddComponent<MissionControl>();

            config.Skin = new GUISkin();
            config.ExhaustedStructure = new Sprite();
            config.StatusIndicator = Prefab("StatusIndicator");
            config.ActiveFX = Prefab("ActiveFX");
            config.PowerUpFX = Prefab("PowerUpFX");

            // Treasure sites cost and use nothing; their produced list is the payout, which
            // GetDemand ignores because they are PowerUp.
            map.Treasures = new[]
            {
                Structure("Ruin", StructureType.PowerUp, Items(), Items(), Items("Stone", 20, "Iron", 10, "Tools", 5)),
                Structure("Cache", StructureType.PowerUp, Items(), Items(), Items("Grain", 30, "Wood", 30, "Toys", 5))
            };
            ui.Tools = new[]
            {
                Tool(Structure("Camp", StructureType.Production, Items("Wood", 10), Items(), Items("Wood", 1, "Grain", 1)), "Costs Wood 10; uses nothing; makes Wood 1, Grain 1"),
                Tool(Structure("Hut", StructureType.House, Items("Wood", 5), Items("Grain", 1), Items("Manual", 1)), "Costs Wood 5; uses Grain 1; makes Manual 1"),
                Tool(Structure("Farm", StructureType.Production, Items("Wood", 5), Items("Manual", 1), Items("Grain", 3)), "Costs Wood 5; uses Manual 1; makes Grain 3"),
                Tool(Structure("Woodcutter", StructureType.Production, Items("Wood", 5), Items("Manual", 1), Items("Wood", 3)), "Costs Wood 5; uses Manual 1; makes Wood 3"),
                Tool(Structure("Mine", StructureType.Mine, Items("Wood", 10), Items("Manual", 1), Items("Stone", 2, "Iron", 1)), "Costs Wood 10; uses Manual 1; makes Stone 2, Iron 1")
            };
            // Only Camp is marked first, so Ui offers just that button until a building is placed.
            ui.Tools[0].IsFirst = true;
            return game;
        }

        static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            prefab.SetActive(false);
            return prefab;
        }

        static GameObject Structure(string name, StructureType type, Inventory build, Inventory consumed, Inventory produced)
        {
            var prefab = Prefab(name);
            prefab.AddComponent<SpriteRenderer>();
            var structure = prefab.AddComponent<Structure>();
            structure.Name = name;
            structure.Type = type;
            structure.BuildResources = build;
            structure.ConsumedResources = consumed;
            structure.ProducedResources = produced;
            return prefab;
        }

        static Tool Tool(GameObject prefab, string tooltip)
        {
            // Each Tool gets its own active object named like "Camp tool", and Tool.Structure
            // points at the prefab's component, not at any placed copy.
            var tool = new GameObject(prefab.name + " tool").AddComponent<Tool>();
            tool.Name = prefab.name;
            tool.Tooltip = tooltip;
            tool.Prefab = prefab;
            tool.Structure = prefab.GetComponent<Structure>();
            return tool;
        }

        /// <summary>
        /// Arguments alternate name and amount, so Items("Wood", 10) gives Wood 10; a repeated name
        /// keeps its last amount.
        /// </summary>
        static Inventory Items(params object[] pairs)
        {
            var inventory = new Inventory();
            for (int i = 0; i < pairs.Length; i += 2)
                inventory.Items[(string)pairs[i]] = (int)pairs[i + 1];
            return inventory;
        }
    }
}
