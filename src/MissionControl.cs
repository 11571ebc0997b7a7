/*
 * Runs a linear chain of story missions, each pairing a condition on the Game with a briefing that
 * is typed out over time. Update reveals the current briefing character by character, counting
 * from MissionStart. It advances to the next mission on the first frame that mission's condition
 * holds, and resets MissionStart so timed conditions measure from the new mission's start. OnGUI
 * draws the revealed text and raises OnText while it is still typing. Once the last mission's
 * condition passes, nothing more is shown.
 */
using UnityEngine;
using System.Linq;

namespace Ld31
{
    public class MissionControl:Root
    {
        /// <summary>
        /// Raised from OnGUI at tick intervals while a briefing is still being revealed; having no
        /// handler is allowed.
        /// </summary>
        public static event System.EventHandler OnText;

        /// <summary>
        /// Resets the mission clock, which restarts the typing of the current briefing and any
        /// condition timed from MissionStart.
        /// </summary>
        public void ShowMessage(string txt)
        {
            MissionStart = Game.Clock.Now;
        }

        private string _shownString;
        private int _currentMission = 0;


        /// <summary>
        /// Divisor of the reveal rate: characters shown equal elapsed seconds times 50 divided by
        /// this, so the default 2.0 reveals 25 per second.
        /// </summary>
        public float _Speed = 2.0f;
        /// <summary>
        /// Mission conditions, consumed in order by _missions. This one passes once the title
        /// screen has moved past its first intro page.
        /// </summary>
        private static System.Predicate<Game> p1 = delegate(Game g) { return g.TitleScreen.currentPage > 0; };
        private static System.Predicate<Game> p2 = delegate(Game g) { return g.Ui.FirstBuildingPlaced; };
        /// <summary>
        /// Counts are strict, so more than 2 means at least three huts; the farm, camp and
        /// woodcutter checks below work the same way.
        /// </summary>
        private static System.Predicate<Game> p3 = delegate(Game g) { return g.Map.AllStructures.Count(x=>x.Name=="Hut") > 2; };
        /// <summary>
        /// Timed conditions like this pass a fixed number of seconds after MissionStart, which
        /// Update resets on every advance.
        /// </summary>
        private static System.Predicate<Game> p4 = delegate(Game g) { return g.MissionControl.MissionStart+6.0f<g.Clock.Now; };
        private static System.Predicate<Game> p5 = delegate(Game g) { return g.Map.AllStructures.Count(x => x.Name == "Farm") > 2; };
        private static System.Predicate<Game> p6 = delegate(Game g) { return g.Map.AllStructures.Count(x => x.Name == "Camp") > 1; };
        private static System.Predicate<Game> p7 = delegate(Game g) { return g.Map.AllStructures.Count(x => x.Name == "Woodcutter") > 2; };
        /// <summary>
        /// Passes only when no resource in the inventory has negative demand; an empty inventory
        /// passes at once.
        /// </summary>
        private static System.Predicate<Game> p8 = delegate(Game g) 
        {
            foreach (var pair in g.Economy.Inventory)
                if (g.Economy.GetDemand(pair.Key) < 0)
                    return false;
            return true;

        };
        private static System.Predicate<Game> p9 = delegate(Game g) { return g.MissionControl.MissionStart + 6.0f < g.Clock.Now; };
        /// <summary>
        /// Passes once fewer power-up structures remain than were counted at the start, that is
        /// after at least one has been collected and removed from the map.
        /// </summary>
        private static System.Predicate<Game> p10 = delegate(Game g) { return g.MissionControl.TreasureCountAtStart > g.Map.AllStructures.Count(x => x.Type==StructureType.PowerUp); };
        private static System.Predicate<Game> p11 = delegate(Game g) { return g.MissionControl.MissionStart + 10.0f < g.Clock.Now; };
        /// <summary>
        /// PopulationMax above 19 means at least 20; the later checks ask for 50, 80 and 100 the
        /// same way.
        /// </summary>
        private static System.Predicate<Game> p12 = delegate(Game g) { return g.Economy.PopulationMax > 19; };
        private static System.Predicate<Game> p13 = delegate(Game g) { return g.MissionControl.MissionStart + 10.0f < g.Clock.Now; };
        private static System.Predicate<Game> p14 = delegate(Game g) { return g.MissionControl.MissionStart + 5.0f < g.Clock.Now; };
        private static System.Predicate<Game> p15 = delegate(Game g) { return g.Economy.PopulationMax > 49; };
        private static System.Predicate<Game> p16 = delegate(Game g) { return g.Economy.PopulationMax > 79; };
        private static System.Predicate<Game> p17 = delegate (Game g) { return g.Economy.PopulationMax > 99; };
        private static System.Predicate<Game> p18 = delegate (Game g) { return g.MissionControl.MissionStart + 15.0f < g.Clock.Now; };
        private static System.Predicate<Game> p19 = delegate (Game g) { return g.MissionControl.MissionStart + 15.0f < g.Clock.Now; };
        private static System.Predicate<Game> p20 = delegate (Game g) { return g.MissionControl.MissionStart + 20.0f < g.Clock.Now; };


