/*
 * Entry component: on Start it applies DontDestroy to the game-state manager singleton and then
 * initializes it.
 */
using UnityEngine;
using GameState;

public class Main : MonoBehaviour
{
	void Start()
    {
        Common.Singleton<GameStateManager>.DontDestroy();
        Common.Singleton<GameStateManager>.Instance.Init();
	}


}
