/*
 * Declares the two soil kinds, Dirt and Wood.
 */
namespace Ld31
{
    public enum SoilType { Dirt, Wood }
}
