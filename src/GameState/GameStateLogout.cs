/*
 * Tears down the session: it disconnects, clears user data, countdowns, scripts, timers, UI and
 * march routes, then returns to Login.
 */
using Network;
using Data;
using UILogic;
using Logic;
using LuaScript;
using Common;
using Plugin;

namespace GameState
{
    public class GameStateLogout : GameState
    {
        public GameStateLogout()
            : base()
        {

        }

        public override void Enter()
        {
            try
            {
                NetworkClient.Instance.DisConnect();
                GameData.Instance.ClearAllUserData();
                GameData.Instance.StopAllCountdown();
                LogicScriptManager.Instance.Reset();
                LuaEventManager.Instance.ClearData();
                TimerManager.Instance.ClearData();

                UIRootScript.Instance.DestroyAllUI();

                WorldMarchRouteManager.Instance.ClearRoute();
                // The manager defers the switch by a frame, so the toolbar is hidden before
                // Login's Enter runs.
                GameStateManager.Instance.ChangeGameState(StateType.Login);
                PlatformProxy.Instance.HideToolBar();
            }
            catch (System.Exception e)
            {
                Output.Exception(e);
            }
        }
    }
}
