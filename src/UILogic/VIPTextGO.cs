/*
 * One description line on a VIP page. SetText chooses which marker sprite to show from the line's
 * group and, for upgrade and new lines, prefixes an NGUI color code from config. It then activates
 * the slot. Base lines get no marker and no prefix.
 */
using UnityEngine;

namespace UILogic
{
    public class VIPTextGO : MonoBehaviour
    {
        public UISprite TipsPointsSprite;
        public UISprite NewTextSprite;
        public UILabel TextLabel;

        void Start()
        {
        }

        public void SetText(EVIPDescType type, string desc)
        {
            Config.ColorInfo colorInfo = Common.Singleton<Config.ConfigManager>.Instance.ColorConfig.GetInfo();
            string tipsDesc = string.Empty;

            switch (type)
            {
                case EVIPDescType.BaseDesc:
                    SetSpriteVisible(false , false);
                    break;
                case EVIPDescType.UpDesc:
                    SetSpriteVisible(true , false);
                    tipsDesc = colorInfo.VIPTipsDesc;
                    break;
                case EVIPDescType.NewDesc:
                    SetSpriteVisible(false , true);
                    tipsDesc = colorInfo.VIPNewDesc;
                    break;
            }
            
            // "[-]" closes an NGUI color block; for base lines tipsDesc is empty, so the closing
            // tag follows plain text.
            TextLabel.text = tipsDesc + desc + "[-]";
            gameObject.SetActive(true);
        }

        private void SetSpriteVisible(bool tipsS , bool newS)
        {
            TipsPointsSprite.gameObject.SetActive(tipsS);
            NewTextSprite.gameObject.SetActive(newS);
        }
    }
}
