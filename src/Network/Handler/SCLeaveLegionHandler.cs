/*
 * Clears the player's legion membership when the server reports a leave. The army fields on
 * RoleBaseData are reset, guild and guild science data are cleared, and the guild UI's
 * ForcedLeaveGuild is called. The packet's contents are never read.
 */
using System.IO;
using Network;
using Common;
using Common.Utils;
using Config;
using Data;
using Scene;
using UILogic;
using Logic;
using packet;

namespace Network.Handler
{
    public class SCLeaveLegionHandler : HandlerBase
    {
        private packet.SCLeaveLegion m_packet;

        public SCLeaveLegionHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLeaveLegion();
            MessageHandler.Deserialize<packet.SCLeaveLegion>(stream, m_packet);
        }

        public override void Process()
        {
            // The army ID, name and level are reset to 0 and empty before the guild stores and the
            // UI are cleared.
            Singleton<RoleBaseData>.Instance.ArmyID = 0;
            Singleton<RoleBaseData>.Instance.ArmyName = string.Empty;
            Singleton<RoleBaseData>.Instance.ArmyLvl = 0;
        
            Singleton<RoleGuildData>.Instance.ClearGuildData();
            Singleton<RoleGuildScienceData>.Instance.ClearScienceData();

            Singleton<UIManager>.Instance.GuildUI.ForcedLeaveGuild();
        
            SceneManager sceneManager = Singleton<SceneManager>.Instance;
            // Army-group levels on base buildings are refreshed only while the base scene is
            // current.
            if (sceneManager.CurrSceneType == SceneType.Base)
            {
                Singleton<BaseBuildingManager>.Instance.RefreshArmyGroupLevel();
            }
        }
    }
}
