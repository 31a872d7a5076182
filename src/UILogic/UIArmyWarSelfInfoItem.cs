/*
 * Shows one battle-log row. FillData stores the log entry and builds its description from config
 * format strings, chosen by battle type, by the win flag and, for attacks, by whether the opponent
 * name is empty. The chat button opens the report-send selection for fight logs. The video button
 * replays a report already held in ArmyWarData, or requests it from the server behind a wait
 * popup. Non-fight logs show a tip instead.
 */
using UnityEngine;
using Config;
using Data;
using Network;
using packet;
namespace UILogic
{
    public class UIArmyWarSelfInfoItem : UIItemBase
    {
        public UILabel mDesLabel;
        public UILabel mTime;
        public GameObject mVidioBtn;
        public GameObject m_ChatBtn;
        public UISprite mItemBgSprite;

        /// <summary>
        /// Stays null until FillData runs. In that state the chat button shows the no-log tip and
        /// the video button does nothing.
        /// </summary>
        private ArmyWarLogData mLogInfo;

        public override void CheckWidgets()
        {

        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(m_ChatBtn).onClick = OpenChatPopup;
            UIEventListenerEx.Get(mVidioBtn).onClick = OpenFightPlay;
        }

        private void OpenChatPopup(GameObject go)
        {
            if (mLogInfo != null && mLogInfo.IsFight)
            {
                PopupManager.Instance.SendLegionReportPopup.ShowSendSelect(EReportType.ReportRecord, mLogInfo.LogIndex);
            }
            else
            {
                SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(singleInfo.WithoutBattleLogTips);
            }
        }

        private void OpenFightPlay(GameObject go)
        {
            if (mLogInfo != null)
            {
                if (mLogInfo.IsFight)
                {
                    SCBattleReport data = ArmyWarData.Instance.GetBattleReport(mLogInfo.LogIndex);
                    // When no report is held for this LogIndex, a request for it is sent while the
                    // wait popup stays open.
                    if (data == null)
                    {
                        PopupManager.Instance.ShowPopup(PopupType.Wait);
                        NetworkClient.Instance.SendMsgGetLegionFightLogFight(mLogInfo.LogIndex);
                    }
                    else
                    {
                        // The report is loaded first, so that BattleReportData.SceneID is set
                        // before it picks the fight scene. The fight UI is then set to playback
                        // mode and the scene change starts.
                        BattleReportData.Instance.AssignBattleReport(data);
                        UIManager.Instance.FightUI.FillData(EPlayType.ArmyWarPlayback);
                        uint sceneID = BattleReportData.Instance.SceneID;
                        FightSceneInfo sceneInfo = ConfigManager.Instance.FightSceneConfig.GetInfo(sceneID);
                        PopupManager.Instance.ChangeScenePopup.ShowChange((Scene.SceneType)sceneInfo.SceneType, true);
                    }
                }
                else
                {
                    SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                    FlyTips.ShowSingle(singleInfo.WithoutBattlePlaybackTips);
                }
            }
        }

        public void FillData(ArmyWarLogData data)
        {
            gameObject.SetActive(true);
            string desc = string.Empty;
            mLogInfo = data;
            mTime.text = data.Time;
            ArmyWarPointInfo info = ConfigManager.Instance.ArmyWarPointConfig.GetInfo(data.PointID);
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();

            string pointName = info.Name;

            // For attacks with an empty opponent name, a win uses the point name twice and a loss
            // uses the fail text. For attacks with a named opponent, the success or fail text also
            // takes the opponent and legion names. Defences use the defender success or fail text.
            if (data.BattleType.Equals(ArmyBattleType.Attack))
            {
                if (string.IsNullOrEmpty(data.OpperName))
                {
                    if (data.IsWin)
                    {
                        desc = string.Format(singleInfo.ArmyWarAttackPointInfo, pointName, pointName);
                    }
                    else
                    {
                        desc = string.Format(singleInfo.ArmyWarAttackPointFailInfo, pointName, data.OpperName, data.OpeeLegionName);
                    }
                }
                else
                {
                    if (data.IsWin)
                    {
                        desc = string.Format(singleInfo.ArmyWarAttackPointSuccessInfo, pointName, data.OpperName, data.OpeeLegionName, pointName);
                    }
                    else
                    {
                        desc = string.Format(singleInfo.ArmyWarAttackPointFailInfo, pointName, data.OpperName, data.OpeeLegionName);
                    }
                }
            }
            else
            {
                if (data.IsWin)
                {
                    desc = string.Format(singleInfo.ArmyWarDefenderPointSuccessInfo, data.OpperName, data.OpeeLegionName, pointName);
                }
                else
                {
                    desc = string.Format(singleInfo.ArmyWarDefenderPointFailInfo, data.OpperName, data.OpeeLegionName, pointName, pointName);
                }
            }

            mDesLabel.text = desc;
        }

        public void AdjustItemWidth(int width)
        {
            // The background is drawn 15 units narrower than the given width and keeps its height:
            // 600 gives 585.
            int bgWidth = width - 15;
            mItemBgSprite.SetDimensions(bgWidth, mItemBgSprite.height);
        }
    }

}
