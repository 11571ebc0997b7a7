/*
 * Inspector-set data for one toolbar entry: icon, name, tooltip, note, tool type, prefab, linked
 * structure and selection flags.
 */
using UnityEngine;

namespace Ld31
{
    public class Tool:Root
    {
        public bool IsFirst;
        public Texture2D toolbarIconTexture;
        public string Name="Unnamed";
        public string Tooltip="n/a";
        public string Note = "-";
        public ToolType Type;
        public GameObject Prefab;
        public Structure Structure;
        public bool IsSelected;
    }
}
