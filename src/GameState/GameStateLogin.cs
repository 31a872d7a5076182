/*
 * Fetches the server list from the channel's URL, then loads the game scene and creates the login
 * UI, popups, sound and game data.
 */
using System.Collections;
using UnityEngine;
using UILogic;
using Plugin;
using Network;
using Common;
using Config;
using Data;

namespace GameState
{
    public class GameStateLogin : GameState
    {
        public GameStateLogin()
            : base()
        {
        }

        /// <summary>
        /// Called only when the manager first creates this state, so later returns to Login rerun
        /// just Enter.
        /// </summary>
        public override void Init()
        {
            try
            {
                ConfigManager.Instance.Init();

                NetworkClient.DontDestroy();
                NetworkClient.Instance.Init();

                PluginManager.DontDestroy();
                PluginManager.Instance.Init();
            }
            catch (System.Exception e)
            {
                Output.Exception(e);
            }
        }

        public override void Enter()
        {
            StartCoroutine(EnterLoginState());
        }

        private IEnumerator EnterLoginState()
        {
            ChannelInfo channelInfo = ConfigManager.Instance.ChannelConfig.GetInfo();
            WWW www = new WWW(channelInfo.ServerListUrl);
            yield return www;

            // If the request fails, an error popup is shown and nothing else in this state runs.
            if (null != www.error)
            {
                PopupUpdate.Instance.ShowGetServerListErrorPopup();
                yield break;
            }
			ConfigManager.Instance.FillServerList(www.text);

            Application.LoadLevel("game");

            // Application.LoadLevel completes at the end of the frame, so waiting one frame lets
            // the UI be built in the new scene.
            yield return null;

            UIManager.Instance.Init();
            UIManager.Instance.FirstBatchCreate();
            UIManager.Instance.ShowUI(UIType.Login);

            PopupManager.Instance.Init();
            PopupManager.Instance.FirstBatchCreate();

            SoundManager.Instance.Init();
            SoundManager.Instance.SwitchBKMusic(EBKMusicType.LoginBKMusic);

            GameData.Instance.Init();
        }
    }
}
