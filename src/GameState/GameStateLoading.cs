/*
 * Sets up game systems after login over five successive frames, updating the loading popup's
 * progress after each step, and then requests base data from the server.
 */
using System.Collections;

using Common;
using UILogic;
using Config;
using Logic;
using LuaScript;
using Network;

namespace GameState
{
    public class GameStateLoading : GameState
    {
        public GameStateLoading()
            : base()
        {

        }

        public override void Enter()
        {
            Upload.Instance.EventAnalytics(EventType.ENTER_GAME_START, string.Empty);

            PopupManager.Instance.HidePopup(PopupType.Wait);
            PopupManager.Instance.LoadingPopup.ShowLoading();

            // The popup is shown first so that the progress updates in Loading have something to
            // drive.
            StartCoroutine(Loading());
        }

        public IEnumerator Loading()
        {
            // Each completed step adds 20, so progress reads 20, 40, 60, 80 and 100 when nothing
            // throws.
            float stepCount = 5;
            float step = 0;
            uint progress = 0;

            // Steps are isolated from one another. An exception is logged, that step adds no
            // progress, and the following steps still run.
            try
            {
                ActivityManager.Instance.Init();
                step++;
                progress = (uint)(step / stepCount * 100);
                PopupManager.Instance.LoadingPopup.SetLoadProgress(progress);
            }
            catch (System.Exception e)
            {
                Output.Exception(e);
            }
            // Yielding one frame between steps lets the popup redraw and spreads the setup work
            // across frames.
            yield return null;

            try
            {
                LogicScriptManager.Instance.Init();
                step++;
                progress = (uint)(step / stepCount * 100);
                PopupManager.Instance.LoadingPopup.SetLoadProgress(progress);
            }
            catch (System.Exception e)
            {
                Output.Exception(e);
            }
            yield return null;

            try
            {
                UIManager.Instance.SecondBatchCreateUI();
                step++;
                progress = (uint)(step / stepCount * 100);
                PopupManager.Instance.LoadingPopup.SetLoadProgress(progress);
            }
            catch (System.Exception e)
            {
                Output.Exception(e);
            }
            yield return null;

            try
            {
                PopupManager.Instance.SecondBatchCreatePopup();
                step++;
                progress = (uint)(step / stepCount * 100);
                PopupManager.Instance.LoadingPopup.SetLoadProgress(progress);
            }
            catch (System.Exception e)
            {
                Output.Exception(e);
            }
            yield return null;

            try
            {
                ConfigManager.Instance.LoadWorldMapData();
                step++;
                progress = (uint)(step / stepCount * 100);
                PopupManager.Instance.LoadingPopup.SetLoadProgress(progress);
            }
            catch (System.Exception e)
            {
                Output.Exception(e);
            }
            yield return null;

            // Sent even if earlier steps failed; this coroutine does not change state itself.
            NetworkClient.Instance.SendMsgGetBaseData();
        }
    }
}
