/*
 * Drives a three-row slot display that lands on a rewarded tank. LaunchPullRod maps the tank's
 * configured type to a target type and uses the last decimal digit of the tank ID to decide how
 * many rows show that type. The Generate methods build the shared mTargetTypeList. LaunchPullRod
 * then reads it row by row to start each SlotRowGO with a growing delay. StopPullRod stops every
 * row.
 */
using Common;
using Config;
using UnityEngine;

namespace UILogic
{
    public class UITankSlotItem : UIItemBase
    {
        /// <summary>
        /// Last decimal digit of a tank ID, which selects the level: a lower digit means more rows
        /// differ from the reward.
        /// </summary>
        private enum ETankIDLowBit
        {
            Lvl1 = 6,
            Lvl2 = 5,
            Lvl3 = 4,
        }

        private const int cRowGOCount = 3;
        private const int cTargetTypeCount = 4;

        public SlotRowGO[] SlotRowGOArray;

        /// <summary>
        /// Target type per row, index-aligned with SlotRowGOArray; each Generate method clears it
        /// before writing.
        /// </summary>
        System.Collections.Generic.List<ESlotTargetType> mTargetTypeList = new System.Collections.Generic.List<ESlotTargetType>();

        public override void CheckWidgets()
        {
            foreach (var item in SlotRowGOArray)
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

        /// <summary>
        /// Maps the configured tank Type (1 to 4) to a slot target type; any other value logs an
        /// error and falls back to Tank.
        /// </summary>
        private ESlotTargetType GeTargetType(uint tankID)
        {
            uint tankType = Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(tankID).Type;
            switch (tankType)
            {
                case 2:
                    return ESlotTargetType.Tank;
                case 1:
                    return ESlotTargetType.Destroyer;
                case 3:
                    return ESlotTargetType.Artillery;
                case 4:
                    return ESlotTargetType.Rockets;
                default:
                    Common.Output.Error(string.Format("UITankSlotItem.GeTargetType(), tankID={0} is error", tankID));
                    return ESlotTargetType.Tank;
            }
        }
        /// <summary>
        /// Fills all three rows with the reward's own type.
        /// </summary>
        private void GenerateLvl1List(ESlotTargetType targetType)
        {
            mTargetTypeList.Clear();

            for (int targetRowIndex = 0; targetRowIndex < cRowGOCount; targetRowIndex++)
            {
                mTargetTypeList.Add(targetType);
            }
        }

        private void GenerateLvl2List(ESlotTargetType targetType)
        {
            mTargetTypeList.Clear();

            foreach (ESlotTargetType type in System.Enum.GetValues(typeof(ESlotTargetType)))
            {
                if (type != targetType)
                {
                    mTargetTypeList.Add(type);
                }
            }

            // firstTargetType must be read before GenerateLvl1List clears the list, or this pick
            // would be lost.
            int randomFirstIndex = Random.Range(0, mTargetTypeList.Count);
            ESlotTargetType firstTargetType = mTargetTypeList[randomFirstIndex];
            GenerateLvl1List(targetType);
            // One random row is overwritten, so for Tank the result may be Tank, Artillery, Tank.
            int randomTargetTypeIndex = Random.Range(0, cRowGOCount);
            mTargetTypeList[randomTargetTypeIndex] = firstTargetType;
        }

        private void GenerateLvl3List(ESlotTargetType targetType)
        {
            mTargetTypeList.Clear();

            // Assumes the enum has at least three values, so two distinct non-reward types can be
            // drawn.
            foreach (ESlotTargetType type in System.Enum.GetValues(typeof(ESlotTargetType)))
            {
                if (type != targetType)
                {
                    mTargetTypeList.Add(type);
                }
            }

            int randomFirstIndex = Random.Range(0, mTargetTypeList.Count);
            ESlotTargetType firstTargetType = mTargetTypeList[randomFirstIndex];
            // Removing the first pick keeps the second pick different from it.
            mTargetTypeList.Remove(firstTargetType);

            int randomSecondIndex = Random.Range(0, mTargetTypeList.Count);
            ESlotTargetType secondTargetType = mTargetTypeList[randomSecondIndex];

            mTargetTypeList.Clear();
            // The reward type always sits in row 0, followed by the two different types.
            mTargetTypeList.Add(targetType);
            mTargetTypeList.Add(firstTargetType);
            mTargetTypeList.Add(secondTargetType);
        }

        private void GenerateTargetTypeList(uint tankID)
        {
            ESlotTargetType targetType = GeTargetType(tankID);
            // For example, ID 1026 gives 6 (Lvl1), 1025 gives 5 (Lvl2) and 1024 gives 4 (Lvl3).
            uint lowBit = tankID % 10;
            switch (lowBit)
            {
                case (uint)ETankIDLowBit.Lvl1:
                    GenerateLvl1List(targetType);
                    break;
                case (uint)ETankIDLowBit.Lvl2:
                    GenerateLvl2List(targetType);
                    break;
                case (uint)ETankIDLowBit.Lvl3:
                    GenerateLvl3List(targetType);
                    break;
                default:
                    // mTargetTypeList is not cleared here, so it keeps whatever the previous call
                    // left.
                    Common.Output.Error(string.Format("UITankSlotItem.GenerateTargetTypeList(), rewardType={0} is error", lowBit));
                    break;
            }
        }

        public void LaunchPullRod(uint rewardTankID)
        {
            GenerateTargetTypeList(rewardTankID);

            float beginScrollTime = 0f;
            SlotFormulaInfo info = Singleton<ConfigManager>.Instance.SlotFormulaConfig.GetInfo();
            float scrollPitchTime = (float)info.SlotBeginScrollPitchTime;
            
            // Each row i starts at i times the pitch; with a pitch of 0.2 the starts are 0, 0.2
            // and 0.4. SlotRowGOArray needs at least as many entries as the list.
            for (int index = 0; index < mTargetTypeList.Count; index++)
            {
                ESlotTargetType targetType = mTargetTypeList[index];
                SlotRowGO slotRowGO = SlotRowGOArray[index];

                slotRowGO.BeginScroll(targetType, beginScrollTime);

                beginScrollTime += scrollPitchTime;
            }
        }

        public void StopPullRod()
        {
            foreach (var item in SlotRowGOArray)
            {
                item.StopScroll();
            }
        }
    }
}
