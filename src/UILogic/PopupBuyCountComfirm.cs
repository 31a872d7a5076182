/*
 * Asks the player how many units of a resource to buy with gold, using a slider capped at 100 and
 * at what the current gold affords. ShowTips reads the tip template, opens the popup and sets up
 * the slider. Each slider change goes through UpdateSelectCount, which rewrites the notice and
 * stores the count. Confirm passes that count to the callback set by BindingComfirm and then hides
 * the popup.
 */
using System;
using UnityEngine;
using Config;

namespace UILogic
{
    /// <summary>
    /// <Configuration>
    /// <AutoGenerateBindings>True</AutoGenerateBindings>
    /// <GenerateCBinding>False</GenerateCBinding>
    /// <GenerateLuaBinding>True</GenerateLuaBinding>
    /// <GenerateJSBinding>False</GenerateJSBinding>
    /// <GenerateJSBindingD>False</GenerateJSBindingD>
    /// <SaveBindingsPath>GameRes/scripts/Logic/</SaveBindingsPath>
    /// <OverWriteExistingFiles>True</OverWriteExistingFiles>
    /// </Configuration>
    /// </summary>
    public class PopupBuyCountComfirm : PopupBase
    {
        public UILabel m_NoticeLabel;
        public UILabel m_SumLabel;
        public UIButton m_ComfirmButton;
        public UIButton m_CancelButton;
        public SliderGO m_CountSlider;
        public UILabel m_MaxCountLabel;

        /// <summary>
        /// Callback that receives the chosen count. BindingComfirm sets it, and it is kept across
        /// openings until replaced.
        /// </summary>
        BuyCountComfirmEvent m_OnComfirm;

        String m_Tips       = String.Empty;
        /// <summary>
        /// Chosen count, written by UpdateSelectCount. Confirm calls the callback only when this is
        /// above zero.
        /// </summary>
        Int32 m_BuyCount    = 1;
        UInt32 m_Price      = 1;
        String m_ResName    = String.Empty;
        //构造函数
        public PopupBuyCountComfirm()
        {}
        public override void CheckWidgets()
        {}

        public override void Init()
        {}

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(m_ComfirmButton.gameObject).onClick = OnClickComfirm;
            UIEventListenerEx.Get(m_CancelButton.gameObject).onClick = OnClickCancel;
        }

        public override void Reset()
        { }
        public override void RegisterEvent()
        { }
        public void BindingComfirm(BuyCountComfirmEvent comfirm)
        {
            m_OnComfirm = comfirm;
        }

        public void OnClickComfirm(GameObject go)
        {
            if (m_OnComfirm != null && m_BuyCount > 0)
            { m_OnComfirm(m_BuyCount); }
            Hide();
        }
        public void OnClickCancel(GameObject go)
        {
            Hide();
            Reset();
        }
        public void ShowTips(UInt32 price,String res_name)
        {
            m_Tips                  = Common.Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().BuyResCountTips;
            m_Price                 = price;
            m_ResName               = res_name;
            Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.BuyCountComfirm);
            // The affordable count is gold divided by the unit price, truncated, then capped at
            // 100. For example, 2500 gold at price 30 gives 83, while 50000 gold gives 1666, which
            // is cut to 100.
            Int32 max_count         = (Int32)(Common.Singleton<Data.RoleBaseData>.Instance.Gold / price);
            max_count               = max_count <= 100 ? max_count : 100;
            m_CountSlider.Init(UpdateSelectCount, 100);
            m_CountSlider.ModifyCanSummitCount(max_count);
            // With nothing affordable, the slider and the confirm button are disabled; the other
            // branch turns only the slider back on.
            if (max_count == 0)
            {
                m_CountSlider.AllEnabled = false;
                m_ComfirmButton.enabled = false;
            }
            else
            {
                m_CountSlider.AllEnabled = true;
            }
            m_MaxCountLabel.text    = "Max:" + max_count;
            m_CountSlider.SetStartValue(1);
        }
        void UpdateSelectCount(Int32 count = 1)
        {
            // The template gets {0} total price, {1} count and {2} resource name. For example,
            // count 5 at price 30 fills in 150, 5 and the name.
            m_NoticeLabel.text      = String.Format(m_Tips, m_Price * count, count, m_ResName);
            m_SumLabel.text         = String.Empty + count;
            m_BuyCount              = count;
        }
    }
}
