/*
 * Runs when the game state is entered. A coroutine performs three setup steps on separate frames
 * while the loading popup shows progress, then hides the popup and shows the platform toolbar.
 * Analytics events are sent alongside.
 */
using System.Collections;

using Common;
using Network;
using UILogic;
using Data;
using LuaScript;
using Plugin;

namespace GameState
{
    public class GameStateGame : GameState
    {
        public GameStateGame()
            : base()
        {

        }

        public override void Enter()
        {
            // StartCoroutine runs Loading up to its first yield before returning, so EnterGame
            // runs before the analytics below are sent.
            StartCoroutine(Loading());

            Upload.Instance.EventAnalytics(EventType.ENTER_GAME_END, string.Empty);

            if (!RoleBaseData.Instance.NewbieGuideFinish())
            {
                Upload.Instance.EventAnalytics(EventType.BEGIN_NEWBIE_GUIDE, string.Empty);
            }
        }

        public IEnumerator Loading()
        {
            float stepCount = 3;
            float step = 0;
            uint progress = 0;

            // Each step is wrapped on its own, so a failure is logged and the remaining steps
            // still run. A failed step skips its step++, so later progress reads lower: if the
            // first step throws, the popup shows 33 and then 66.
            try
            {
                CallLuaMethod.Instance.EnterGame();
                step++;
                progress = (uint)(step / stepCount * 100);
                PopupManager.Instance.LoadingPopup.SetLoadSceneProcess(progress);
            }
            catch (System.Exception e)
            {
                Output.Exception(e);
            }
            yield return null;

            try
            {
                NetworkClient.Instance.SendMsgGetMERankList();
                step++;
                progress = (uint)(step / stepCount * 100);
                PopupManager.Instance.LoadingPopup.SetLoadSceneProcess(progress);
            }
            catch (System.Exception e)
            {
                Output.Exception(e);
            }
            yield return null;

            try
            {
                GameData.Instance.BeginAllCountdown();
                step++;
                progress = (uint)(step / stepCount * 100);
                PopupManager.Instance.LoadingPopup.SetLoadSceneProcess(progress);
            }
            catch (System.Exception e)
            {
                Output.Exception(e);
            }
            yield return null;

            // Reached even when steps threw, because every step catches its own exceptions.
            PopupManager.Instance.HidePopup(PopupType.Loading);
            PlatformProxy.Instance.ShowToolBar();
        }
    }
}
