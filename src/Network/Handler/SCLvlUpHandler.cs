/*
 * Applies a player level-up. The new level is written to RoleBaseData, and listeners are notified
 * through the event manager and Lua. Buildings are checked for unlocking once the level reaches
 * the fight-center threshold, and the base's part workshop is refreshed if the base scene is
 * current. Finally, the platform proxy receives a role-level-up sync.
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
using LuaScript;
using packet;
using Plugin;

namespace Network.Handler
{
    public class SCLvlUpHandler : HandlerBase
    {
        private packet.SCLvlUp m_packet;

        public SCLvlUpHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLvlUp();
            MessageHandler.Deserialize<packet.SCLvlUp>(stream, m_packet);
        }

        public override void Process()
        {
            // The threshold check below reads the level back from RoleBaseData, so it must be set
            // first.
            Singleton<RoleBaseData>.Instance.Level = m_packet.Lvl;
            Singleton<UILogic.EventManager>.Instance.DispatchRoleLvlChanged();
            Singleton<CallLuaMethod>.Instance.RoleLvlUp();

            ClientFormulaInfo info = Singleton<ConfigManager>.Instance.ClientFormulaConfig.GetInfo();
            // The unlock check runs on every level-up at or above OpenFightCenterReqLvl, not only
            // on first reaching it.
            if (Singleton<RoleBaseData>.Instance.Level >= info.OpenFightCenterReqLvl)
            {
                Singleton<BaseBuildingManager>.Instance.CheckUnlockBuilding();
            }

            SceneManager sceneManager = Singleton<SceneManager>.Instance;
            if (sceneManager.CurrSceneType == SceneType.Base)
            {
                Singleton<BaseBuildingManager>.Instance.RefreshPartWorkshopState();
            }

            Singleton<Plugin.PlatformProxy>.Instance.SynchroRoleData(SynchroEvnetType.RoleLevelUp);
        }
    }
}
