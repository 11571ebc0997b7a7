/*
 * Declares a single tool kind, Build.
 */
namespace Ld31
{
    public enum ToolType { Build }
}
