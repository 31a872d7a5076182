/*
 * Fills one reward row for a rank range: the reward string is parsed into props, tanks and gold,
 * which take the goods slots in that order, leftover slots are hidden, and the rank caption is
 * built from a config template.
 */
using UnityEngine;
using Common;
using Config;

namespace UILogic
{
    public class UIBossWarRewardItem : UIItemBase
    {

        public UILabel RankingLabel;
        public SingleGoodsGO[] GoodsScriptArray;

        #region 基类方法

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public void FillData(uint beginRanking, uint endRanking, string rewardStr)
        {
            gameObject.SetActive(true);

            // reward fill
            CellData data = Global.AnalyzeCellStr(rewardStr, ',', '*');
            int i = 0;
            if (data.PropList.Count > 0)
            {
                for (int j = 0; j < data.PropList.Count; j++)
                {
                    GoodsScriptArray[i++].InitGoods(data.PropList[j]);
                }
            }

            if (data.TankList.Count > 0)
            {
                for (int j = 0; j < data.TankList.Count; j++)
                {
                    GoodsScriptArray[i++].InitGoods(data.TankList[j]);
                }
            }

            if (data.Gold > 0)
            {
                GoodsScriptArray[i++].InitGoods(EGoodsType.Gold, 0, data.Gold);
            }
            for(int j = i; j < GoodsScriptArray.Length; j++)
            {
                GoodsScriptArray[j].gameObject.SetActive(false);
            }
            // ranking fill
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            // A single rank is passed as a number and a range as text, e.g. 4 and 10 give "4-10".
            if (beginRanking == endRanking)
            {
                RankingLabel.text = string.Format(singleInfo.BossWarRewardText, beginRanking);
            }
            else
            {
                string rankingText = string.Format("{0}-{1}", beginRanking, endRanking);
                RankingLabel.text = string.Format(singleInfo.BossWarRewardText, rankingText);
            }
            
        }
        #endregion
    }
}
