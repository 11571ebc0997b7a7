using UnityEngine;

namespace Ld31
{
    /// <summary>
    /// The toolbar right of the map, the resources panel, and the player's clicks on the map.
    /// </summary>
    public class Ui : Root
    {
        public bool FirstBuildingPlaced;
        public Tool[] Tools;

        private void OnGUI()
        {
            GUI.skin = Game.Config.Skin;
            float y = 8;
            foreach (var tool in Tools)
            {
                // Until the first building stands, only the tools marked IsFirst are offered.
                if (!tool.IsFirst && !FirstBuildingPlaced)
                    continue;
                if (GUI.Button(new Rect(700, y, 150, 32), tool.Name))
                {
                    foreach (var other in Tools)
                        other.IsSelected = false;
                    tool.IsSelected = true;
                }
                if (tool.IsSelected)
                    GUI.Label(new Rect(860, y, 160, 96), tool.Tooltip + "\n" + tool.Note);
                y += 36;
            }
            if (GUI.Button(new Rect(700, y, 150, 32), "Help"))
                Game.TitleScreen.ShowMessage(Game.TitleScreen.HelpText);

            string resources = string.Empty;
            foreach (var pair in Game.Economy.Inventory)
                resources += pair.Key + ": " + pair.Value + " (" + Game.Economy.GetDemand(pair.Key) + ")\n";
            GUI.Label(new Rect(700, y + 40, 320, 300), resources + "Population: " + Game.Economy.Population + " (max " + Game.Economy.PopulationMax + ")");
        }

        /// <summary>
        /// A left click on the map explores a treasure site, or places the selected tool's prefab on
        /// a free tile.
        /// </summary>
        private void Update()
        {
            if (!Input.GetMouseButtonUp(0))
                return;
            Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (point.x < 0 || point.y < 0 || point.x >= Game.Map.Width || point.y >= Game.Map.Height)
                return;

            int x = (int)point.x, y = (int)point.y;
            Structure structure = Game.Map.GetStructure(x, y);
            if (structure != null)
            {
                if (structure.Type == StructureType.PowerUp)
                    structure.Collect();
                return;
            }
            foreach (var tool in Tools)
                if (tool.IsSelected)
                {
                    Game.Map.PlaceStructure(tool.Prefab, x, y);
                    FirstBuildingPlaced = true;
                }
        }
    }
}
