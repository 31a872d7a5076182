/*
 * Plays a battle report pushed by the server. After Deserialize, Process stores the whole packet
 * as the current report, fills the fight screen for real-time play and starts the scene change.
 */
using packet;
using System.IO;
using UILogic;
using Data;
using Scene;

namespace Network.Handler
{
    public class SCBattleReportHandler : HandlerBase
    {
        SCBattleReport m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBattleReport();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            Common.Singleton<BattleReportData>.Instance.AssignBattleReport(m_packet);
            Common.Singleton<UIManager>.Instance.FightUI.FillData(EPlayType.RealTimePlay);
            // The scene ID comes from the report just stored and is looked up in the fight scene
            // config to choose the scene type.
            uint sceneid = Common.Singleton<BattleReportData>.Instance.SceneID;
            Config.FightSceneInfo info = Common.Singleton<Config.ConfigManager>.Instance.FightSceneConfig.GetInfo(sceneid);
            Common.Singleton<PopupManager>.Instance.ChangeScenePopup.ShowChange((SceneType)(uint)info.SceneType);
        }
    }
}
