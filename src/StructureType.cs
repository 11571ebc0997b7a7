/*
 * Four structure kinds; GetDemand skips PowerUp sites and clicks collect them.
 */
namespace Ld31
{
    public enum StructureType { Production, House, Mine, PowerUp }
}
