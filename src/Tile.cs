namespace Ld31
{
    /// <summary>
    /// A tile of the map; a mine there lowers its MineralValue with each consume.
    /// </summary>
    public class Tile
    {
        public int MineralValue;
    }
}
