/*
 * Describes one legion copy: name, reward and icon strings, unlock level and energy cost, plus six
 * tank strings.
 */
using Common;
using UnityEngine;
using Config;

namespace Config
{
    public class LegionCopyInfo
    {
        public uint Idx;
        public string Name;
        public uint legionEXP;                                                  // 联盟基金经验 
        public string pointsIcon;
        public string completeIcon;
        public string receiveIcon;
        public string rewardName;
        public uint unlockLevel;                                                // 解锁军团等级
        public uint exchange;                                                   // 通关需要体力
        /// <summary>
        /// These are six separate fields, Tank0 to Tank5, rather than a collection, so a seventh
        /// slot needs a new field.
        /// </summary>
        public string Tank0;
        public string Tank1;
        public string Tank2;
        public string Tank3;
        public string Tank4;
        public string Tank5;
    }
}
