/*
 * A centring list entry for gathered resources. The item list and the refresh come from
 * GatherResScript.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;


namespace UILogic
{
	public class UIGatherResItem : AutoCenterItem<UIGatherResItem>
    {
		/// <summary>
		/// 初始化AutoCenterItem
		/// </summary>
		public override void InitAutoCenterItem(UIScrollView scrollView, float tablePaddingY)
		{
			// Stores the scroll view and padding before the setup sequence, so later steps can use
			// them.
			mScrollView = scrollView;
			mTablePaddingY = tablePaddingY;
			CheckWidgets();
			Init();
			BindingEvent();
			Reset();
		}
		
		/// <summary>
		/// 获取节点列表(回调)
		/// </summary>
		/// <returns>节点列表</returns>
		protected override List<UIGatherResItem> GetAllItemList()
		{
			// The base class uses this to get the current item list and to refresh every item.
			return GatherResScript.Instance.GetGatherResItemList();
		}
	
		/// <summary>
		/// 刷新节点(回调)
		/// </summary>
		protected override void RefreshAllItem()
		{
			GatherResScript.Instance.RefreshAllItem();
		}
	}
}
