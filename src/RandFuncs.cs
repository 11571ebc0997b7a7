namespace Ld31
{
    public static class RandFuncs
    {
        /// <summary>
        /// A whole number from min to max, both included.
        /// </summary>
        public static int RndRange(int min, int max)
        {
            return System.Random.Shared.Next(min, max + 1);
        }
    }
}
