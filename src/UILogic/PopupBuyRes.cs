/*
 * Shows the shop goods that refill one resource store type and keeps their owned counts current.
 * FillData records the type, matches store goods of that type to mall entries by item id, and
 * fills the goods slots in store list order. Show and OwnGoodsChanged refresh the owned count on
 * every slot.
 */
using System;
using UnityEngine;
using Common;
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
    public class PopupBuyRes : PopupBase
    {
		private const Int32 cTypeGoodsCount = 3;

        public UIButton m_CloseButton;
        public BuffGoodsGO[] m_GoodsGOArray;

        uint m_ResType;

        //构造函数
        public PopupBuyRes()
        {}
        public override void CheckWidgets()
        { 
            foreach(BuffGoodsGO _GO in m_GoodsGOArray)
            { }
        }

        public override void Init()
        {}

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(m_CloseButton.gameObject).onClick = OnClickCancel;
        }

        public override void Reset()
        { }
        public override void RegisterEvent()
        { }
		
		public void OnClickCancel(GameObject go)
		{ 
			Hide();
			Reset(); 
		}
        public override void Show()
        {
            base.Show();
            SetOwnGoodsCount();
        }
        /// <summary>
        /// Each store item of the type fills at most one slot, because the inner loop stops at the
        /// first mall entry with the same ItemID. Store items with no mall entry are skipped
        /// without using a slot. The array must have enough slots for all matches, since _count
        /// indexes it directly.
        /// </summary>
        public void FillData(EResStoreType resType)
        {
            m_ResType           = (uint)resType;
            var storeGoodsInfoList      = Common.Singleton<ConfigManager>.Instance.StoreGoodsConfig.GetInfoList();
            var mallGoodsInfoDict       = Common.Singleton<ConfigManager>.Instance.MallGoodsConfig.GetInfoDict();
            Int32 _count = 0;
            foreach(StoreGoodsInfo storeGoodsInfo in storeGoodsInfoList)
            {
                if (m_ResType == storeGoodsInfo.type)
                {
                    foreach(MallGoodsInfo mallGoodsInfo in mallGoodsInfoDict.Values)
                    {
                        if (storeGoodsInfo.id == mallGoodsInfo.ItemID)
                        {
                            m_GoodsGOArray[_count++].FillData(mallGoodsInfo.ItemID, mallGoodsInfo.Index);
                            break;
                        }
                    }
                }
            }
            // Owned counts are refreshed right after filling, so new slots start out current.
            SetOwnGoodsCount();
        }
        public void OwnGoodsChanged()
        {
            // Refreshes only while the popup manager reports PopupType.UpdateBuyRes as showing;
            // otherwise Show refreshes the counts on the next opening.
            if (Singleton<PopupManager>.Instance.IsShow(PopupType.UpdateBuyRes))
            {
                SetOwnGoodsCount();
            }
        }
        public void SetOwnGoodsCount()
        {
            foreach(BuffGoodsGO _GO in m_GoodsGOArray)
            {
                _GO.SetOwnGoodsCount();
            }
        }
    }
}
