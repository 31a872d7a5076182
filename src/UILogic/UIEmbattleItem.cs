/*
 * Shows one tank in a formation slot: its icon, name and count, a frame coloured by quality, and
 * as many stars as the quality value. FillData reads the tank's config by ID, sets every widget,
 * and then stores the given TroopData, which the drag-and-drop code reads to learn the slot
 * position. SetTankFlip mirrors only the tank icon.
 */
using System.Collections.Generic;
using UnityEngine;
using Data;
using Config;
using Common;

namespace UILogic
{
    /// <summary>
    /// 布阵界面单个布阵坦克项
    /// </summary>
    public class UIEmbattleItem : UIItemBase
    {
        #region 定义交互控件
        //坦克图标
        public UISprite m_tankSprite = null;
        //坦克等级框
        public UISprite m_tankQualitySprite = null;
        //坦克数量
        public UILabel m_tankCountLabel = null;
        //坦克名称
        public UILabel m_tankNameLabel = null;
        //坦克星星等级
        public UISprite[] m_starSpriteArray = null;
        #endregion

        #region 定义数据
        /// <summary>
        /// Starts non-null, so TroopData can be read before FillData runs.
        /// </summary>
        private TroopData m_troopData = new TroopData();
        public TroopData TroopData { get { return m_troopData; } }
        #endregion

        #region 方法
        /// <summary>
        /// 检查所有NGUI控件是否已经赋值
        /// </summary>
        public override void CheckWidgets()
        {
            // Hides every star at setup; FillData shows them again through SetStarSprite.
            foreach (UISprite spr in m_starSpriteArray)
            {
                BitUnity.SetActiveSelf(spr.gameObject, false);
            }           
        }

        /// <summary>
        /// 填充单个布阵数据
        /// </summary>
        public void FillData(TroopData troopData)
        {
            TankAttrInfo tankInfo = ConfigManager.Instance.TankAttrConfig.GetInfo(troopData.ID);
            m_tankSprite.spriteName = tankInfo.Icon;
            m_tankNameLabel.text = tankInfo.Name;
            m_tankCountLabel.text = troopData.Count.ToString();
            int tankQuality = (int)tankInfo.Quality;
            SetQualitySprite(tankQuality);
            SetStarSprite(tankQuality);
            // Stored last, after every widget has been set from config.
            m_troopData = troopData;
        }

        /// <summary>
        /// 设置坦克品质框
        /// </summary>
        private void SetQualitySprite(int tankQuality)
        {
            TankGroundColorInfo groundColorInfo = ConfigManager.Instance.TankGroundColorConfig.GetInfo(tankQuality);
            // The config colour is a ';'-separated triple on a 0–255 scale: "255;128;0" becomes
            // (1, 0.502, 0).
            List<string> rgbStr = Global.AnalyzeStr(groundColorInfo.tankGround, ';');
            float r = System.Convert.ToSingle(rgbStr[0]) / 255;
            float g = System.Convert.ToSingle(rgbStr[1]) / 255;
            float b = System.Convert.ToSingle(rgbStr[2]) / 255;
            m_tankQualitySprite.color = new Color(r, g, b);
        }

        /// <summary>
        /// 设置星星品质
        /// </summary>
        private void SetStarSprite(int tankQuality)
        {
            int index = 0;
            foreach (UISprite spr in m_starSpriteArray)
            {
                // Stars are turned on in array order up to the quality value: quality 3 with five
                // stars shows the first three and hides the other two.
                if (index >= tankQuality)
                {
                    BitUnity.SetActiveSelf(spr.gameObject, false);
                }
                else
                {
                    BitUnity.SetActiveSelf(spr.gameObject, true);
                }
                ++index;
            }
        }

        /// <summary>
        /// Flips only the tank icon; the frame, name and stars keep their orientation.
        /// </summary>
        public void SetTankFlip(UIBasicSprite.Flip flip) { m_tankSprite.flip = flip; }
        #endregion
    }
}
