/*
 * A floating tip that destroys its own GameObject once its animation clip's length in time has
 * passed.
 */
using UnityEngine;
using Data;

namespace UILogic
{
    public class UIUpFlyTipsItem : UIItemBase
    {
        public UISprite TipsSprite;
        public UILabel TipsLabel;
        public Animation TipsAni;


        public override void CheckWidgets()
        {

        }

        public override void Init()
        {
            // Starts a timer as long as the animation clip, and its callback destroys this object;
            // Init must therefore run to remove the tip.
            Common.Singleton<Common.TimerManager>.Instance.CreateTimer(OnFinishedTipsAni, TipsAni.clip.length, 0f);
        }

        public override void BindingEvent()
        {
        }

        public override void Reset()
        {
        }

        private void OnFinishedTipsAni(int deltaSeconds)
        {
            GameObject.Destroy(gameObject);
        }

        public void SetTips(string tips)
        {
            TipsSprite.gameObject.SetActive(true);
            TipsLabel.text = tips;
        }
    }
}
