/*
 * Fills one exchange line: up to three input slot icons and, in the fourth sprite, the reward tank
 * with its count. Inputs come from Pos1 to Pos3 of the exchange entry, with icons from the slot
 * icon config. The reward comes from the entry's RewardTank string, which holds a tank ID and a
 * count separated by '='.
 */
using Config;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UILogic
{
    public class ExchangeLineGO : MonoBehaviour
    {
        /// <summary>
        /// Index 3, the last of four, is the reward sprite, so TankSpriteArray needs four elements.
        /// </summary>
        private const int cTankPosCount = 4;
        public UILabel CountLabel;
        public UISprite[] TankSpriteArray;

        private void Start()
        {
            foreach (UISprite sprite in TankSpriteArray)
            {
            }
        }

        public void FillConfigInfo(SlotExchangeInfo exchangeInfo)
        {
            // 填坦克位面板数据
            List<uint> slotTankConfigIDList = new List<uint>();
            slotTankConfigIDList.Add(exchangeInfo.Pos1);
            slotTankConfigIDList.Add(exchangeInfo.Pos2);
            slotTankConfigIDList.Add(exchangeInfo.Pos3);
            Dictionary<uint, SlotIconInfo> iconInfoDict = ConfigManager.Instance.SlotIconConfig.GetInfoDict();
            for (int index = 0; index < slotTankConfigIDList.Count; index++)
            {
                uint configID = slotTankConfigIDList[index];
                UISprite sprite = TankSpriteArray[index];
                // A config ID of 0 marks an empty input slot, and its sprite is hidden.
                if (0 == configID)
                {
                    sprite.gameObject.SetActive(false);
                }
                else
                {
                    sprite.gameObject.SetActive(true);
                    // The dictionary indexer throws KeyNotFoundException if the config ID has no
                    // icon entry.
                    String iconString = iconInfoDict[configID].Icon;
                    sprite.atlas = AllAtlas.Instance.GetAtlas(iconString);
                    sprite.spriteName = iconString;
                }
            }

            // For example, "101=2" gives tank ID 101 and a count of 2, shown as "x2".
            List<string> rewardTank = Global.AnalyzeStr(exchangeInfo.RewardTank, '=');
            uint tankID = Convert.ToUInt32(rewardTank[0]);
            string rewardIconString = ConfigManager.Instance.TankAttrConfig.GetInfo(tankID).Icon;
            TankSpriteArray[cTankPosCount - 1].atlas = AllAtlas.Instance.GetAtlas(rewardIconString);
            TankSpriteArray[cTankPosCount - 1].spriteName = rewardIconString;
            // Convert.ToUInt32 throws if the count part is not a valid unsigned number.
            CountLabel.text = "x" + Convert.ToUInt32(rewardTank[1]);
        }
    }
}
