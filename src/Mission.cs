namespace Ld31
{
    /// <summary>
    /// A mission log briefing and the condition that moves the log past it.
    /// </summary>
    public class Mission
    {
        public System.Predicate<Game> Condition;
        public string Briefing;

        public Mission(System.Predicate<Game> condition, string briefing)
        {
            Condition = condition;
            Briefing = briefing;
        }
    }
}
