/*
 * Shows one defence troop entry: FillData looks up the tank config by troop ID and sets the name,
 * an "x"-prefixed count, the tank icon and a quality ground sprite, with atlases resolved through
 * AllAtlas; HideItem hides only the quality sprite.
 */
using UnityEngine;
using Config;
using Common;
using Data;
using Logic;

namespace UILogic
{
    public class ArmyWarDefenceTroopItem : UIItemBase
    {
        public UISprite TankSprite;
        public UISprite TankQualitySprite;
        public UILabel TankNameLabel;
        public UILabel TankCountLabel;

        #region 实现基类个抽象函数

        public override void CheckWidgets()
        {
        }

        public void FillData(TroopData troopData)
        {
            TankAttrInfo attrInfo = Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(troopData.ID);

            TankNameLabel.text = attrInfo.Name;
            // The count appears as, e.g., "x12".
            TankCountLabel.text = "x" + troopData.Count.ToString();

            TankSprite.atlas = AllAtlas.Instance.GetAtlas(attrInfo.Icon);
            TankSprite.spriteName = attrInfo.Icon;

            //东西特效的前缀都是TankQualityGround0，1，2，3，4，后面加上Quality就代表不同品质的特效
            string qualityIcon = "TankQualityGround0" + attrInfo.Quality;
            // For Quality 3 the sprite name is TankQualityGround03.
            TankQualitySprite.atlas = AllAtlas.Instance.GetAtlas(qualityIcon);
            TankQualitySprite.spriteName = qualityIcon;
            BitUnity.SetActiveSelf(TankQualitySprite.gameObject, true);               
        }

        public void HideItem()
        {
            BitUnity.SetActiveSelf(TankQualitySprite.gameObject, false); 
        }
        #endregion
    }
}
