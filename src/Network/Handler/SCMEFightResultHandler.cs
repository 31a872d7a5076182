/*
 * Applies the result of a practice fight. The wait time is always stored first. When IsFight is
 * set, the outcome, troop counts and reward items fill the shared PracticeResultData, and the
 * battle report is loaded for real-time playback. A scene change to the report's fight scene is
 * then shown, and both the fight and exercise UIs get the result. Without a fight, a configured
 * tip is shown and the exercise UI gets 0.0 instead of 5.0.
 */
using System.IO;
using Network;
using Common;
using Common.Utils;
using Config;
using Data;
using Scene;
using UILogic;
using packet;

namespace Network.Handler
{
    public class SCMEFightResultHandler : HandlerBase
    {
        private packet.SCMEFightResult m_packet;

        public SCMEFightResultHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCMEFightResult();
            MessageHandler.Deserialize<packet.SCMEFightResult>(stream, m_packet);
        }

        public override void Process()
        {
            // SetPracticeResult runs before the IsFight branch, so the wait time is stored whether
            // or not a fight took place.
            Singleton<RolePracticeData>.Instance.SetPracticeResult(m_packet.WaitTime);
            if (m_packet.IsFight)
            {
                PracticeResultData practiceResultData = Singleton<RolePracticeData>.Instance.ResultData;
                // The goods list is cleared before adding, so rewards from a previous result do
                // not carry over.
                practiceResultData.ClearGoodsList();
                practiceResultData.IsWin = m_packet.IsWin;
                practiceResultData.IsFight = m_packet.IsFight;
                practiceResultData.SelfTroopCount = m_packet.SelfTroopCnt;
                practiceResultData.SelfLossTroopCount = m_packet.SelfDestroyTroopCnt;
                practiceResultData.EnemyTroopCount = m_packet.OpponentTroopCnt;
                practiceResultData.EnemyLossTroopCount = m_packet.OpponentDestroyTroopCnt;
                foreach (packet.SCMEFightResult.ItemParam itemParam in m_packet.Items)
                {
                    practiceResultData.AddGoods(itemParam.ID, itemParam.Cnt);
                }

                // SceneID is read from BattleReportData after this assignment, so the fight scene
                // looked up below follows the new report.
                Singleton<BattleReportData>.Instance.AssignBattleReport(m_packet.Report);
                Singleton<UIManager>.Instance.FightUI.FillData(EPlayType.RealTimePlay);
                uint sceneID = Singleton<BattleReportData>.Instance.SceneID;
                FightSceneInfo info = Singleton<ConfigManager>.Instance.FightSceneConfig.GetInfo(sceneID);
                // The configured SceneType number is cast to the SceneType enum for the
                // scene-change popup.
                Singleton<PopupManager>.Instance.ChangeScenePopup.ShowChange((SceneType)info.SceneType, true);
                Singleton<UIManager>.Instance.FightUI.SetPracticeResult(practiceResultData);
                Singleton<UIManager>.Instance.MilitaryExerciseUI.SetPracticeResult(5.0F);
            }
            else
            {
                SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                Singleton<PopupManager>.Instance.ComfirmPopup.ShowTips(singleInfo.WithoutPracticeVictoryTips);
                Singleton<UIManager>.Instance.MilitaryExerciseUI.SetPracticeResult(0.0F);
            }
        }
    }
}
