/*
 * Renders one row of the boss hurt ranking from a server RankParam: ranks 1 to 3 get a medal
 * sprite and a color prefix from ColorConfig, and other ranks show the number without a color.
 * Name, legion, attack count and a mean/total hurt pair all come from the same entry.
 */
using UnityEngine;
using Common;
using Config;
using packet;

namespace UILogic
{
    public class UIBossWarRankingItem : UIItemBase
    {
        public UISprite m_rankingSprite;       // 排行榜前三
        public UILabel m_rankingLabel;         // 排行
        public UILabel m_nameLabel;            // 玩家名称
        public UILabel m_guildLabel;           // 工会名称
        public UILabel m_numLabel;             // 攻击次数
        public UILabel m_hurtLabel;            // 伤害

        #region 基类方法

        public override void CheckWidgets()
        {

        }

        public override void Init()
        {

        }
        #endregion

        #region public方法
        public void FillData(SCGetBossHurtListBack.RankParam rankData)
        {
            IconInfo iconInfo = Singleton<ConfigManager>.Instance.IconConfig.GetInfo(); // 图标表
            ColorInfo colorInfo = Singleton<ConfigManager>.Instance.ColorConfig.GetInfo();

            // Both rank widgets are hidden first, so a reused row shows only the one the switch
            // turns back on.
            m_rankingSprite.gameObject.SetActive(false);
            m_rankingLabel.gameObject.SetActive(false);

            // Stays empty for ranks above 3, so those texts carry no color prefix.
            string color = string.Empty;
            switch (rankData.Rank)
            {
                case 1:
                    m_rankingSprite.spriteName = iconInfo.IconRanking1;
                    m_rankingSprite.gameObject.SetActive(true);
                    color = colorInfo.First;
                    break;
                case 2:
                    m_rankingSprite.spriteName = iconInfo.IconRanking2;
                    m_rankingSprite.gameObject.SetActive(true);
                    color = colorInfo.Second;
                    break;
                case 3:
                    m_rankingSprite.spriteName = iconInfo.IconRanking3;
                    m_rankingSprite.gameObject.SetActive(true);
                    color = colorInfo.Third;
                    break;
                default:
                    m_rankingLabel.text = rankData.Rank.ToString();
                    m_rankingLabel.gameObject.SetActive(true);
                    break;
            }

            m_nameLabel.text = color + ConvertEx.UTF8ToStr(rankData.Name);
            m_guildLabel.text = color + ConvertEx.UTF8ToStr(rankData.Legion);
            m_numLabel.text = color + rankData.AtkCnt;

            // The mean is integer division of total by attack count; e.g. total 1000 over 4
            // attacks gives 250, shown as "250/1000" after formatting, with the color prefix in
            // front.
            string meanHurt = Global.PowerToFormatString(rankData.TotalHurt / rankData.AtkCnt);
            string totalHurt = Global.PowerToFormatString(rankData.TotalHurt);
            m_hurtLabel.text = string.Format("{0}{1}/{2}", color, meanHurt, totalHurt);
        }

        public void SetVisible(bool isVisible)
		{
			BitUnity.SetActiveSelf(gameObject, isVisible);
        }
        #endregion
    }
}
