/*
 * Draws the title graphic and types out intro pages and pop-up messages one character at a time,
 * paced by frame count. Update reveals the current intro page, and a click or key first completes
 * the page, then moves to the next. It does the same for any message set by ShowMessage, and then
 * checks the game-over conditions. Intro pages and messages share one revealed string and one
 * start frame, so a message replaces the intro text on the same frame. OnGUI draws the text,
 * raises OnText while typing, and offers a Close button for messages.
 */
using UnityEngine;


namespace Ld31
{
    public class TitleScreen:Root
    {
        public Texture2D TitleGraphic;
        public static event System.EventHandler OnText;
        private string shownString;

        /// <summary>
        /// Index of the intro page being shown; MissionControl's first mission waits until this is
        /// above zero.
        /// </summary>
        public int currentPage = 0;
        /// <summary>
        /// Frame from which typing is counted; ShowMessage and page changes reset it.
        /// </summary>
        private int lastClickFrame = 0;

        [System.NonSerialized]
        public string[] introTexts =
        {
            "\nNobody cares about my backstory, only what I will do from here on out will be remembered. Suffice it to say that I am the first person to live on the surface of this forlorn planet for many generations.\n\nMy selfimposed mission is: To create a settlement out here for as many people as possible to finally leave that dreary underground shelter, vault, prison, citadel, whatever-you-call-it behind. Lets get to work.\n\n<click to continue>"
        };

        [System.NonSerialized]
        public string HelpText="GETTING STARTED:\n\nThere are four types of resources:\n- Food (Grain, Meat, Fish)\n- Materials (Wood, Stone, Iron)\n- Labor (Manual, Skilled, Advaned)\n- Goods (Tools, Toys, Jewels)\n\nBuild structures to produce resources. Each structure requires resources to operate. Balance production and consumption.\n\n1.\t\t\t Place a campsite near some <Wood>,\n\t\t\t <Dirt> and possibly a <Ruin> or <Cache>\n\t\t\t for an early boost.\n2.\t\t Add living quarters like a <Hut>.\n3.\t\t and food supply like <Farm>.\n4.\t\t Add other buildings.\n5.\t\t Aim for balanced supply and demand. But\n\t\t\t be careful, some resources are limited.\n\nThe game ends when the settlement cannot grow anymore.";

        public float speed = 2.0f;

        private string message = string.Empty;

        /// <summary>
        /// Restarts typing from the current frame; a later call replaces the message being shown.
        /// </summary>
        public void ShowMessage(string txt)
        {
            message = txt;
            lastClickFrame = Time.frameCount;
        }

        private void Start()
        {
        }

        private void Update()
        {
            if (currentPage < introTexts.Length)
            {
                // Example: with speed 2 and 100 frames since lastClickFrame, 100/2 = 50 characters
                // are shown, clamped to the page length.
                shownString = introTexts[currentPage].Substring(0, (int)Mathf.Clamp((Time.frameCount - lastClickFrame) / speed, 0, introTexts[currentPage].Length));

                if (Input.GetKeyUp(KeyCode.Space) || Input.GetKeyUp(KeyCode.Return) || Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1))
                {
                    // Setting the start to -1000 adds 1000 frames to the elapsed count, which at
                    // speed 2 reveals 500 more characters on the next Update; a click once the
                    // page is complete turns the page.
                    if (shownString.Length < introTexts[currentPage].Length)
                        lastClickFrame = -1000;
                    else
                    {
                        currentPage++;
                        lastClickFrame = Time.frameCount;
                    }

                }
            }
            if (message.Length>0)
            {
                if (Input.GetKeyUp(KeyCode.Space) || Input.GetKeyUp(KeyCode.Return) || Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1))
                {
                    if (shownString.Length < message.Length)
                        lastClickFrame = -1000;
                }
                shownString = message.Substring(0, (int)Mathf.Clamp((Time.frameCount - lastClickFrame) / speed, 0, message.Length));               
            }

            // Game-over checks run every frame, so the notice keeps replacing any other message
            // while its condition holds; the typing restarts only when the message changes.
            string before = message;
            if(Game.Economy.Population<=0)
            {
                message = "GAME OVER\n\nEveryone is gone. Yet " + Game.Economy.PopulationMax + " fearless souls once lived outside. Maybe soon someone will try again.";
            }
            // Checked after the population test, so when both hold the wood notice is the one
            // kept.
            if(Game.Economy.Inventory["Wood"]<=25 && Game.Economy.GetDemand("Wood")<1)
            {
                message = "GAME OVER\n\nI have run out of wood. Such a critical resource. Still, " + Game.Economy.PopulationMax + " fearless souls once lived outside. Maybe soon someone will try again?";
            }
            if (message != before)
                lastClickFrame = Time.frameCount;

        }


        private void OnGUI()
        {
            GUI.skin = Game.Config.Skin;

            // Title graphic centred horizontally, with its vertical centre 32 pixels from the top.
            GUI.Label(new Rect(Screen.width / 2 - TitleGraphic.width / 2, 32 - TitleGraphic.height/2, TitleGraphic.width+4, TitleGraphic.height+4), TitleGraphic);

            if (currentPage < introTexts.Length)
            {
                if (shownString.Length < introTexts[currentPage].Length && Time.frameCount % 4 == 0 && OnText != null)
                    OnText(this, System.EventArgs.Empty);

                GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 250, 500, 500), shownString);
            }
            if (message.Length > 0)
            {
                if (shownString.Length < message.Length && Time.frameCount % 4 == 0 && OnText != null)
                    OnText(this, System.EventArgs.Empty);

                GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 250, 500, 500), shownString);



                // The Close button sits 38 pixels above the text label. Clearing the message hides
                // it, though a game-over condition that still holds sets it again on the next
                // Update.
                if (GUI.Button(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 250-38, 100, 32), "Close"))
                {
                    if (OnText != null)
                        OnText(this, System.EventArgs.Empty);
                    message=string.Empty;
                }

            }

        }


    }
}
