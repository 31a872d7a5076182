/*
 * Fills one reward row: the army name, the occupied points, the reward goods and the buff texts.
 * FillData stores the army id and picks a reward index. When the points connect, the index is the
 * configured line reward; otherwise it comes from the reward rule for the point count. The goods
 * slots and the buff labels are both filled from the ArmyWarRewardInfo at that index.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Config;
using Data;

namespace UILogic
{
    public class UIArmyWarRewardItem : UIItemBase
    {
        public UISprite GroundSprite;
        public UILabel ArmyNameLabel;
        public UILabel OccupyPointLabel;
        public UILabel BuffTimeLabel;
        public UILabel BuffUpOutputLabel;
        public SingleGoodsGO[] RewardArray;

        /// <summary>
        /// An ArmyID of 0 marks a placeholder row, which GetRewardItemIndex in UIArmyWarResultItem
        /// treats as free for reuse.
        /// </summary>
        private ulong mArmyID;

        public int Height
        {
            get
            {
                return GroundSprite.height;
            }
        }

        public ulong ArmyID
        {
            get
            {
                return mArmyID;
            }
        }

        public override void CheckWidgets()
        {
            foreach (var item in RewardArray)
            {
            }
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

        private uint GetRewardIndex(bool pointIsConnectLine, int pointCount)
        {
            // The line reward applies only when the points connect. Otherwise it is replaced by
            // the rule entry whose key is pointCount.
            uint rewardIndex = ConfigManager.Instance.ArmyWarFormulaConfig.GetInfo().LineReward;
            if (!pointIsConnectLine)
            {
                ArmyWarRewardRuleInfo info = ConfigManager.Instance.ArmyWarRewardRuleConfig.GetInfo((uint)pointCount);
                rewardIndex = info.RewardIdx;
            }

            return rewardIndex;
        }

        private void FillRewardInfo(uint rewardIndex)
        {
            ArmyWarRewardInfo rewardInfo = ConfigManager.Instance.ArmyWarRewardConfig.GetInfo(rewardIndex);
            int itemIndex = 0;

            // Slots fill in order: props, then tanks, then gold, and every slot left over is
            // hidden. Example: 2 props, 1 tank, gold 500 and 6 slots put props in slots 0 and 1,
            // the tank in 2 and gold in 3, and hide 4 and 5. Both lists are parsed with ';' and
            // '*' as separators.
            List<RewardGoodsInfo> itemList = Global.GetPropList(rewardInfo.Item, ';', '*');
            if (itemList != null)
            {
                foreach (RewardGoodsInfo item in itemList)
                {
                    RewardArray[itemIndex++].InitGoods(EGoodsType.Prop, item.ID, item.Count);
                }
            }

            List<RewardGoodsInfo> tankList = Global.GetTankList(rewardInfo.Tank, ';', '*');
            if (tankList != null)
            {
                foreach (RewardGoodsInfo tank in tankList)
                {
                    RewardArray[itemIndex++].InitGoods(EGoodsType.Tank, tank.ID, tank.Count);
                }
            }

            if (rewardInfo.Gold > 0)
            {
                RewardArray[itemIndex++].InitGoods(EGoodsType.Gold, 0, rewardInfo.Gold);
            }

            for (int index = itemIndex; index < RewardArray.Length; ++index)
            {
                RewardArray[index].gameObject.SetActive(false);
            }
        }

        private void FillPointInfo(string armyName, List<uint> pointIDList)
        {
            string pointName = string.Empty;

            // Each point name is followed by ';', so points A and B give "A;B;". An empty list
            // leaves the string empty and shows the nil string.
            foreach (uint id in pointIDList)
            {
                ArmyWarPointInfo point = ConfigManager.Instance.ArmyWarPointConfig.GetInfo(id);
                pointName = pointName + point.Name + ";";
            }

            if (string.IsNullOrEmpty(pointName))
            {
                SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                OccupyPointLabel.text = singleInfo.nilStr;
            }
            else
            {
                OccupyPointLabel.text = pointName;
            }
        }

        private void FillBuffInfo(uint index)
        {
            ArmyWarRewardInfo rewardInfo = ConfigManager.Instance.ArmyWarRewardConfig.GetInfo(index);
            // The buff string is split on ';' and '*'. The even-position list gives the buff IDs
            // and the uneven-position list gives rate values.
            AnalyticCellData buffInfo = Global.AnalyzeStrByTwoSymbol(rewardInfo.Buff, ';', '*');
            List<string> buffIDList = buffInfo.GetEvenDataList();
            List<string> buffTimeRate = buffInfo.GetUnevenDataList();

            uint buffTime = 0;
            string upOutPutStr = string.Empty;
            for (int i = 0; i < buffIDList.Count; ++i)
            {
                uint buffID = Convert.ToUInt32(buffIDList[i]);
                BuffInfo buff = ConfigManager.Instance.BuffConfig.GetInfo(buffID);
                // The time comes from the first buff that has a non-zero BuffTime; later buffs do
                // not change it.
                if (buffTime <= 0)
                {
                    buffTime = buff.BuffTime;
                }

                uint buffEffectID = Convert.ToUInt32(buff.Effects);
                BuffEffectInfo buffEffect = ConfigManager.Instance.BuffEffectConfig.GetInfo(buffEffectID);
                // ApplyValue goes through SaveNBitDecimal with 2, is multiplied by 100 and gets a
                // '%' sign. The result is placed into the buff's description format, and each
                // description ends with ';'.
                string upOutput = Global.SaveNBitDecimal((float)buffEffect.ApplyValue, 2) * 100 + "%";
                upOutPutStr = upOutPutStr + string.Format(buff.buffDesc, upOutput) + ";";
            }

            if (buffTime > 0)
            {
                SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                // Only the first rate value is used. The shown time is buffTime multiplied by it:
                // a BuffTime of 3600 and a rate of 2 give 7200 before formatting.
                int rate = Convert.ToInt32(buffTimeRate[0]);
                BuffTimeLabel.text = string.Format(singleInfo.ArmyWarBuffTime, Global.ToChineseFormatTime(buffTime * rate));
            }
            else
            {
                BuffTimeLabel.text = string.Empty;
            }

            BuffUpOutputLabel.text = upOutPutStr;
        }

        public void FillData(int index, ArmyWarResultData data, int pointCount)
        {
            mArmyID = data.ArmyID;

            // Rows at odd indexes switch to the "Alpha" sprite; rows at even indexes keep their
            // current sprite.
            if (index % 2 != 0)
            {
                GroundSprite.spriteName = "Alpha";
            }

            if (data.ArmyID != 0)
            {
                ArmyNameLabel.text = data.ArmyName;
            }
            else
            {
                SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                ArmyNameLabel.text = singleInfo.nilStr;
            }

            FillPointInfo(data.ArmyName, data.PointIDList);

            uint rewardIndex = GetRewardIndex(data.PointIsConnectLine, pointCount);
            FillRewardInfo(rewardIndex);
            FillBuffInfo(rewardIndex);
        }

        public void AdjustItemWidth(int itemWidth)
        {
            GroundSprite.width = itemWidth;
        }
    }
}
