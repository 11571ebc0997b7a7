/*
 * In Start, creates a Width by Height grid of tiles with random mineral values, then scatters
 * treasure sites. Every placed structure goes into AllStructures, which coordinate lookups scan in
 * turn. Placing copies a prefab to a tile's whole coordinates; removing drops the structure from
 * the list and destroys its object.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Ld31
{
    /// <summary>
    /// The map's tiles and the structures placed on them, one a tile at whole coordinates.
    /// </summary>
    public class Map : Root
    {
        public int Width = 20;
        public int Height = 15;
        public Tile[,] _Data;
        public List<Structure> AllStructures = new List<Structure>();
        public GameObject[] Treasures;

        private void Start()
        {
            _Data = new Tile[Width, Height];
            for (int x = 0; x < Width; x++)
                for (int y = 0; y < Height; y++)
                    _Data[x, y] = new Tile { MineralValue = RandFuncs.RndRange(5, 20) };

            // Three treasure sites on random free tiles.
            while (AllStructures.Count < 3)
            {
                // RndRange includes both ends, so Width - 1 gives 0 to 19 on the default map; an
                // occupied tile is simply drawn again.
                int x = RandFuncs.RndRange(0, Width - 1);
                int y = RandFuncs.RndRange(0, Height - 1);
                if (GetStructure(x, y) == null)
                    PlaceStructure(Treasures[RandFuncs.RndRange(0, Treasures.Length - 1)], x, y);
            }
        }

        public Structure GetStructure(int x, int y)
        {
            foreach (var structure in AllStructures)
                if (structure.x == x && structure.y == y)
                    return structure;
            return null;
        }

        public Structure PlaceStructure(GameObject prefab, int x, int y)
        {
            var structure = Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity).GetComponent<Structure>();
            AllStructures.Add(structure);
            return structure;
        }

        public void RemoveStructure(int x, int y)
        {
            // The tile must hold a structure; on an empty one this is null and reading its
            // gameObject throws.
            var structure = GetStructure(x, y);
            AllStructures.Remove(structure);
            Destroy(structure.gameObject);
        }
    }
}
