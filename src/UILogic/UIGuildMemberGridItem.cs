/*
 * Renders one position group in the guild member list. The group has a header with the position
 * text, online and total counts and a change-name button, and below it a grid of pooled member
 * rows. Scroll view, padding and three callbacks tie it to the AutoCenterItem base, and it relies
 * on GuildUI for the sibling group list, for refreshing all groups and for the rank table
 * reposition. Refresh sizes the content sprite to the number of member lines, resets child scales
 * and schedules a delayed reposition. Update also forces a reposition whenever the grid drifts
 * from its starting position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Config;
using Common;
using Network;
using Data;
using Games.GlobeDefine;
using GCGame;

namespace UILogic
{
    public class UIGuildMemberGridItem : AutoCenterItem<UIGuildMemberGridItem>
    {
        /// <summary>
        /// Delay in seconds between Refresh and the TimerReposition it schedules.
        /// </summary>
        private const float cRepositionDelaySeconds = 0.2f;

        public UILabel mPosLabel;
        public UILabel mPosNameLabel;
        public UILabel mMemberCountLabel;
        public UIButton mChangePosButton;
        public UIGrid mGrid;
        public UISprite mShowSprite;
        public UISprite mCloseSprite;
        public UISprite mBgSprite;

        private uint mMemberPos;
        private int mCurMemberCount;
        /// <summary>
        /// Captured in Init from the inherited mContentSprite, and restored whenever the group has
        /// no members.
        /// </summary>
        private int mContentDefalutHeight;
        /// <summary>
        /// Grid local position captured in Init. Update and TimerReposition snap the grid back to
        /// it.
        /// </summary>
        private Vector3 mGridDefalutPosition;        
        private Transform mGridTransform;
        /// <summary>
        /// Pool of member rows. Inactive entries count as free and are reused instead of being
        /// destroyed.
        /// </summary>
        private List<UIGuildMemberInfoItem> mMemberInfoItemList = new List<UIGuildMemberInfoItem>();

#region Unity API
        void Update()
        {
            // Needs Init to have run first, because mGridTransform is null until then. Any drift
            // triggers a reposition of this grid and of the whole rank table on that frame.
            if (mGridTransform.localPosition != mGridDefalutPosition)
            {
                TimerReposition();
            }
        }
#endregion

#region AutoCenterItem
        /// <summary>
        /// Stores the scroll view and padding first, then calls the base class's CheckWidgets,
        /// Init, BindingEvent and Reset, not this class's overrides.
        /// </summary>
        public override void InitAutoCenterItem(UIScrollView scrollView, float tablePaddingY)
        {
            mScrollView = scrollView;
            mTablePaddingY = tablePaddingY;

            base.CheckWidgets();
            base.Init();
            base.BindingEvent();
            base.Reset();
        }

        protected override List<UIGuildMemberGridItem> GetAllItemList()
        {
            return UIManager.Instance.GuildUI.GetMemberGridItemList();
        }

        protected override void RefreshAllItem()
        {
            UIManager.Instance.GuildUI.RefreshAllMemberItem();
        }

        /// <summary>
        /// Once centering ends, Refresh recomputes the content height and schedules the layout
        /// again.
        /// </summary>
        protected override void CenterOverCallback()
        {
            Refresh();
        }
#endregion

#region UIBase
        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
            mGridTransform = mGrid.transform;
            mContentDefalutHeight = mContentSprite.height;
            mGridDefalutPosition = mGridTransform.localPosition;

        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mChangePosButton.gameObject).onClick = OnClickChangePosButton;
            mContentTweenScale.AddOnFinished(OnFinishedTweenScale);
        }

        public override void Reset()
        {
            Refresh();
            // A group stays hidden until FillGridItemData activates it.
            BitUnity.SetActiveSelf(gameObject, false);
        }
#endregion

#region Event
        private void OnFinishedTweenScale()
        {
            // Shows mShowSprite only when the item is extended and at least one member row is
            // active. In every other case, including an empty group, mCloseSprite is shown.
            if(ItemIsExtend())
            {
                foreach (UIGuildMemberInfoItem infoItem in mMemberInfoItemList)
                {
                    if (infoItem.gameObject.activeSelf)
                    {
                        BitUnity.SetActiveSelf(mShowSprite.gameObject, true);
                        BitUnity.SetActiveSelf(mCloseSprite.gameObject, false);
                        return;
                    }
                }
            }

            BitUnity.SetActiveSelf(mShowSprite.gameObject, false);
            BitUnity.SetActiveSelf(mCloseSprite.gameObject, true);
        }

        private void OnClickChangePosButton(GameObject go)
        {
            PopupManager.Instance.ChangePosNamePopup.ShowPopup(mMemberPos);
        }
#endregion
        
        private void Refresh()
        {
            AdjustContentHeight();
            ResetInfoItemScale();
            // Height is set before the grid repositions inside it. Killing the pending timer
            // before creating a new one means several Refresh calls in a row leave a single
            // scheduled reposition.
            mGrid.repositionNow = true;
            Singleton<TimerManager>.Instance.KillTimer(TimerReposition);
            Singleton<TimerManager>.Instance.CreateTimer(TimerReposition, cRepositionDelaySeconds, 0f);
        }

        private void AdjustContentHeight()
        {
            // Ceiling division, e.g. 7 members with maxPerLine 3 gives 2 + 1 = 3 lines. Zero
            // members gives 0 lines and falls back to the default height. maxPerLine must be
            // non-zero because it is the divisor.
            int maxLine = mCurMemberCount / mGrid.maxPerLine + (mCurMemberCount % mGrid.maxPerLine == 0 ? 0 : 1);
            if (maxLine <= 0)
            {
                mContentSprite.height = mContentDefalutHeight;
            }
            else
            {
                // Lines times cellHeight, e.g. 3 lines at a cellHeight of 80 gives 240.
                // Convert.ToInt32 rounds a fractional product to the nearest integer.
                mContentSprite.height = Convert.ToInt32(maxLine * mGrid.cellHeight);
            }
        }

        private void ResetInfoItemScale()
        {
            for (int i = 0; i < mGridTransform.childCount; ++i)
            {
                Transform childTransform = mGridTransform.GetChild(i);
                // Every grid child is reset to unit scale, whether it is active or not.
                childTransform.localScale = Vector3.one;
            }
        }

        /// <summary>
        /// The parameter exists only for the timer callback signature and is unused. Restores the
        /// grid's default position, then has the GuildUI member rank table lay out all groups
        /// again.
        /// </summary>
        private void TimerReposition(int deltaSeconds = 0)
        {
            mGridTransform.localPosition = mGridDefalutPosition;
            UIManager.Instance.GuildUI.mMemberRankTable.RepositionList();
        }

        private UIGuildMemberInfoItem GetIdleMemberInfoItem()
        {
            // Returns the first inactive pooled row. A new row is instantiated from the configured
            // prefab only when every row is active; it is run through its four setup calls in
            // order and added to the pool. Its Reset leaves it hidden until the caller fills it.
            for (int i = 0; i < mMemberInfoItemList.Count; ++i)
            {
                UIGuildMemberInfoItem infoItem = mMemberInfoItemList[i];
                if (!BitUnity.GetActiveSelf(infoItem.gameObject))
                {
                    return infoItem;
                }
            }

            UIItemPrefabInfo itemPrefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            GameObject newObject = NGUITools.AddChild(mGrid.gameObject, ResourcesManager.LoadPrefab(itemPrefabInfo.GuildMemberInfoItem));

            UIGuildMemberInfoItem infoItemComponent = newObject.GetComponent<UIGuildMemberInfoItem>();
            infoItemComponent.CheckWidgets();
            infoItemComponent.Init();
            infoItemComponent.BindingEvent();
            infoItemComponent.Reset();

            mMemberInfoItemList.Add(infoItemComponent);

            mGrid.repositionNow = true;
            return infoItemComponent;
        }

        public void FillGridItemData(uint memberPos, int onlineCount, int memberCount)
        {
            BitUnity.SetActiveSelf(gameObject, true);

            mMemberPos = memberPos;
            mCurMemberCount = memberCount;
            mPosLabel.text = RoleGuildData.Instance.ToPosStr(memberPos);
            mPosNameLabel.text = RoleGuildData.Instance.GetPosName((int)memberPos);
            mMemberCountLabel.text = string.Format("{0}/{1}", onlineCount, memberCount);

            GuildMemberData oneselfData = RoleGuildData.Instance.GetMemberData(RoleBaseData.Instance.ID);
            // Only the role whose own member entry has Position 3 gets the change-name button.
            if (oneselfData.Position == 3u)
            {
                BitUnity.SetActiveSelf(mChangePosButton.gameObject, true);
            }
            else
            {
                BitUnity.SetActiveSelf(mChangePosButton.gameObject, false); 
            }

            // Refresh uses the memberCount just stored, so the content height follows this count
            // and not the number of rows added so far.
            Refresh();
        }
                
        public UIGuildMemberInfoItem AddMember(GuildMemberData memberData)
        {
            // Neither calls Refresh nor changes mCurMemberCount; the layout still follows the
            // count given to FillGridItemData.
            UIGuildMemberInfoItem infoItemComponent = GetIdleMemberInfoItem();
            infoItemComponent.FillData(memberData);
            OnFinishedTweenScale();
            return infoItemComponent;
        }

        public bool RemoveMember(ulong roleID)
        {
            // Only active rows are matched. The match goes back to the pool through Reset, which
            // hides it, and false means no active row had that roleID.
            for (int i = 0; i < mMemberInfoItemList.Count; ++i)
            {
                UIGuildMemberInfoItem infoItem = mMemberInfoItemList[i];
                if (BitUnity.GetActiveSelf(infoItem.gameObject))
                {
                    if (roleID == infoItem.RoleId)
                    {
                        infoItem.Reset();
                        mGrid.repositionNow = true;
                        OnFinishedTweenScale();
                        return true;
                    }
                }
            }

            return false;
        }

        public void RemoveAllMember()
        {
            // Hides every pooled row without destroying any, so later AddMember calls reuse them.
            for (int i = 0; i < mMemberInfoItemList.Count; ++i)
            {
                UIGuildMemberInfoItem infoItem = mMemberInfoItemList[i];
                infoItem.Reset();
            }

            OnFinishedTweenScale();
        }
        
        public void ChangePosName(int pos)
        {
            mPosNameLabel.text = RoleGuildData.Instance.GetPosName(pos);
        }
    }
}
