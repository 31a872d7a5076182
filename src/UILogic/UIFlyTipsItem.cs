/*
 * A floating tip that shows text on a background, fades and moves by tweens, and destroys itself
 * when the alpha tween finishes. MoveUp lets newer tips push it upward while it is still alive.
 */
using Logic;
using UnityEngine;
using Common;

namespace UILogic
{
    public class UIFlyTipsItem : UIItemBase
    {
        public UISprite mTipsSprite;
        public UILabel mTipsLabel;
        public TweenAlpha mTipsTweenAlpha;
        public TweenPosition mTipsTweener;
        public bool IsOver = false;
        public float OrigDuration = 2;  //默认持续2秒
		/// <summary>
		/// Vertical padding added around the label when the background grows.
		/// </summary>
		int mOffsetHeight = 40;

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
            IsOver = false;
            // The background stays hidden until SetTips supplies text.
            mTipsSprite.gameObject.SetActive(false);
        }

        public override void BindingEvent()
        {
            // The alpha tween's end is the item's end of life, and extra callbacks from
            // AddOnFinished attach to the same tween.
            mTipsTweenAlpha.AddOnFinished(OnFinishedAlpha);
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// 设置组件的持续时间
        /// </summary>
        /// <param name="time"></param>
        public void SetDuration(float time)
        {
            mTipsTweenAlpha.duration = time;
            mTipsTweener.duration = time;
        }

        public void AddOnFinished(EventDelegate.Callback callback)
        {
            mTipsTweenAlpha.AddOnFinished(callback);
        }

        public void SetTips(string tips)
        {
            this.mTipsSprite.gameObject.SetActive(true);

            mTipsLabel.text = tips;
			int labelHeight = mTipsLabel.height;
			// The background grows only if the label is taller. A 70-pixel label on a 60-pixel
			// sprite makes the sprite label-width by 110 pixels.
			if(labelHeight > mTipsSprite.height)
			{
				mTipsSprite.SetDimensions(mTipsLabel.width, labelHeight + mOffsetHeight);
			}
        }

        public void MoveUp(float uplength = 50)
        {
            if ((null != base.gameObject) && !IsOver)
            {
                // The current value and both tween endpoints all shift, so the move continues at
                // the new height instead of snapping back.
                Vector3 currentpos = mTipsTweener.value;
                currentpos.y += uplength;

                mTipsTweener.value = currentpos;
                mTipsTweener.from.y += uplength;
                mTipsTweener.to.y += uplength;
            }
        }

        private void OnFinishedAlpha()
        {
            // The popup's current tip text is reset only in the Game state.
            if (GameState.StateType.Game == Singleton<GameState.GameStateManager>.Instance.CurrState)  //战斗中
            {
                Singleton<PopupManager>.Instance.FlyTipsPopup.ResetCurTipsText();
            }
            
            // IsOver is set before destruction, so MoveUp ignores this item from here on.
            IsOver = true;
            Destroy(base.gameObject);
        }
    }
}
