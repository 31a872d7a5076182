/*
 * Handles the reply to leaving a legion. On success the role's legion ID, name and level are
 * reset, guild and guild science data are cleared, and the guild UI is told using the old name. If
 * the base scene is current, base buildings also refresh their legion level. Failure shows an
 * error tip.
 */
using ClientServerCommon;
using System.IO;
using Common;
using Config;
using Data;
using Network;
using packet;
using Scene;
using Constants;
using Utility;
using Config;
using Logic;
using UnityEngine;
using Protocol;
using UI;
using Model;
using DataTable;
using lx;

namespace Network.Handler
{
    public class SCOutLegionBackHandler : HandlerBase
    {
        SCOutLegionBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCOutLegionBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                // The name is read before it is cleared below, so the guild UI can still be given
                // the old name.
                string groupName = Singleton<RoleBaseData>.Instance.ArmyName;
                Singleton<RoleBaseData>.Instance.ArmyID = 0;
                Singleton<RoleBaseData>.Instance.ArmyName = string.Empty;
                Singleton<RoleBaseData>.Instance.ArmyLvl = 0;
                Singleton<RoleGuildData>.Instance.ClearGuildData();
                Singleton<RoleGuildScienceData>.Instance.ClearScienceData();

                Singleton<UILogic.UIManager>.Instance.GuildUI.QuitGuildSuccess(groupName);

                // Buildings are refreshed only in the base scene; in any other scene this step is
                // skipped.
                if (SceneManager.Instance.CurrSceneType == SceneType.Base)
                {
                    BaseBuildingManager.Instance.RefreshArmyGroupLevel();
                }
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCOutLegionBack, (uint)m_packet.Code);
            }
        }
    }
}
