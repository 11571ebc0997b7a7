using UnityEngine;

namespace Ld31
{
    /// <summary>
    /// The scene's shared assets: the GUI skin, effect prefabs and sprites.
    /// </summary>
    public class Config : MonoBehaviour
    {
        public GUISkin Skin;
        public GameObject StatusIndicator;
        public GameObject ActiveFX;
        public GameObject PowerUpFX;
        public Sprite ExhaustedStructure;
    }
}
