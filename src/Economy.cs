using System.Collections.Generic;

namespace Ld31
{
    /// <summary>
    /// The settlement's shared stock of resources, their rates of change and the population.
    /// </summary>
    public class Economy : Root
    {
        public Dictionary<string, int> Inventory = new Dictionary<string, int>
        {
            { "Grain", 20 }, { "Meat", 0 }, { "Fish", 0 },
            { "Wood", 100 }, { "Stone", 0 }, { "Iron", 0 },
            { "Manual", 5 }, { "Skilled", 0 }, { "Advanced", 0 },
            { "Tools", 0 }, { "Toys", 0 }, { "Jewels", 0 }
        };

        public int PopulationMax;

        /// <summary>
        /// The labour on hand.
        /// </summary>
        public int Population
        {
            get { return Inventory["Manual"] + Inventory["Skilled"] + Inventory["Advanced"]; }
        }

        /// <summary>
        /// The resource's rate of change: produced less consumed by every working structure; treasure
        /// sites only pay out once, so they do not count.
        /// </summary>
        public int GetDemand(string resource)
        {
            int demand = 0;
            int amount;
            foreach (var structure in Game.Map.AllStructures)
            {
                if (structure.Type == StructureType.PowerUp || !structure.IsActive || structure.IsExhausted)
                    continue;
                if (structure.ProducedResources.Items.TryGetValue(resource, out amount))
                    demand += amount;
                if (structure.ConsumedResources.Items.TryGetValue(resource, out amount))
                    demand -= amount;
            }
            return demand;
        }

        private void Update()
        {
            if (Population > PopulationMax)
                PopulationMax = Population;
        }
    }
}
