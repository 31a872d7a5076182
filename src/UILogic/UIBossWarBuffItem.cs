/*
 * Shows one boss-war buff row: FillData sets the icon and texts at level 0 and stores the config
 * row, then SetLevel shows the level and the cost of the next level, and the up button sends an
 * upgrade request when there is enough gold. FillData must run before SetLevel, which reads
 * m_info.
 */
using UnityEngine;
using Network;
using Config;
using Common;

namespace UILogic
{
    public class UIBossWarBuffItem : UIItemBase
    {
        #region public成员

        public UISprite m_iconSprite;
        public UILabel m_nameLabel;
        public UILabel m_descLabel;
        public UISprite m_costIconSprite;
        public UILabel m_costCountLabel;
        public UIButtonEx m_upButton;
        BossWarBuffInfo m_info;           //save buff info
		/// <summary>
		/// Cost of the next level, taken from the last SetLevel call that found a config row;
		/// OnClickUp checks gold against it.
		/// </summary>
		uint buffCost;					//buff花费

        #endregion

        #region 基类方法

        public override void CheckWidgets()
        {

        }

        public override void Init()
        {

        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(m_upButton.gameObject).onClick = OnClickUp;
        }
        #endregion

        #region public方法

        public void FillData(BossWarBuffInfo info)
        {
            this.m_iconSprite.spriteName = info.Icon;
            this.m_nameLabel.text = string.Format(info.Name, 0);  // 形如 特攻伤害 Lv.0
            this.m_descLabel.text = info.Desc;
            this.m_costIconSprite.spriteName = info.CostIcon;
            this.m_upButton.isEnabled = true;
            m_info = info;  //为了在下面刷新成另外的等级及时保存index
        }


        /// <summary>
        /// 设置等级
        /// </summary>
        /// <param name="level"></param>
        public void SetLevel(uint level)
        {
            BaseFormulaInfo baseFormulaInfo = Singleton<ConfigManager>.Instance.BaseFormulaConfig.GetInfo();
			uint maxLevel = baseFormulaInfo.MaxBossWarBuffLevel;

			// At or above the max level the name shows "Max" and the button is disabled;
			// m_costCountLabel keeps its previous text.
			if (level >= maxLevel) // 最大等级，没有升级花费
			{
				m_nameLabel.text = string.Format(m_info.Name, "Max");  // 最大值
				m_upButton.isEnabled = false;
			}
			else
			{
				m_nameLabel.text = string.Format(m_info.Name, level);
				m_upButton.isEnabled = true;

				// Shows the price of the next level, e.g. level 2 reads the row for 3; if there is
				// no row, the label and buffCost keep their earlier values.
				uint costLevel = level + 1;
				BossBuffCostInfo bossBuffLvlInfo = Singleton<ConfigManager>.Instance.BossBuffLvlConfig.GetInfo(costLevel);
				if (bossBuffLvlInfo != null)
				{
					m_costCountLabel.text = bossBuffLvlInfo.Cost.ToString();
					buffCost = bossBuffLvlInfo.Cost;
				}
			}
        }
        #endregion

        #region private方法
        private void OnClickUp(GameObject go)
        {
            // With enough gold it shows the wait popup and sends the upgrade for m_info.Index;
            // otherwise it closes the buff popup.
            if (Global.GoldEnough(buffCost))
            {
                PopupManager.Instance.ShowPopup(PopupType.Wait);
                NetworkClient.Instance.SendMsgUpBossGain(m_info.Index);
            }
			else
			{
				PopupManager.Instance.HidePopup(PopupType.BossWarUpBuff);
			}
        }
        #endregion

    }
}
