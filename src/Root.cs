/*
 * On Awake, finds the scene object named Game and stores its Game component for subclasses.
 */
using UnityEngine;

namespace Ld31
{
    public class Root:MonoBehaviour
    {
        protected Game Game;

        protected virtual void Awake()
        {
            Game = GameObject.Find("Game").GetComponent<Game>();
            if (Game == null)
                Debug.LogError("Game not found");
        }
    }
}
