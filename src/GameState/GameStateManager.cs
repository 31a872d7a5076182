/*
 * Runs the state machine. It creates each state once as a child component, caches it by type and
 * switches states on request. Each change is deferred by one frame through a coroutine. A new
 * state's Init runs only when the state is first created, while Enter runs on every switch, so
 * cached states keep their fields across visits. Init prepares the update UI and starts at Launch.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using UILogic;
using Config;
using Common;

namespace GameState
{
    public class GameStateManager : Singleton<GameStateManager>
    {
        /// <summary>
        /// Set at switch time, one frame after ChangeGameState is called, not when the change is
        /// requested.
        /// </summary>
        private StateType m_currState;
        public StateType CurrState
        {
            get { return m_currState; }
        }

        /// <summary>
        /// One instance per state type, kept for the manager's lifetime.
        /// </summary>
        private Dictionary<StateType, GameState> m_stateDict = new Dictionary<StateType, GameState>();

        public GameStateManager()
        {

        }

        public void Init()
        {
            // The update UI and popups are set up here because the early states use UIUpdate and
            // PopupUpdate.
            ConfigManager.Instance.LoadUpdateUIConfig();

            PopupUpdate.Instance.Init();
            UIUpdate.Instance.Init();

            ChangeGameState(StateType.Launch);
        }

        public void ChangeGameState(StateType stateType)
        {
            StartCoroutine(ChangeState(stateType));
        }

        private IEnumerator ChangeState(StateType stateType)
        {
            // Waiting a frame lets the caller, often the current state's Enter, finish before the
            // next state's Enter runs.
            yield return null;

            m_currState = stateType;

            GameState gameState = GetGameState(stateType);
            if (null == gameState)
            {
                gameState = CreateGameState(stateType);
                // Init runs only on creation; re-entering a cached state calls Enter alone.
                gameState.Init();
            }

            gameState.Enter();
        }

        /// <summary>
        /// Each state type maps to its own component on a new GameObject parented to the manager.
        /// The object is named after the class, and the state is stored in the dictionary.
        /// </summary>
        private GameState CreateGameState(StateType stateType)
        {
            GameObject obj = new GameObject();
            obj.transform.parent = transform;

            GameState state = null;
            switch (stateType)
            {
                case StateType.Launch:
                    state = obj.AddComponent<GameStateLaunch>();
                    obj.name = "GameStateLaunch";
                    break;
                case StateType.Extract:
                    state = obj.AddComponent<GameStateExtract>();
                    obj.name = "GameStateExtract";
                    break;
                case StateType.Update:
                    state = obj.AddComponent<GameStateUpdate>();
                    obj.name = "GameStateUpdate";
                    break;
                case StateType.LoadAB:
                    state = obj.AddComponent<GameStateLoadAB>();
                    obj.name = "GameStateLoadAB";
                    break;
                case StateType.Login:
                    state = obj.AddComponent<GameStateLogin>();
                    obj.name = "GameStateLogin";
                    break;
                case StateType.Loading:
                    state = obj.AddComponent<GameStateLoading>();
                    obj.name = "GameStateLoading";
                    break;
                case StateType.Game:
                    state = obj.AddComponent<GameStateGame>();
                    obj.name = "GameStateGame";
                    break;
                case StateType.Logout:
                    state = obj.AddComponent<GameStateLogout>();
                    obj.name = "GameStateLogout";
                    break;
                case StateType.Exit:
                    state = obj.AddComponent<GameStateExit>();
                    obj.name = "GameStateExit";
                    break;
            }

            m_stateDict.Add(stateType, state);

            return state;
        }

        private GameState GetGameState(StateType stateType)
        {
            if (m_stateDict.ContainsKey(stateType))
            {
                return m_stateDict[stateType];
            }

            return null;
        }
    }
}
