/*
 * Shows a count badge on one of two labels, chosen by a flag, and hides both while the count is
 * zero. Either public setter can be called before Unity's Start; in that case it calls Start
 * first. Start sets mAlreadyInit before it calls SetTipsVisible, so that nested call does not call
 * Start again.
 */
using UnityEngine;
using Common;

namespace UILogic
{
    public class BuildSeatTipsScript : MonoBehaviour
    {
        public UILabel BuildSeatTipsCountLabel1;
        public UILabel BuildSeatTipsCountLabel2;
        private uint mTipsCount;
        private bool mAlreadyInit;
        /// <summary>
        /// Chooses which label shows the count; true selects the first label.
        /// </summary>
        private bool mShowTipsCount1 = true;

        private void Start()
        {
            if (!mAlreadyInit)
            {
                // 标识已经进行过下面的初始化，否则游戏执行顺序会导致OnAreaChanged中SetTipsVisible逻辑会在此函数之前执行
                mAlreadyInit = true;
                SetTipsVisible(mShowTipsCount1);
            }
        }

        public void SetTipsVisible(bool showTipsCount1)
        {
            if (!mAlreadyInit)
            {
                // Start applies the previous flag first, then this call goes on with the new one.
                Start();
            }

            mShowTipsCount1 = showTipsCount1;
            // The count is unsigned, so this test passes only when the count is exactly zero.
            if (mTipsCount <= 0)
            {
                BitUnity.SetActiveSelf(BuildSeatTipsCountLabel1.gameObject, false);
                BitUnity.SetActiveSelf(BuildSeatTipsCountLabel2.gameObject, false);
            }
            else
            {
                BitUnity.SetActiveSelf(BuildSeatTipsCountLabel1.gameObject, mShowTipsCount1);
                BitUnity.SetActiveSelf(BuildSeatTipsCountLabel2.gameObject, !mShowTipsCount1);
            }
        }

        public void SetTipsCount(uint tipsCount)
        {
            if (!mAlreadyInit)
            {
                Start();
            }

            // Both labels get the same text, so switching the flag needs no text update.
            mTipsCount = tipsCount;
            BuildSeatTipsCountLabel1.text = mTipsCount.ToString();
            BuildSeatTipsCountLabel2.text = mTipsCount.ToString();
            // Refreshes visibility, because the count may have moved to or from zero.
            SetTipsVisible(mShowTipsCount1);
        }
    }
}
