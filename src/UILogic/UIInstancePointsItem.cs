/*
 * Renders one entry in the guild instance point list and handles taps on it. FillData picks a
 * locked, in-progress or completed look from the point's Open, Complete and Receive flags and
 * stores the id. A tap on an open, unfinished point records it as CurrentPointsID and requests its
 * info, and UIInstancePointsDetaile.FillData later reads that id. A tap on a completed, unclaimed
 * point requests its reward, first asking for confirmation when info.exchange is above 0.
 */
namespace UILogic
{
    using UnityEngine;

    public class UIInstancePointsItem : UIItemBase
    {
        public UISprite m_itemSprit;
        public UISprite m_lockSprite;
        public UISprite m_iconSprite;
        public UISprite m_boxSprite;
        public UILabel m_nameLabel;
        public UISlider m_hpSlider;
        /// <summary>
        /// Id from the last FillData call; the click handlers use it and PointsID exposes it.
        /// </summary>
        private uint m_pointsID;

        public UIInstancePointsItem()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(this.m_itemSprit.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickItem);
        }

        public override void CheckWidgets()
        {
        }

        public void FillData(uint pointsID)
        {
            Config.LegionCopyInfo info = Common.Singleton<Config.ConfigManager>.Instance.LegionCopyConfig.GetInfo(pointsID);
            Data.GuildInstancePointsData pointsData = Common.Singleton<Data.RoleGuildData>.Instance.InstanceData.GetPointsData(pointsID);
            // Without point data the widgets keep their previous state and only the id is updated.
            if (pointsData != null)
            {
                // The lock overlay does not depend on completion, so a locked point still gets its
                // icon or box below.
                if (pointsData.Open)
                {
                    Common.BitUnity.SetActiveSelf(this.m_lockSprite.gameObject, false);
                }
                else
                {
                    Common.BitUnity.SetActiveSelf(this.m_lockSprite.gameObject, true);
                }
                // A completed point swaps the point icon and HP bar for a reward box. The box
                // sprite shows whether the reward was already received, and the label shows the
                // reward name.
                if (pointsData.Complete)
                {
                    Common.BitUnity.SetActiveSelf(this.m_iconSprite.gameObject, false);
                    if (pointsData.Receive)
                    {
                        this.m_boxSprite.spriteName = info.receiveIcon;
                    }
                    else
                    {
                        this.m_boxSprite.spriteName = info.completeIcon;
                    }
                    Common.BitUnity.SetActiveSelf(this.m_boxSprite.gameObject, true);
                    this.m_nameLabel.text = info.rewardName;
                    Common.BitUnity.SetActiveSelf(this.m_nameLabel.gameObject, true);
                    Common.BitUnity.SetActiveSelf(this.m_hpSlider.gameObject, false);
                }
                else
                {
                    this.m_iconSprite.atlas = AllAtlas.Instance.GetAtlas(info.pointsIcon);
                    this.m_iconSprite.spriteName = info.pointsIcon;
                    Common.BitUnity.SetActiveSelf(this.m_iconSprite.gameObject, true);
                    Common.BitUnity.SetActiveSelf(this.m_boxSprite.gameObject, false);
                    this.m_nameLabel.text = info.Name;
                    Common.BitUnity.SetActiveSelf(this.m_nameLabel.gameObject, true);
                    // HP goes to the slider directly, and NGUI clamps slider values to 0..1.
                    this.m_hpSlider.value = pointsData.HP;
                    Common.BitUnity.SetActiveSelf(this.m_hpSlider.gameObject, true);
                }
            }
            this.m_pointsID = pointsID;
        }

        public override void Init()
        {
        }

        private void OnClickItem(GameObject go)
        {
            Data.GuildInstancePointsData pointsData = Common.Singleton<Data.RoleGuildData>.Instance.InstanceData.GetPointsData(this.m_pointsID);
            if (pointsData != null)
            {
                // Complete keeps the two branches apart, so at most one runs; a locked point or an
                // already received reward does nothing on tap.
                if (pointsData.Open && !pointsData.Complete)
                {
                    // Shows a wait popup and sets CurrentPointsID before sending the request, so
                    // UIInstancePointsDetaile.FillData reads this point.
                    Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
                    Common.Singleton<Data.RoleGuildData>.Instance.InstanceData.CurrentPointsID = this.m_pointsID;
                    Common.Singleton<Network.NetworkClient>.Instance.SendMsgGetLegionCpyInfo(this.m_pointsID);
                }
                if (pointsData.Open && (pointsData.Complete && !pointsData.Receive))
                {
                    Config.LegionCopyInfo info = Common.Singleton<Config.ConfigManager>.Instance.LegionCopyConfig.GetInfo(this.m_pointsID);
                    // A positive exchange value is inserted as {0} into the QuartermasterBoxTips
                    // text, and the request waits for the confirm button; at 0 or below the reward
                    // is requested at once.
                    if (info.exchange > 0)
                    {
                        Common.Singleton<PopupManager>.Instance.TwoButtonPopup.BindingComfirm(new UIEventListener.VoidDelegate(this.OnClickQuartermasterBox));
                        string quartermasterBoxTips = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo().QuartermasterBoxTips;
                        Common.Singleton<PopupManager>.Instance.TwoButtonPopup.ShowTips($"{string.Format(quartermasterBoxTips, info.exchange)}", string.Empty);
                    }
                    else
                    {
                        this.OnClickQuartermasterBox(null);
                    }
                }
            }
        }

        private void OnClickQuartermasterBox(GameObject go)
        {
            // Runs for both the confirm and the direct path: it hides the two-button popup, then
            // records RequestRewardPointsID before sending the reward request for this point.
            Common.Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButton);
            Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Common.Singleton<Data.RoleGuildData>.Instance.InstanceData.RequestRewardPointsID = this.m_pointsID;
            Common.Singleton<Network.NetworkClient>.Instance.SendMsgGetLegionCpyReward(this.m_pointsID);
        }

        public uint PointsID
        {
            get
            {
                return this.m_pointsID;
            }
        }
    }
}
