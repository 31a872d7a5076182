/*
 * Expandable list items that, when opened, scroll their NGUI scroll view so the opened item lands
 * at a computed position. A click toggles the item's extend flag and, when opening, sums the
 * heights of all visible items to derive a target scroll bar value between 0 and 1. When the
 * content scale tween finishes, a closed item hides its content and refreshes the list. An opened
 * item instead starts a repeating timer that steps the scroll bar toward the target, rechecks the
 * result, and finally calls CenterOverCallback. Subclasses supply the scroll view, the item list
 * and the refresh.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;

namespace UILogic
{ 
    /// <summary>
    /// The non-generic base lets the generic class read other items' sprites and extend state
    /// through the T constraint.
    /// </summary>
    public abstract class AutoCenterItemBase : UIItemBase
    {
        public UISprite mItemSprite;
        public UISprite mContentSprite;

        protected bool mIsExtend = false;

        public bool ItemIsExtend()
        {
            return mIsExtend;
        }
    }

    public class AutoCenterItem<T> : AutoCenterItemBase where T : AutoCenterItemBase
    {
        /// <summary>
        /// Timer period in seconds for each scroll step; with the 0.2 s tween this gives 20 steps.
        /// </summary>
        private const float cScaleInterval = 0.01f;

        public TweenScale mContentTweenScale;
        public UIToggleEx mItemToggle;
        public UIPlayTween mExtendPlayTween;

        //ListScrollView控制的滚动区域
        protected UIScrollView mScrollView;
        protected float mTablePaddingY;

        /// <summary>
        /// Target scroll bar value set by OnClickItem and read by BeginAutoCenter when the tween
        /// ends.
        /// </summary>
        private float mScrollEndValue;
        private float mPerUpdateAddValue;
        /// <summary>
        /// Signed distance still to scroll; each step subtracts mPerUpdateAddValue from it.
        /// </summary>
        private float mExtendItemScrollValue;

        /// <summary>
        /// Subclasses are expected to override this, GetAllItemList and RefreshAllItem; the base
        /// versions only log an error.
        /// </summary>
        public virtual void InitAutoCenterItem(UIScrollView scrollView, float tablePaddingY)
        {
            Common.Output.Error("Sub Class without override InitAutoCenterItem()");
        }

        protected virtual List<T> GetAllItemList()
        {
            Common.Output.Error("Sub Class without override GetAllItemList()");
            return new List<T>();
        }

        protected virtual void RefreshAllItem()
        {
            Common.Output.Error("Sub Class without override RefreshAllItem()");
        }

        protected virtual void CenterOverCallback()
        {

        }

        #region 实现基类个抽象函数

        public override void CheckWidgets()
        {

        }

        public override void Init()
        {
            // Sets the tween length that BeginAutoCenter divides into scroll steps.
            mContentTweenScale.duration = 0.2f;
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mItemSprite.gameObject).onClick = OnClickItem;

            mContentTweenScale.AddOnFinished(OnFinishedTweenScale);
        }

        public override void Reset()
        {

        }
        #endregion

        #region 响应事件及函数

        //获取点击的Item的Position，计算到容器Panel顶部的绝对距离
        //根据此值，重置UIScrollView内部的UIPanel的clipOffset值
        //可以保证在展开Item时，Item最顶部保持在一个固定位置
        private void OnClickItem(GameObject go)
        {
            mScrollEndValue = 0;

            List<T> itemList = GetAllItemList();
            float totalHeight = 0f;
            float endPositionY = 0; //展开的Item，到容器Panel顶部的绝对距离
            foreach (T item in itemList)
            {
                if (NGUITools.GetActive(item.mItemSprite) == false)
                {
                    continue;
                }
                if (go == item.mItemSprite.gameObject)  //找到点击的Item
                {
                    // Clicking an already open item closes it and returns without recomputing the
                    // target.
                    mIsExtend = !mIsExtend;
                    if (mIsExtend == false)
                    {
                        return;
                    }
                    endPositionY = totalHeight; //保存点击的Item的Position
                }

                Vector3 pos = item.mContentSprite.transform.localPosition;
                // An item's height is the gap from its header sprite to its content sprite, plus
                // the content height when extended, plus twice the table padding; the clicked
                // item's flag is already flipped, so its content counts.
                int relativeHeight = (int)Mathf.Abs(pos.y - item.mItemSprite.transform.localPosition.y); //计算ItemSprite和在本地坐标上的绝对差值
                //计算点击头像也会在主容器列表用占据高度
                int content_delta_height = 0;
                if (item.ItemIsExtend() == false)
                {
                    content_delta_height = relativeHeight;
                }
                else
                {
                    content_delta_height = relativeHeight + item.mContentSprite.height;
                }

                //累加此Item的高度信息，以供后续ScrollBar的计算
                totalHeight += content_delta_height + mTablePaddingY * 2;                   
            }
            // Example: items totalling 1000 with the clicked one starting at 300 in a 600-high
            // panel give 300/400 = 0.75; results outside 0..1 are clamped below.
            mScrollEndValue = endPositionY / (totalHeight - mScrollView.panel.height);
            //这里要做limit到1，否则UIPanel的位置会偏下
            if (mScrollEndValue > 1)
            {
                mScrollEndValue = 1;
            }
            //这里要做limit到0，否则UIPanel的位置会偏上
            else if (mScrollEndValue < 0)
            {
                mScrollEndValue = 0;
            }
        }

        private void OnFinishedTweenScale()
        {
            // Runs at the end of the tween in either direction.
            if (mIsExtend == false)
            {
                mContentSprite.gameObject.SetActive(false);
                RefreshAllItem();
            }
            else
            {
                BeginAutoCenter();
            }
        }

        private void BeginAutoCenter()
        {
            //保证起始值始终在0-1之间
            if (mScrollView.verticalScrollBar.value > 1)
            {
                mScrollView.verticalScrollBar.value = 1;
            }
            else if (mScrollView.verticalScrollBar.value < 0)
            {
                mScrollView.verticalScrollBar.value = 0;
            }       

            //首次计算滑动的差值
            mExtendItemScrollValue = mScrollEndValue - mScrollView.verticalScrollBar.value;
            // Splits the remaining distance into duration/interval steps, e.g. 0.5 over 20 steps
            // gives 0.025 per step; the sign of the distance chooses which update watches for the
            // end.
            mPerUpdateAddValue = mExtendItemScrollValue / (mContentTweenScale.duration / cScaleInterval);
            if (mExtendItemScrollValue >= 0)
            {
                Singleton<TimerManager>.Instance.CreateTimer(UpdateSubScrollBarValue, 0, cScaleInterval);
            }
            else
            {
                Singleton<TimerManager>.Instance.CreateTimer(UpdateAddScrollBarValue, 0, cScaleInterval);
            }
        }

        private void ChangeScrollBarValue()
        {
            mExtendItemScrollValue -= mPerUpdateAddValue;
            mScrollView.verticalScrollBar.value += mPerUpdateAddValue;
        }

        private void UpdateSubScrollBarValue(int deltaSeconds)
        {      
            // Stops once the positive distance has been used up, then checks how close the bar
            // came in AdjustOffset.
            if (mExtendItemScrollValue <= 0)
            {
                Singleton<TimerManager>.Instance.KillTimer(UpdateSubScrollBarValue);

                AdjustOffset();
                return;
            }
            ChangeScrollBarValue();
        }

        private void UpdateAddScrollBarValue(int deltaSeconds)
        {
            if (mExtendItemScrollValue >= 0)
            {
                Singleton<TimerManager>.Instance.KillTimer(UpdateAddScrollBarValue);

                AdjustOffset();
                return;
            }
            ChangeScrollBarValue();
        }

        private void AdjustOffset()
        {
            //理论上，计算的值与本地值相差一个delta值，需要重新计算展开物体到顶部的绝对高度
            if ((Mathf.Abs(mScrollView.verticalScrollBar.value - mScrollEndValue)) > 0.001f)
            {
                // More than 0.001 from the target: recompute the step from the bar's actual value
                // and run again.
                BeginAutoCenter();
            }
            else 
            {
                // Snaps exactly onto the target, then kills any pending callback timer before
                // creating one, so only one delayed callback is pending.
                mScrollView.verticalScrollBar.value = mScrollEndValue;

                Singleton<TimerManager>.Instance.KillTimer(DelayCenterOverCallback);
                Singleton<TimerManager>.Instance.CreateTimer(DelayCenterOverCallback, cScaleInterval, 0);
            }
        }

        private void DelayCenterOverCallback(int deltaSeconds)
        {
            CenterOverCallback();
        }

        public void RefreshItem()
        {
            mItemSprite.alpha = 0;
            mItemSprite.alpha = 1;
            mContentSprite.alpha = 0;
            mContentSprite.alpha = 1;
        }

        /// <summary>
        /// Switches both the expand tween and the header collider, so a disabled item ignores
        /// clicks.
        /// </summary>
        public void SetExtendItem(bool canExtend)
        {
            if (mExtendPlayTween != null)
            {
                mExtendPlayTween.enabled = canExtend;
            }
            BoxCollider col = mItemSprite.GetComponent<BoxCollider>();
            if (col != null)
            {
                col.enabled = canExtend;
            }
        }

        public void ShrinkItem()
        {
            if (mExtendPlayTween != null && mItemToggle != null)
            {      
                // Acts only while the content is showing: it clears the flag and toggle, rewinds
                // the tween, and hides the content at once without animating.
                if (mContentSprite.gameObject.activeSelf == true)
                {
                    mIsExtend = false;
                    mItemToggle.value = false;
                    mContentTweenScale.ResetToBeginning();
                    mContentSprite.gameObject.SetActive(false);
                }
            }
        }
        #endregion
    }
}
