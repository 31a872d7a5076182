/*
 * Runs the welcome popup, which shows a message, a list of activities and shortcuts to the guild
 * copy and the fight center. FillWelcomeInfo stores the text and a pending-show flag, then fills
 * as many activity rows as the array holds, ordered by InWelcomePriority. It does nothing while a
 * reconnect is in progress. JudgeShow shows the popup once, and only if the flag is set and the
 * newbie gift popup is not open. When the hide finishes, a Lua close callback runs unless a
 * shortcut button or SetIsGotoOtherUI has marked that the player moved to another UI.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UILogic
{    
    public class PopupWelcome : PopupBase
    {
        public UIButton ComfirmButton;

        public UILabel DescLabel;

        public UIButton GuildCopyButton;

        public UIButton FightCenterButton;

        public ItemCenterGO ActivityCenterGO;

        public UIWelcomeItem[] ActivityItemArray;

        /// <summary>
        /// A pending-show flag: FillWelcomeInfo sets it and JudgeShow clears it when it shows the
        /// popup.
        /// </summary>
        private bool mIsShow = false;
        public bool IsShow
        {
            get
            {
                return mIsShow;
            }
        }

        /// <summary>
        /// When true, CompleteHideCallback skips the Lua close call. The shortcut buttons set it,
        /// and SetIsGotoOtherUI can change it from outside.
        /// </summary>
        private bool mIsGotoOtherUI = false;

        public override void CheckWidgets()
        {            
            // Each activity row runs its setup sequence once, here in CheckWidgets.
            foreach (var item in ActivityItemArray)
            {
                item.CheckWidgets();
                item.Init();
                item.BindingEvent();
                item.Reset();
            }
        }

        public override void Init()
        {
            ActivityCenterGO.Init();
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(ComfirmButton.gameObject).onClick = OnClickComfirm;
            UIEventListenerEx.Get(GuildCopyButton.gameObject).onClick = OnClickGuildCopy;
            UIEventListenerEx.Get(FightCenterButton.gameObject).onClick = OnClickFightCenter;
        }
        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        public override void Show()
        {
            SetPanelActive(true);
            // Moves the activity grid back to its origin on each show, so the list starts from the
            // first item.
            ActivityCenterGO.Grid.transform.localPosition = Vector3.zero;
        }

        protected override void CompleteHideCallback()
        {
            if(!mIsGotoOtherUI)
            {
                // Only hides that did not come from a shortcut button reach the Lua side.
                Common.Singleton<LuaScript.CallLuaMethod>.Instance.CloseWelcomePopup();
            }
        }

        #region click event
        private void OnClickComfirm(GameObject go)
        {
            Hide();
        }
        private void OnClickGuildCopy(GameObject go)
        {
            // If the building is not open, the tip names the required center level read from
            // BuildingLandParcelConfig, and the method stops there.
            if (!Global.BuildingAlreadyOpen(Data.EBuildingIndex.ArmyGroup))
            {
                uint levelLimit = Common.Singleton<Config.ConfigManager>.Instance.BuildingLandParcelConfig.GetInfo(14).ReqCenterLevel;
                Config.SingleInfo singInfo = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
                string tips = string.Format(singInfo.GuildCopyNotOpenTips, levelLimit);
                Common.Singleton<PopupManager>.Instance.ComfirmPopup.ShowTips(tips);

                return;
            }

            if (!Common.Singleton<Data.RoleBaseData>.Instance.AlreadyJoinGuild)
            {
                Config.SingleInfo singleInfo = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
                Common.Singleton<PopupManager>.Instance.ComfirmPopup.ShowTips(singleInfo.NotJoinGuildCopyTips);

                return;
            }

            // The Wait popup opens and the request is sent, but this popup is not hidden here.
            Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Common.Singleton<Network.NetworkClient>.Instance.SendMsgGetLegionCpysInfo();
            mIsGotoOtherUI = true;
        }
        private void OnClickFightCenter(GameObject go)
        {
            // If the fight center is not open, the click does nothing.
            if (Global.FightCenterAlreadyOpen())
            {
                Common.Singleton<UIManager>.Instance.MilitaryExerciseUI.ShowMilitaryExercise();
                mIsGotoOtherUI = true;
            }
        }
        #endregion

        private List<Config.ActivityInfo> GetActivityConfigList(List<uint> activityIDList)
        {
            List<Config.ActivityInfo> activityInfoList = new List<Config.ActivityInfo>();
            Dictionary<uint, Config.ActivityInfo> allActivityInfoDict = Common.Singleton<Config.ConfigManager>.Instance.ActivityConfig.GetInfoDict();
            // The outer loop runs over the config and the inner loop over the requested IDs. IDs
            // missing from the config are dropped, and a repeated ID adds the same info more than
            // once.
            foreach (Config.ActivityInfo info in allActivityInfoDict.Values)
            {
                foreach (uint id in activityIDList)
                {
                    if (id == info.ActivityID)
                    {
                        activityInfoList.Add(info);
                    }
                }
            }
            // Sorts by priority in ascending order; for example priorities 3, 1 and 2 end up in
            // the order 1, 2, 3.
            activityInfoList.Sort(delegate(Config.ActivityInfo x, Config.ActivityInfo y)
            {
                return x.InWelcomePriority.CompareTo(y.InWelcomePriority);
            });
            return activityInfoList;
        }

        public void FillWelcomeInfo(bool isShow, string text, List<uint> activityIDList)
        {
            // During a reconnect nothing is changed, including mIsShow and the row contents.
            if (!Common.Singleton<Network.ReconnectServer>.Instance.ReconnectState)
            {
            mIsShow = isShow;
            DescLabel.text = text;
            
                int index = 0;
                List<Config.ActivityInfo> activityInfoList = GetActivityConfigList(activityIDList);
                foreach (Config.ActivityInfo info in activityInfoList)
                {
                    // Activities beyond the array length are ignored, so index ends as the number
                    // of rows filled. For example, 5 activities and 3 slots give 3.
                    if (index < ActivityItemArray.Length)
                    {
                        UIWelcomeItem item = ActivityItemArray[index++];
                        item.FillData(info.ActivityID, info.Icon, info.Name, info.GoToFunction);
                    }
                }
                // Passes the number of rows actually filled.
                ActivityCenterGO.SetShowItem(index, 1);
            }
        }

        public void JudgeShow()
        {
            bool isShowNewbie = Common.Singleton<PopupManager>.Instance.IsShow(PopupType.NewbieGift);
            // The flag is cleared before Show, so later JudgeShow calls do not show the popup
            // again until FillWelcomeInfo sets it.
            if (!isShowNewbie && mIsShow)
            {
                mIsShow = false;
                Show();
            }
        }

        public void SetIsGotoOtherUI(bool isGotoOtherUI)
        {
            mIsGotoOtherUI = isGotoOtherUI;
        }
    }    
}
