/*
 * Rules popup that closes on either close target and rewinds its scroll view each time it is
 * shown.
 */
using UnityEngine;
using UILogic;
using Config;

namespace UILogic
{
	public class PopupArmyWarRule : PopupBase
	{
		public GameObject CloseGO;
		public UIScrollView ScrollView;
		
		public override void CheckWidgets()
		{
		}
		
		public override void Init()
		{

		}
		
		public override void BindingEvent()
		{
			// Assignment replaces any other click handler already on these objects.
			UIEventListenerEx.Get(mFullScreenSprite.gameObject).onClick = OnClickClose;
			UIEventListenerEx.Get(CloseGO).onClick = OnClickClose;
		}
		
		public override void Reset()
		{
			
		}
		
		public override void RegisterEvent()
		{
			
		}

		public override void Show()
		{
			base.Show();

			// 设置滑动遮罩到开始位置
			ScrollView.verticalScrollBar.value = 0;
		}
		
		private void OnClickClose(GameObject go)
		{	
			this.Hide();
		}
	}
}
