/*
 * Makes an NGUI scroll view move a whole page at a time, where a page is the panel's full width or
 * height. The current page is read back from the panel's clip offset. PageTurning writes a new
 * clip offset, moves the scroll view's transform the opposite way, then reports the page to the
 * single callback set with BindDragStopped. Init runs once, from Start or from whichever paging
 * call comes first. The page count comes from the Grid if it is set, otherwise from the
 * WrapContent's children.
 */
using UnityEngine;

namespace UILogic
{
	public class PageTurningGO : MonoBehaviour
	{
		public UIScrollView ScrollView;
		public UIGrid Grid;
		public UIWrapContent WrapContent;

		// ---------------- Private Variables ----------------
		private bool mInit = false;
		/// <summary>
		/// Page size in pixels, read once in Init from the panel width or height; later panel
		/// resizes are not picked up.
		/// </summary>
		private float mItemLen = 0.0f;

		private void Start()
		{
			CheckWidgets();
			
			if (!mInit)
			{
				mInit = true;
				Init();
			}
		}
		
		private void CheckWidgets()
		{

		}

		private void Init()
		{
			// Assigning rather than adding makes this the scroll view's only stop handler, so a
			// finished drag also reports the page.
			ScrollView.onStoppedMoving = OnDragStopped;
			
			// 水平移动(横向滑动的单位长宽都相同)
			if (ScrollView.movement == UIScrollView.Movement.Horizontal)
			{
				if (Grid == null && WrapContent == null)
				{
					Common.Output.Error("PageTurningGO.Init(), without attach UIGrid or UIWrapContent");
				}
				
				mItemLen = ScrollView.panel.width;
			}
			// 垂直移动(纵向滑动的单位长宽都相同)
			else if (ScrollView.movement == UIScrollView.Movement.Vertical)
			{
				if (Grid == null && WrapContent == null)
				{
					Common.Output.Error("PageTurningGO.Init(), without attach UIGrid or UIWrapContent");
				}
				
				mItemLen = ScrollView.panel.height;
			}
			// other Movement
			else
			{
				Common.Output.Error(string.Format("PageTurningGO.Init(), ScrollView.movement={0} is not [Horizontal] or [Vertical]", ScrollView.movement));
			}
		}

		private int GetCurPage()
		{
			if (!mInit)
			{
				mInit = true;
				Init();
			}
			
			int curPage = 0;
			// 水平移动
			if (ScrollView.movement == UIScrollView.Movement.Horizontal)
			{
				Vector2 panelOffset = ScrollView.panel.clipOffset;
				// Truncates toward zero: with a 400-wide panel and a clip offset of 850, the page
				// is 2.
				curPage = (int)(panelOffset.x / mItemLen);
			}
			// 垂直移动
			else if (ScrollView.movement == UIScrollView.Movement.Vertical)
			{
				// Vertical content advances as clipOffset.y goes negative, which is why the sign
				// is flipped.
				curPage = (int)(-ScrollView.panel.clipOffset.y / mItemLen);
			}
			
			return curPage;
		}
		
		private int GetSumPage()
		{
			int sumPage = 0;
			
			if (Grid != null)
			{
				sumPage = Grid.GetChildList().Count;
			}
			else if (WrapContent != null)
			{
				sumPage = WrapContent.transform.childCount;
			}
			
			return sumPage;
		}

		public void PrePage()
		{
			int curPage = GetCurPage();
			
			// From page 0 this wraps around to the last page, sumPage - 1.
			if (--curPage >= 0)
			{
				PageTurning(curPage);
			}
			else
			{
				int sumPage = GetSumPage();
				PageTurning(sumPage-1);
			}
		}
		
		public void NextPage()
		{
			int curPage = GetCurPage();
			int sumPage = GetSumPage();
			
			// Wraps forward: with 5 pages, calling from page 4 goes to page 0.
			if (++curPage < sumPage)
			{
				PageTurning(curPage);
			}
			else
			{
				PageTurning(0);
			}
		}
		
		public void ScrollSpecialPage(int page)
		{
			int sumPage = GetSumPage();
			
			// Out-of-range requests wrap: too high goes to the first page, negative goes to the
			// last.
			if (page >= sumPage)
			{
				PageTurning(0);
			}
			else if (page < 0)
			{
				PageTurning(sumPage - 1);
			}
			else
			{
				PageTurning(page);
			}
		}
		
		private void PageTurning(int curPage)
		{
			if (!mInit)
			{
				mInit = true;
				Init();
			}
			
			float itemOffset = mItemLen * curPage;
			
			// 水平移动
			if (ScrollView.movement == UIScrollView.Movement.Horizontal)
			{
				ScrollView.panel.clipOffset = new Vector2(itemOffset, 0);
				// The transform moves by the negative of the clip offset so the content stays
				// lined up with the clip region.
				ScrollView.transform.localPosition = new Vector3(-itemOffset, 0, 0);
			}
			// 垂直移动
			else if (ScrollView.movement == UIScrollView.Movement.Vertical)
			{
				ScrollView.panel.clipOffset = new Vector2(0, -itemOffset);
				ScrollView.transform.localPosition = new Vector3(0, itemOffset, 0);
			}
			
			OnDragStopped();
		}
		
		// ---------------- OnDragStopped ----------------
		private OnDragStoppedCallback mOnDragStopped;
		public delegate void OnDragStoppedCallback(int curPage);
		
		private void OnDragStopped()
		{
			if (mOnDragStopped != null)
			{
				int curPage = GetCurPage();
				mOnDragStopped(curPage);
			}
		}
		
		/// <summary>
		/// Replaces any earlier callback, so only one listener is kept.
		/// </summary>
		public void BindDragStopped(OnDragStoppedCallback callback)
		{
			mOnDragStopped = callback;
		}
	}
}
