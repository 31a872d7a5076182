/*
 * Fills the welcome popup with the decoded text, the show flag and the activity IDs, then either
 * finishes a reconnect or completes a normal entry into the game. The normal path reports role
 * creation the first time this role name is seen on the device. It then reports entering the game,
 * sets push tags to the server ID and switches to the game state.
 */
using System.IO;
using Common;
using Data;
using ProtoBuf;
using packet;
using UnityEngine;

namespace Network.Handler
{
    public class SCWelcomeHandler : HandlerBase
    {
        private packet.SCWelcome m_packet;

        public SCWelcomeHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCWelcome();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            string text = ConvertEx.UTF8ToStr(m_packet.Text);

            bool isShow = m_packet.IsShow;
            var listAct = new System.Collections.Generic.List<uint>();
            foreach (var actId in m_packet.ActIDs)
            {
                listAct.Add(actId);
            }

            Singleton<UILogic.PopupManager>.Instance.WelcomePopup.FillWelcomeInfo(isShow, text, listAct);

            if (Singleton<ReconnectServer>.Instance.ReconnectState)
            {
                Singleton<ReconnectServer>.Instance.OnGetBaseDataFinish();
            }
            else
            {
                string rolename = Singleton<RoleBaseData>.Instance.RoleName;

                // The key is the role name plus FirstEnter. An empty value means the key was never
                // set, so CreateRole is reported once and the key is then marked.
                string state = UnityEngine.PlayerPrefs.GetString(rolename + "FirstEnter");
                if (string.IsNullOrEmpty(state))
                {
                    Singleton<Plugin.PlatformProxy>.Instance.SynchroRoleData(Plugin.SynchroEvnetType.CreateRole);
                    PlayerPrefs.SetString(rolename + "FirstEnter", "false");
                }

                Singleton<Plugin.PlatformProxy>.Instance.SynchroRoleData(Plugin.SynchroEvnetType.EnterGame);

                Singleton<Plugin.PushMsgProxy>.Instance.SetTags(Util.GetServerID().ToString());

                Singleton<GameState.GameStateManager>.Instance.ChangeGameState(GameState.StateType.Game);
            }
           
        }
    }
}
