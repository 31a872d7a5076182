/*
 * Fills one row of the practice ranking list. The player's own row, matched by role name, gets the
 * highlighted background. Ranks 1 to 3 get an icon and a configured colour string that is put in
 * front of the name, level and power. Rank 0 shows "100+", and any other rank shows its number
 * with the icon hidden.
 */
using Config;
using Data;
using UnityEngine;

namespace UILogic
{
    public class UIPracticeRankingItem : UIItemBase
    {
        public UISprite ItemSprite;
        public UISprite RankingSprite;
        public UILabel RankingLabel;
        public UILabel NameLabel;
        public UILabel LvlLabel;
        public UILabel PowerLabel;

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {

        }

        public override void BindingEvent()
        {
        }

        public override void Reset()
        {
        }

        public void FillData(PracticeRankingData data)
        {
            gameObject.SetActive(true);

            IconInfo iconInfo = Common.Singleton<ConfigManager>.Instance.IconConfig.GetInfo();

            if (data.RoleName == Common.Singleton<RoleBaseData>.Instance.RoleName)
            {
                ItemSprite.spriteName = iconInfo.HighLightListItem;
            }
            else
            {
                ItemSprite.spriteName = iconInfo.NormalListItem;
            }

            // 根据排名显示不同颜色
            ColorInfo colorInfo = Common.Singleton<ConfigManager>.Instance.ColorConfig.GetInfo();
            // Stays empty outside the top three, so those rows' labels get no colour prefix.
            string colorStr = string.Empty;
            // Reactivates the icon and clears the label before the switch, because an earlier call
            // through the default branch may have hidden the icon.
            RankingSprite.gameObject.SetActive(true);
            RankingLabel.text = string.Empty;
            switch (data.Rank)
            {
                case 0:             // 100+
                    // In this case the icon stays active with whatever sprite name it already had.
                    RankingLabel.text = "100+";
                    break;
                case 1:
                    RankingSprite.spriteName = iconInfo.IconRanking1;
                    colorStr = colorInfo.First;
                    break;
                case 2:
                    RankingSprite.spriteName = iconInfo.IconRanking2;
                    colorStr = colorInfo.Second;
                    break;
                case 3:
                    RankingSprite.spriteName = iconInfo.IconRanking3;
                    colorStr = colorInfo.Third;
                    break;
                default:
                    RankingSprite.gameObject.SetActive(false);
                    RankingLabel.text = data.Rank.ToString();
                    break;
            }

            NameLabel.text = colorStr + data.RoleName;
            LvlLabel.text = colorStr + data.Lvl;
            // Power is always shown in its formatted form, with the same colour prefix as the name
            // and level.
            PowerLabel.text = colorStr + Global.PowerToFormatString(data.Power);
        }
    }
}