        public float MissionStart;
        /// <summary>
        /// Power-up count taken in Update; zero means not yet counted, so it is recounted each
        /// frame until the map holds at least one power-up.
        /// </summary>
        public int TreasureCountAtStart = 0;

        /// <summary>
        /// Array order is mission order; a briefing stays on screen until its own condition is met,
        /// then the next one starts typing.
        /// </summary>
        [System.NonSerialized]
        Mission[] _missions = new Mission[] { 
            new Mission(p1,"HINT: [Restart] to generate a new map. Look for many <Wood> close to <Dirt> for a good start."),
            new Mission(p2,"LOG ENTRY:\nI should place a camp in a good location. Near some <Dirt> and <Wood> would make sense."),
            new Mission(p3,"LOG ENTRY:\nThat should do it. Next 3 huts for more workers."),
            new Mission(p4,"LOG ENTRY:\nI think that works. Wait -- what's that?"),
            new Mission(p5,"LOG ENTRY:\nIt was Sally. She just arrived. I like her. Anyway. Next: three farms to produce some food."),
            new Mission(p6,"LOG ENTRY:\nGood. I should build another camp to reach more resources. Wood especially."),
            new Mission(p7,"LOG ENTRY:\nBefore i expand too far, I have to make sure i have a good supply of wood. I think three woodcutters should do."),
            new Mission(p8,"LOG ENTRY:\nI have to make sure I'm not running a deficit on some ressources. Make sure all ROCs are be positive."),
            new Mission(p9,"LOG ENTRY:\nSally has seen something nearby. She thinks its a treasure."),
            new Mission(p10,"LOG ENTRY:\nAlright. Lets see if we can investigate that treasure location nearby to see what is there..."),
            new Mission(p11,"LOG ENTRY:\nThat was great. Sally is extatic. We found a lot of useful stuff. I should keep an eye out for those."),
            new Mission(p12,"LOG ENTRY:\nI should probably invest that treasure to expand and get 20 people out here."),
            new Mission(p13,"LOG ENTRY:\nI think I'm doing pretty good here. On to new goals..."),
            new Mission(p14,"LOG ENTRY:\nStill thinking..."),
            new Mission(p15,"LOG ENTRY:\nSally just said its all nice what we have here so far, but she thinks we should try to push further and get more people out here. At least 50."),
            new Mission(p16,"LOG ENTRY:\nSally is pleased. 50 people is great. She says I should aim for 100."),
            new Mission(p17,"LOG ENTRY:\nI wonder where Sally always is off to. She's quite busy helping everyone settle in. Almost 100 now."),
            new Mission(p18,"LOG ENTRY:\nWow, 100 people. Time to celebrate... have to find Sally..."),
            new Mission(p19,"LOG ENTRY:\nWhere is she?"),
            new Mission(p20,"LOG ENTRY:\nSad news. Sally isn't around anymore. I don't know where she's gone. Too bad, I thought we had something there. I suppose I have to make my own goals now.")
        };



        private void Start()
        {
            Debug.Log("Treasures: " + TreasureCountAtStart);
        }

        /// <summary>
        /// True when the clock, counted in 50ths of a second, lands on a multiple of 4, i.e. for
        /// one 0.02 s step in every 0.08 s; whether a given frame hits it depends on frame timing.
        /// </summary>
        private bool IsTick()
        {
            if ((int)(Game.Clock.Now * 50.0f) % 4 == 0)
                return true;
            return false;
        }

        private void Update()
        {
            if (TreasureCountAtStart == 0)
                TreasureCountAtStart = Game.Map.AllStructures.Count(x => x.Type == StructureType.PowerUp);

            if (_currentMission < _missions.Length)
            {
                // Example: with _Speed 2 and 1.5 s since MissionStart, 1.5*50/2 = 37.5 truncates
                // to 37 characters; the clamp keeps the length between zero and the full briefing.
                _shownString = _missions[_currentMission].Briefing.Substring(0, (int)Mathf.Clamp((Game.Clock.Now - MissionStart) * 50.0f / _Speed, 0, _missions[_currentMission].Briefing.Length));
                // At most one mission advances per frame, and the new briefing starts empty
                // because MissionStart moves to now.
                if (_missions[_currentMission].Condition(Game))
                {
                    _currentMission++;
                    MissionStart = Game.Clock.Now;
                }
            }
        }

        void OnGUI()
        {
            GUI.skin = Game.Config.Skin;

            if (_currentMission < _missions.Length)
            {
                if (_shownString.Length < _missions[_currentMission].Briefing.Length && IsTick() && OnText != null)
                    OnText(this, System.EventArgs.Empty);

                GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height / 2 + 250, 500, 200), _shownString);
            }
        }
    
    }
}
