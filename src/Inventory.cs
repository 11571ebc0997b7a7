using System.Collections.Generic;

namespace Ld31
{
    /// <summary>
    /// Amounts of resources by name.
    /// </summary>
    public class Inventory
    {
        public Dictionary<string, int> Items = new Dictionary<string, int>();
    }
}
