/*
 * Handles the result of a boss fight request. On SUCCESS it hides the wait popup, syncs total
 * damage, attack count and CD into the boss-war UI, stores the battle report, prepares the fight
 * UI for BossWar playback and starts a scene change. Any other code only shows an error tip.
 */
using System.IO;

using packet;
using Common;
using Config;
using Scene;
using Data;
using UILogic;

namespace Network.Handler
{
    public class SCBossFightBackHandler : HandlerBase
    {
        private SCBossFightBack m_packet = null;

        public SCBossFightBackHandler()
            : base()
        { }

        /// <summary>
        /// 反序列化
        /// </summary>
        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBossFightBack();

            MessageHandler.Deserialize<SCBossFightBack>(stream, m_packet);
        }

        /// <summary>
        /// 处理协议 
        /// </summary>
        public override void Process()
        {
            if (ProtoErrorCode.SUCCESS == m_packet.Code)
            {
                // 隐藏等待界面
                Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);

                // 同步伤害结果
                Singleton<UIManager>.Instance.BossWarUI.SyncHurtResult(m_packet.TotalHurt, m_packet.AtkCnt, m_packet.CD);

                // 设置战报
                Singleton<BattleReportData>.Instance.AssignBattleReport(m_packet.Report);

                // 战斗播放界面数据
                Singleton<UIManager>.Instance.FightUI.FillData(EPlayType.BossWar);

                // 切换战斗场景
                uint sceneID = Singleton<BattleReportData>.Instance.SceneID;
                // SceneID is read after AssignBattleReport, from the same BattleReportData
                // singleton that has just taken the report. The fight-scene config entry for that
                // ID supplies the SceneType passed to the change popup.
                FightSceneInfo info = Singleton<ConfigManager>.Instance.FightSceneConfig.GetInfo(sceneID);
                Singleton<PopupManager>.Instance.ChangeScenePopup.ShowChange((SceneType)info.SceneType, true);
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCBossFightBack, (uint)m_packet.Code);
            }
        }
    }
}
