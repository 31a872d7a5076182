/*
 * Holds inspector references for one points-building widget and lets callers turn dragging on or
 * off for it.
 */
using UnityEngine;
using UILogic;

namespace UILogic
{
	public class PointsBuildingGO : MonoBehaviour
	{
		public UIPlayTween GroundPlayTween;
		public UISprite GroundSprite;
		public UIPlayTween PointsPlayTween;
		public TweenColor PointsTweenColor;
		public BoxCollider PointsBoxCollider;
		public BoxCollider GroundBoxCollider;
		public UISprite PointsSprite;
		public UILabel NameLabel;
		public UILabel SumStarLabel;
		public UISprite PosSprite;
		public UISprite LockSprite;
		
		private void Start()
		{

		}
		
		/// <summary>
		/// Applies the same drag setting, through Global, to both the ground tween's transform and
		/// the points sprite's transform.
		/// </summary>
		public void SetWidgetDragEnabled(bool enabled)
		{
			Global.SetWidgetDragEnabled(GroundPlayTween.transform, enabled);
			Global.SetWidgetDragEnabled(PointsSprite.transform, enabled);
		}
	}
}
