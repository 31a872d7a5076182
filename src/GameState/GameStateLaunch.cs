/*
 * First state to run. It applies the frame rate, creates the persistent config, analytics, asset
 * bundle and FPS singletons, checks the screen size, and then hands off to Extract or Login.
 */
using Common;
using Config;
using Plugin;

namespace GameState
{
    public class GameStateLaunch : GameState
    {
        public GameStateLaunch()
            : base()
        {

        }

        public override void Enter()
        {
            // Any exception here is logged, and no next state is requested.
            try
            {
                UnityEngine.Application.targetFrameRate = AppDefine.FrameRate;

                ConfigManager.DontDestroy();
                ConfigManager.Instance.LoadBasicsConfig();

                Upload.DontDestroy();
                Upload.Instance.Init();

                AssetBundleManager.DontDestroy();
                AssetBundleManager.Instance.Init();

                ShowFPS.DontDestroy();
                ShowFPS.Instance.SetVisible(AppDefine.ShowFPS);

                if (!ChackDevice())
                {
                    UILogic.PopupUpdate.Instance.ShowChackDeviceErrorPopup();
                    return;
                }

                ToNextState();
            }
            catch (System.Exception e)
            {
                Output.Exception(e);
            }
        }

        /// <summary>
        /// Passes unless the check is enabled and either screen side is below its minimum; a screen
        /// that is wide enough still fails if it is too short.
        /// </summary>
        private bool ChackDevice()
        {
            bool result = true;

            if (AppDefine.OpenChackDevice)
            {
                if (UnityEngine.Screen.width < AppDefine.ScreenMinWidth || UnityEngine.Screen.height < AppDefine.ScreenMinHeight)
                {
                    result = false;
                }
            }

            return result;
        }

        private void ToNextState()
        {
            // Login is the fallback; only the Extract path leads on through Update and LoadAB.
            StateType stateType = StateType.Login;
            if (AppDefine.ResourcesExtract)
            {
                stateType = StateType.Extract;
            }

            GameStateManager.Instance.ChangeGameState(stateType);
        }
    }
}
