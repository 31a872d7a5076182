using System.Collections.Generic;
using UnityEngine;
using Common;
using Data;

namespace UILogic
{
    /// <summary>
    /// 部队详情界面: one troop task (marching, returning, gathering or defending): what it does,
    /// its time left, what it carries, and its tanks. Opened from the troop progress bar of the
    /// main screen (closing goes back to the main screen) or from the task list of the formation
    /// screen (closing goes back there).
    /// </summary>
    public class UITroopDetaile : UIBase
    {
        public UIButton CloseButton;
        public UILabel InfoLabel;
        public UILabel SurplusTimeLabel;
        public UILabel LoadLabel;
        public UILabel TroopCountLabel;
        public RewardItem[] TroopItemArray;

        private bool mCloseReturnMain = false;
        private long mSurplusTime;

        #region override function
        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(CloseButton.gameObject).onClick = OnClickClose;
        }

        public override void Reset()
        {
        }

        public override void Hide()
        {
            Singleton<TimerManager>.Instance.KillTimer(UpdateSurplusTime);
            base.Hide();
        }
        #endregion

        private void OnClickClose(GameObject go)
        {
            UIType returnUI = mCloseReturnMain ? UIType.Main : UIType.Embattle;
            // The flag holds for one opening only.
            mCloseReturnMain = false;
            Singleton<UIManager>.Instance.ShowUI(returnUI);
        }

        /// <summary>
        /// Closing goes back to the main screen, for this opening.
        /// </summary>
        public void SetCloseReturnMain()
        {
            mCloseReturnMain = true;
        }

        /// <summary>
        /// 填充部队任务数据
        /// </summary>
        public void FillData(PerformTaskData task)
        {
            Singleton<TimerManager>.Instance.KillTimer(UpdateSurplusTime);
            if (task == null)
            {
                return;
            }

            InfoLabel.text = task.Info;
            LoadLabel.text = Global.ResToDownString(task.Res) + "/" + Global.ResToDownString(task.Load);

            uint sumCount = 0;
            List<TroopData> troopList = task.GetTroopDataList();
            for (int i = 0; i < TroopItemArray.Length; ++i)
            {
                if (i < troopList.Count)
                {
                    TroopData troop = troopList[i];
                    sumCount += troop.Count;
                    TroopItemArray[i].gameObject.SetActive(true);
                    TroopItemArray[i].FillRewardData(Global.GetTankInfo(troop.ID, troop.Count));
                }
                else
                {
                    TroopItemArray[i].gameObject.SetActive(false);
                }
            }
            TroopCountLabel.text = sumCount.ToString();

            mSurplusTime = task.SurplusTime;
            SurplusTimeLabel.text = Global.ToFormatTime(mSurplusTime);
            if (mSurplusTime > 0)
            {
                Singleton<TimerManager>.Instance.CreateTimer(UpdateSurplusTime, 1f, 1f);
            }
        }

        private void UpdateSurplusTime(int deltaSeconds)
        {
            mSurplusTime -= deltaSeconds;
            if (mSurplusTime <= 0)
            {
                mSurplusTime = 0;
                Singleton<TimerManager>.Instance.KillTimer(UpdateSurplusTime);
            }
            SurplusTimeLabel.text = Global.ToFormatTime(mSurplusTime);
        }
    }
}
