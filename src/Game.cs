using UnityEngine;

namespace Ld31
{
    /// <summary>
    /// The hub on the object named "Game"; holds the game's parts, all on that same object.
    /// </summary>
    public class Game : MonoBehaviour
    {
        public Clock Clock;
        public Economy Economy;
        public Map Map;
        public Ui Ui;
        public Config Config;
        public TitleScreen TitleScreen;
        public MissionControl MissionControl;

        private void Awake()
        {
            Clock = GetComponent<Clock>();
            Economy = GetComponent<Economy>();
            Map = GetComponent<Map>();
            Ui = GetComponent<Ui>();
            Config = GetComponent<Config>();
            TitleScreen = GetComponent<TitleScreen>();
            MissionControl = GetComponent<MissionControl>();
        }
    }
}
