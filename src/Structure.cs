/*
 * A placed building or power-up on the map that trades resources with the shared economy
 * inventory. Start pays the build cost. Ordinary structures then get a status indicator child and
 * repeating Produce, Consume, Inhabitants and ActiveFX calls scheduled through Game.Clock, while
 * power-ups are simply marked active and wait for Collect. Consume sets IsActive each interval,
 * Produce and the sprite tint follow it, and mines draw down their map tile until exhausted.
 * OnDestroy cancels the scheduled calls and raises OnRemove.
 */
using UnityEngine;

namespace Ld31
{
    public class Structure : Root
    {
        public StructureType Type;
        public int Range = 2;
        public string Name;
        public float Interval = 1.0f;
        public GameObject StatusIndicator;

        public Inventory BuildResources;
        public Inventory ConsumedResources;
        public Inventory ProducedResources;

        public SoilType SoilType;
        public bool IsActive;
        public bool IsExhausted;

        private SpriteRenderer spriteRenderer;
                
        public static event System.EventHandler OnRemove;
        public static event System.EventHandler OnCollect;

        private void Start()
        {
            // The build cost leaves the shared inventory once, when the structure starts.
            foreach (var pair in BuildResources.Items)
            {
                Game.Economy.Inventory[pair.Key] -= pair.Value;
            }

            if (Type != StructureType.PowerUp)
            {
                StatusIndicator = Instantiate(Game.Config.StatusIndicator, gameObject.transform.position, Quaternion.identity);
                StatusIndicator.transform.parent = this.transform;       
                Game.Clock.XInvokeRepeating(this, "Produce", Interval, Interval);
                Game.Clock.XInvokeRepeating(this, "Consume", Interval, Interval);
                Game.Clock.XInvokeRepeating(this, "Inhabitants", Interval, Interval);
                // The effect first fires after 1.0 and then every 10.0 on Game.Clock, independent
                // of Interval.
                Game.Clock.XInvokeRepeating(this, "ActiveFX", 1.0f, 10.0f);

            }
            else
                IsActive = true;

            spriteRenderer = GetComponent<SpriteRenderer>();



        }

        private void ActiveFX()
        {
            if(IsActive)
                Instantiate(Game.Config.ActiveFX, gameObject.transform.position+new Vector3(0,0,-2), Quaternion.identity);
        }

        private void Update()
        {
            // Active structures draw at full colour; inactive ones are tinted light grey.
            if (IsActive)
            {
                spriteRenderer.color = new Color32(255, 255, 255, 255);
            }
            else
            {
                spriteRenderer.color = new Color32(211, 211, 211, 255);
            }
        }

        private void Inhabitants()
        {
            if (Type == StructureType.House)
            {
                
            }
        }

        private void Produce()
        {
            // Adds the full produced amounts each interval, but only while the last Consume left
            // the structure active.
            if (IsActive && !IsExhausted)
                foreach (var pair in ProducedResources.Items)
                {
                    Game.Economy.Inventory[pair.Key] += pair.Value;
                }
        }

        private void Consume()
        {
            // All-or-nothing: the first loop only checks stock, so if any input is short nothing
            // is taken and the structure goes inactive. Example: needing 2 Wood and 1 Grain while
            // holding 5 Wood and 0 Grain deducts nothing.
            if (!IsExhausted)
            {
                IsActive = true;
                foreach (var pair in ConsumedResources.Items)
                {
                    if (Game.Economy.Inventory[pair.Key] < pair.Value)
                    {
                        IsActive = false;
                        return;
                    }
                }

                foreach (var pair in ConsumedResources.Items)
                {
                    Game.Economy.Inventory[pair.Key] -= pair.Value;
                }


                switch(Type)
                {
                    case StructureType.Mine:
                        // Each successful consume cycle of a mine removes one mineral from its
                        // tile; at zero the mine stays exhausted, since Consume and Produce both
                        // skip exhausted structures.
                        Game.Map._Data[x,y].MineralValue--;
                        if (Game.Map._Data[x,y].MineralValue<=0)
                        {
                            IsExhausted = true;
                            IsActive = false;
                            spriteRenderer.sprite = Game.Config.ExhaustedStructure;
                        }
                        break;
                }

            }
        }


        /// <summary>
        /// Tile coordinates from the world position, truncated toward zero by the int cast, e.g.
        /// 3.7 becomes 3.
        /// </summary>
        public int x { get { return (int)transform.position.x; } }
        public int y { get { return (int)transform.position.y; } }

        private void OnDestroy()
        {
            Debug.Log("Structure Destroyed");
            // Stops the repeating calls so none runs on a destroyed object.
            Game.Clock.XCancelInvoke(this);
            if(OnRemove!=null)
                OnRemove(this,System.EventArgs.Empty);
        }

        public void Collect()
        {
            Instantiate(Game.Config.PowerUpFX, gameObject.transform.position + new Vector3(0, 0, -5), Quaternion.identity);
            if (OnCollect != null)
                OnCollect(this, System.EventArgs.Empty);

            string s = "Report:\nWe have explored the " + Name + " and found the following things we considered useful:\n";

            foreach (var pair in ProducedResources.Items)
            {
                // Each produced resource yields a random amount drawn by RandFuncs.RndRange
                // between 0 and its listed value, so an amount may be zero.
                int amount = RandFuncs.RndRange(0, pair.Value);
                Game.Economy.Inventory[pair.Key] += amount;
                s += amount + "x " + pair.Key + "\n";
            }


            // Removal drops this power-up from the count MissionControl compares with
            // TreasureCountAtStart; the report then opens as a TitleScreen message.
            Game.Map.RemoveStructure(x, y);
            Game.TitleScreen.ShowMessage(s);


        }
        


    }
}
