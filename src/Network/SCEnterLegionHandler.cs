/*
 * Records that the role has joined a legion. Process copies the legion ID, level and decoded name
 * onto RoleBaseData and clears pending guild applications. It then resets the guild UI and tells
 * the create-guild UI that the join succeeded.
 */
using System.IO;
using Common;
using Data;
using Scene;
using DataTable;
using UILogic;
using Logic;


namespace Network
{
    namespace Handler
    {
        public class SCEnterLegionHandler : HandlerBase
        {
            private packet.SCEnterLegion m_packet = null;

            public SCEnterLegionHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCEnterLegion();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                // 进入兵团成功
                Singleton<RoleBaseData>.Instance.ArmyID = m_packet.ID;
                Singleton<RoleBaseData>.Instance.ArmyLvl = m_packet.Level;
                Singleton<RoleBaseData>.Instance.ArmyName = ConvertEx.UTF8ToStr(m_packet.Name);

                Singleton<RoleApplyGuildData>.Instance.ClearApplyData();
                Singleton<UIManager>.Instance.GuildUI.Reset();
                Singleton<UIManager>.Instance.CreateGuildUI.WaitJoinGuildSuccess();

                // 在基地场景中刷新兵团等级
                if (Singleton<SceneManager>.Instance.CurrSceneType == SceneType.Base)
                {
                    Singleton<BaseBuildingManager>.Instance.RefreshArmyGroupLevel();
                }
            }
        }
    }
}
