/*
 * Fills one row of the Kafka activity ranking with rank, name, level, formatted power and score.
 * The player's own row uses the highlight background and a plain number. Other rows use a medal
 * sprite for ranks 1 to 3 and a plain number from rank 4 on.
 */
namespace UILogic
{
    using Logic;
    using UnityEngine;

    public class UIKafkaRankingItem : UIItemBase
    {
        public UISprite ItemSprite;
        public UILabel RankingLabel;
        public UISprite RankingSprite;
        public UILabel NameLabel;
        public UILabel LvlLabel;
        public UILabel PowerLabel;
        public UILabel GoodsLabel;

        public UIKafkaRankingItem()
        {
        }

        public override void BindingEvent()
        {
        }

        public override void CheckWidgets()
        {
        }

        public void FillData(bool isOneself, int ranking, ActivityKaFuKa.RankParam rankingInfo)
        {
            Config.IconInfo info = Common.Singleton<Config.ConfigManager>.Instance.IconConfig.GetInfo();
            if (isOneself)
            {
                this.ItemSprite.spriteName = info.RankingIsOneself;
                // The player's own row always shows the number, even at ranks 1 to 3; e.g. ranking
                // 2 shows "2" with the sprite hidden.
                this.RankingSprite.gameObject.SetActive(false);
                this.RankingLabel.text = ranking.ToString();
            }
            else
            {
                this.ItemSprite.spriteName = info.RankingNotOneself;
                this.RankingSprite.gameObject.SetActive(true);
                this.RankingLabel.text = string.Empty;
                // Ranks 1, 2 and 3 take their icons from IconConfig and leave the label empty;
                // e.g. ranking 5 hides the sprite and shows "5".
                switch (ranking)
                {
                    case 1:
                        this.RankingSprite.spriteName = info.IconRanking1;
                        break;

                    case 2:
                        this.RankingSprite.spriteName = info.IconRanking2;
                        break;

                    case 3:
                        this.RankingSprite.spriteName = info.IconRanking3;
                        break;

                    default:
                        this.RankingSprite.gameObject.SetActive(false);
                        this.RankingLabel.text = ranking.ToString();
                        break;
                }
            }
            this.NameLabel.text = rankingInfo.name;
            this.LvlLabel.text = rankingInfo.lvl.ToString();
            // Power goes through Global.PowerToFormatString, while level and score use plain
            // ToString.
            this.PowerLabel.text = Global.PowerToFormatString<ulong>(rankingInfo.fight);
            this.GoodsLabel.text = rankingInfo.score.ToString();
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }
    }
}
