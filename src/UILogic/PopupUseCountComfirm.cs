/*
 * Asks the player how many of one item to use and hands the chosen count to a callback. The caller
 * binds the callback with BindingComfirm, and ShowTips then prepares the slider, caps the maximum
 * at 100 and opens the popup through PopupManager. The slider reports each new choice to
 * UpdateSelectCount, which rewrites both labels and stores the count that Confirm later passes on.
 */
using UnityEngine;
namespace UILogic
{
    public class PopupUseCountComfirm : PopupBase
    {
        public UILabel m_TipsLabel;
        public UILabel m_SumLabel;
        public UIButton m_ComfirmButton;
        public UIButton m_CancelButton;
        public SliderGO m_CountSlider;
        public UILabel m_MaxCountLabel;
        /// <summary>
        /// Set by BindingComfirm and kept for later shows until it is replaced.
        /// </summary>
        private UseCountComfirmEvent mOnComfirm;
        private string mTips = string.Empty;
        /// <summary>
        /// The last count reported by the slider; it starts at 1.
        /// </summary>
        private int mUseCount = 1;
        private string mGoodsName = string.Empty;

        public override void CheckWidgets()
        {
            
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(m_ComfirmButton.gameObject).onClick = OnClickComfirm;
            UIEventListenerEx.Get(m_CancelButton.gameObject).onClick = OnClickCancel;
        }
        private void OnClickComfirm(GameObject go)
        {
            // The callback is skipped when none is bound or the count is not positive, but the
            // popup hides in every case.
            if (mOnComfirm != null && mUseCount > 0)
            {
                mOnComfirm(mUseCount);
            }
            Hide();
        }
        private void OnClickCancel(GameObject go)
        {
            Hide();
        }
        public void BindingComfirm(UseCountComfirmEvent comfirm)
        {
            mOnComfirm = comfirm;
        }
        public void ShowTips(int maxCount,string goodsName)
        {
            Config.SingleInfo info = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
            mTips = info.UseMultiGoodsTips;            
            mGoodsName = goodsName;
            // Example: maxCount 250 gives a slider range that ends at 100 and a label that reads
            // "Max:100".
            if (maxCount > 100)
            {
                //限制最大显示数为100
                maxCount = 100;
            }
            m_CountSlider.Init(UpdateSelectCount, maxCount);
            // With a maximum of 0 or 1 there is nothing to choose, so the slider is disabled.
            if (maxCount <= 1)
            {
                m_CountSlider.AllEnabled = false;
            }
            else
            {
                m_CountSlider.AllEnabled = true;
            }
            m_MaxCountLabel.text = "Max:" + maxCount;
            m_CountSlider.SetStartValue(1);
            Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.UseCountComfirm);
        }
        void UpdateSelectCount(int count=1)
        {
            // mTips is a format string: {0} receives the count and {1} receives the goods name.
            m_TipsLabel.text = string.Format(mTips, count, mGoodsName);
            m_SumLabel.text = string.Empty + count;
            mUseCount = count;
        }
    }
}
