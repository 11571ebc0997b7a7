using UnityEngine;

namespace Ld31
{
    /// <summary>
    /// The toolbar and the player's clicks on the map.
    /// </summary>
    public class Ui : Root
    {
        public bool FirstBuildingPlaced;
    }
}
