/*
 * Fills and drives one entry in an activity list. FillData binds the activity and config IDs,
 * reads display data from the activity config and renames the GameObject so entries sort by
 * SortIndex. The item, tips and goto buttons open the activity's Lua goto function, while claiming
 * shows a wait popup and sends an award event to ActivityManager. SetCanAward swaps the tips and
 * award buttons and can point the whole item at the claim. ActivityStateInfo is a plain holder of
 * an ID, a state and a sub state.
 */
using UnityEngine;
using Common;
using Config;
using Logic;
using LuaScript;


namespace UILogic
{
    public class ActivityStateInfo
    {
        public uint ID
        { get; set; }
        public uint State
        { get; set; }
        public uint SubState
        { get; set; }
    }

    public class UIActivityItem : UIItemBase
    {
        // 七日礼包活动的ID
        private const uint c7DaysActivityID = 1;
        // 通知服务器领奖的事件
        private const uint cServerEventAward = 3;

        public UIButton ItemButton;
        public UISprite IconGroundSprite;
        public UISprite IconSprite;
        public UILabel NameLabel;
        public UILabel DescLabel;
        public UIButton TipsButton;
        public UIButton GotoButton;
        public UIButton AwardButton;

        public GameObject EffectGO;

        /// <summary>
        /// Mirrors whether the effect was last set visible; Init, Reset and FillData clear it.
        /// </summary>
        public bool IsHasNew;

        private uint mConfigID;
        public uint ConfigID
        {
            get
            {
                return mConfigID;
            }
        }

        private uint mActivityID;
        public uint ActivityID
        {
            get
            {
                return mActivityID;
            }
        }

        public override void CheckWidgets()
        {

        }

        public override void Init()
        {
            GotoButton.gameObject.SetActive(false);
            AwardButton.gameObject.SetActive(false);
            IsHasNew = false;
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(ItemButton.gameObject).onClick = OnClickTips;
            UIEventListenerEx.Get(TipsButton.gameObject).onClick = OnClickTips;
            UIEventListenerEx.Get(GotoButton.gameObject).onClick = OnClickTips;
            UIEventListenerEx.Get(AwardButton.gameObject).onClick = OnClickAward;
        }

        public override void Reset()
        {
            IsHasNew = false;

            // Reset hides the item and FillData shows it again.
            Common.BitUnity.SetActiveSelf(gameObject, false);
        }

        private void OnClickTips(GameObject go)
        {
            var activityInfo = ConfigManager.Instance.ActivityConfig.GetInfo(mConfigID);
            Singleton<CallLuaMethod>.Instance.ActivityGoTo(activityInfo.GoToFunction, mActivityID);
        }

        private void OnClickAward(GameObject go)
        {
            // The wait popup comes first; the server event carries event 3 and an empty string.
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            ActivityManager.Instance.OnServerEvent(mActivityID, cServerEventAward, string.Empty);
        }

        /// <summary>
        /// 是否能领奖
        /// </summary>
        /// <param name="canAward">true能领， false不能领</param>
        public void SetCanAward(bool canAward)
        {
            AwardButton.gameObject.SetActive(canAward);
            TipsButton.gameObject.SetActive(!canAward);

            // For example, activity 2 with canAward true sends item clicks to OnClickAward, while
            // activity 1, or any item that cannot claim, sends them to OnClickTips.
            if (canAward && !mActivityID.Equals(c7DaysActivityID))
            {
                UIEventListenerEx.Get(ItemButton.gameObject).onClick = OnClickAward;
            }
            else
            {
                UIEventListenerEx.Get(ItemButton.gameObject).onClick = OnClickTips;
            }
        }

        public void SetGotoButtonShow()
        {
            // The award button is left as it is.
            GotoButton.gameObject.SetActive(true);
            TipsButton.gameObject.SetActive(false);
        }

        public void FillData(uint activityID, uint configID)
        {
            Common.BitUnity.SetActiveSelf(gameObject, true);
            mConfigID = configID;
            mActivityID = activityID;

            var activityInfo = ConfigManager.Instance.ActivityConfig.GetInfo(mConfigID);

            // Zero-padded to three digits, e.g. 7 becomes 007 and 12 becomes 012, so name order
            // matches number order up to 999.
            name = activityInfo.SortIndex.ToString("d3");   //让ActivityItem根据名字排序
            NameLabel.text = activityInfo.Name;
            DescLabel.text = activityInfo.Desc;
            // The atlas is looked up by icon name before the sprite name is set on it.
            IconSprite.atlas = AllAtlas.Instance.GetAtlas(activityInfo.Icon);
            IconSprite.spriteName = activityInfo.Icon;
            SetEffectVisible(false);
        }

        public void SetEffectVisible(bool flag)
        {
            IsHasNew = flag;

            // EffectGO may be unset; IsHasNew is updated either way.
            if(EffectGO != null)
            {
                EffectGO.gameObject.SetActive(flag);
            }
        }

        public GameObject GetAwardButtonGO()
        {
            return AwardButton.gameObject;
        }

        public GameObject GetItemButtonGO()
        {
            return ItemButton.gameObject;
        }
    }
}
