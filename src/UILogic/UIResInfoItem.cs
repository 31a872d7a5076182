/*
 * Fills one row of five labels from a BattleResInfo, each showing a resource's configured name and
 * its amount.
 */
using Config;
using Data;
using UnityEngine;
using Common;

namespace UILogic
{
    public class UIResInfoItem : UIItemBase
    {
        public UILabel mIronLabel;
        public UILabel mHeavyOilLabel;
        public UILabel mNickelLabel;
        public UILabel mDULabel;
        public UILabel mAmethystLabel;

        public UIResInfoItem() { }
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

        /// <summary>
        /// Any amount below zero gets the NGUI color tag [ff0000] in front, turning the label red;
        /// zero or positive amounts get no tag. For example, Iron of -200 yields the tag, the iron
        /// name, a space and -200.
        /// </summary>
        public void FillData(BattleResInfo resInfo)
        {
            string ironModifyColorTag = resInfo.Iron < 0 ? "[ff0000]" : string.Empty;
            string nickelModifyColorTag = resInfo.Nickel < 0 ? "[ff0000]" : string.Empty;
            string heavyOilModifyColorTag = resInfo.HeavyOil < 0 ? "[ff0000]" : string.Empty;
            string duModifyColorTag = resInfo.DU < 0 ? "[ff0000]" : string.Empty;
            string amethystModifyColorTag = resInfo.Amethyst < 0 ? "[ff0000]" : string.Empty;

            // Display names are read from StoreTypeConfig by supply type on each call.
            string ironName = Singleton<ConfigManager>.Instance.StoreTypeConfig.GetInfo((uint)ESupplyType.Iron).name;
            string nickelName = Singleton<ConfigManager>.Instance.StoreTypeConfig.GetInfo((uint)ESupplyType.Nickel).name;
            string heavyOilName = Singleton<ConfigManager>.Instance.StoreTypeConfig.GetInfo((uint)ESupplyType.HeavyOil).name;
            string duName = Singleton<ConfigManager>.Instance.StoreTypeConfig.GetInfo((uint)ESupplyType.DU).name;
            string amethystName = Singleton<ConfigManager>.Instance.StoreTypeConfig.GetInfo((uint)ESupplyType.Amethyst).name;

            // Amounts are appended with default number formatting, with no abbreviation.
            mIronLabel.text = ironModifyColorTag + ironName + " " +resInfo.Iron;
            mNickelLabel.text = nickelModifyColorTag + nickelName + " " + resInfo.Nickel;
            mHeavyOilLabel.text = heavyOilModifyColorTag + heavyOilName + " " + resInfo.HeavyOil;
            mDULabel.text = duModifyColorTag + duName + " " + resInfo.DU;
            mAmethystLabel.text = amethystModifyColorTag + amethystName + " " + resInfo.Amethyst;
        }
    }
}
