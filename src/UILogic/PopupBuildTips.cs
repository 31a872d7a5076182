/*
 * Fills a tooltip popup that compares a build requirement with what the player has: command center
 * level, iron, heavy oil and nickel. Init records the starting position of each requirement row.
 * ShowTipsPopup then either restores those positions or, when the command center row is hidden,
 * moves the three resource rows up one slot. Each row shows the required amount, the owned amount
 * and a "Hook" or "Fork" sprite, and owned values turn red through the [ff0000] prefix when they
 * fall short. Init must run before ShowTipsPopup, because the row layout relies on the recorded
 * positions.
 */
using System;
using UnityEngine;
using Common;

namespace UILogic
{
    /// <summary>
    /// <Configuration>
    /// <AutoGenerateBindings>True</AutoGenerateBindings>
    /// <GenerateCBinding>False</GenerateCBinding>
    /// <GenerateLuaBinding>True</GenerateLuaBinding>
    /// <GenerateJSBinding>False</GenerateJSBinding>
    /// <GenerateJSBindingD>False</GenerateJSBindingD>
    /// <SaveBindingsPath>GameRes/scripts/Logic/</SaveBindingsPath>
    /// <OverWriteExistingFiles>True</OverWriteExistingFiles>
    /// </Configuration>
    /// </summary>
    public class PopupBuildTips : PopupBase
    {
        public UISprite mCmdCenterGroundSprite;
        public UISprite mIronGroundSprite;
        public UISprite mHeavyOilGroundSprite;
        public UISprite mNickelGroundSprite;
        public UISprite mIronSprite;
        public UISprite mHeavyOilSprite;
        public UISprite mNickelSprite;
        public UILabel mCmdCenterNameLabel;
        public UILabel mIronNameLabel;
        public UILabel mHeavyOilNameLabel;
        public UILabel mNickelNameLabel;
        public UILabel mReqCmdCenterLvlLabel;
        public UILabel mReqIronLabel;
        public UILabel mReqHeavyOilLabel;
        public UILabel mReqNickelLabel;
        public UISprite mCmdCenterLvlIsEnoughSprite;
        public UISprite mIronIsEnoughSprite;
        public UISprite mHeavyOilIsEnoughSprite;
        public UISprite mNickelIsEnoughSprite;
        public UILabel mOwnCmdCenterLvlLabel;
        public UILabel mOwnIronLabel;
        public UILabel mOwnHeavyOilLabel;
        public UILabel mOwnNickelLabel;

        /// <summary>
        /// These hold full local positions of the four rows, despite the Y in their names;
        /// ShowTipsPopup reuses them as layout slots.
        /// </summary>
        Vector3 mCmdCenterGroundY = Vector3.zero;
        Vector3 mIronGroundY = Vector3.zero;
        Vector3 mHeavyOilGroundY = Vector3.zero;
        Vector3 mNickelGroundY = Vector3.zero;

        //构造函数
        public PopupBuildTips()
        { }
        public override void CheckWidgets()
        {}

        public override void Init()
        {
            mCmdCenterGroundY = mCmdCenterGroundSprite.transform.localPosition;
            mIronGroundY = mIronGroundSprite.transform.localPosition;
            mHeavyOilGroundY = mHeavyOilGroundSprite.transform.localPosition;
            mNickelGroundY = mNickelGroundSprite.transform.localPosition;
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mFullScreenSprite.gameObject).onClick = OnClickFullScreen;
        }

        public override void Reset()
        { }
        public override void RegisterEvent()
        { }
        public void ShowTipsPopup(bool cmdCenterCondIsShow, int reqCmdCenterLvl, uint reqIron, uint reqHeavyOil, uint reqNickel)
        {
            mCmdCenterGroundSprite.gameObject.SetActive(cmdCenterCondIsShow);
            // With the command center row shown, every row returns to its own slot. Without it,
            // iron takes the command center slot, heavy oil takes iron's and nickel takes heavy
            // oil's, which closes the gap.
            if (cmdCenterCondIsShow)
            {
                mCmdCenterGroundSprite.transform.localPosition = mCmdCenterGroundY;
                mIronGroundSprite.transform.localPosition = mIronGroundY;
                mHeavyOilGroundSprite.transform.localPosition = mHeavyOilGroundY;
                mNickelGroundSprite.transform.localPosition = mNickelGroundY;
            }
            else
            {
                mIronGroundSprite.transform.localPosition = mCmdCenterGroundY;
                mHeavyOilGroundSprite.transform.localPosition = mIronGroundY;
                mNickelGroundSprite.transform.localPosition = mHeavyOilGroundY;            
            }
            // Store type ids 3, 4 and 5 supply the icons and names of iron, heavy oil and nickel,
            // and building id 5 supplies the command center name; these ids must match the config
            // tables.
            mIronSprite.spriteName = Singleton<Config.ConfigManager>.Instance.StoreTypeConfig.GetInfo(3).icon;
            mHeavyOilSprite.spriteName = Singleton<Config.ConfigManager>.Instance.StoreTypeConfig.GetInfo(4).icon;
            mNickelSprite.spriteName = Singleton<Config.ConfigManager>.Instance.StoreTypeConfig.GetInfo(5).icon;
            mCmdCenterNameLabel.text = Singleton<Config.ConfigManager>.Instance.BuildingSumConfig.GetInfo(5).name;
            mIronNameLabel.text = Singleton<Config.ConfigManager>.Instance.StoreTypeConfig.GetInfo(3).name;
            mHeavyOilNameLabel.text = Singleton<Config.ConfigManager>.Instance.StoreTypeConfig.GetInfo(4).name;
            mNickelNameLabel.text = Singleton<Config.ConfigManager>.Instance.StoreTypeConfig.GetInfo(5).name;

            // A negative required level is printed as Lv.0.
            if (reqCmdCenterLvl < 0)
            {
                mReqCmdCenterLvlLabel.text = "Lv." + 0;
            }
            else
            {
                mReqCmdCenterLvlLabel.text = "Lv." + reqCmdCenterLvl;
            }
            mReqIronLabel.text = Global.ResToUpString<uint>(reqIron);
            mReqHeavyOilLabel.text = Global.ResToUpString<uint>(reqHeavyOil);
            mReqNickelLabel.text = Global.ResToUpString<uint>(reqNickel);
            uint cmdCenterLvl = Data.RoleBuildsData.Instance.GetBuildLvl(Data.EBuildingIndex.CmdCenter);
            UInt64 iron = Data.RoleResData.Instance.ResData.Iron;
            UInt64 heavyOil = Data.RoleResData.Instance.ResData.HeavyOil;
            UInt64 nickel = Data.RoleResData.Instance.ResData.Nickel;
            // Comparing a uint with an int promotes both to long, so a negative required level
            // always counts as met. For example, owned level 4 against required -1 shows a hook.
            if (cmdCenterLvl >= reqCmdCenterLvl)
            {
                mOwnCmdCenterLvlLabel.text = "Lv." + cmdCenterLvl;
                mCmdCenterLvlIsEnoughSprite.spriteName = "Hook";
            }
            else
            {
                mOwnCmdCenterLvlLabel.text = "[ff0000]Lv." + cmdCenterLvl;
                mCmdCenterLvlIsEnoughSprite.spriteName = "Fork";
            }
            // Owned amounts are UInt64 and requirements are uint, so the comparison is exact.
            // Required figures use ResToUpString and owned figures use ResToDownString.
            if (iron >= reqIron)
            {
                mOwnIronLabel.text = Global.ResToDownString<UInt64>(iron);
                mIronIsEnoughSprite.spriteName = "Hook";
            }
            else
            {
                mOwnIronLabel.text = "[ff0000]" + Global.ResToDownString<UInt64>(iron);
                mIronIsEnoughSprite.spriteName = "Fork";
            }
            if (heavyOil >= reqHeavyOil)
            {
                mOwnHeavyOilLabel.text = Global.ResToDownString<UInt64>(heavyOil);
                mHeavyOilIsEnoughSprite.spriteName = "Hook";
            }
            else
            {
                mOwnHeavyOilLabel.text = "[ff0000]" + Global.ResToDownString<UInt64>(heavyOil);
                mHeavyOilIsEnoughSprite.spriteName = "Fork";
            }
            if (nickel >= reqNickel)
            {
                mOwnNickelLabel.text = Global.ResToDownString<UInt64>(nickel);
                mNickelIsEnoughSprite.spriteName = "Hook";
            }
            else
            {
                mOwnNickelLabel.text = "[ff0000]" + Global.ResToDownString<UInt64>(nickel);
                mNickelIsEnoughSprite.spriteName = "Fork";
            }
            // Show runs last, after every label and sprite has been set.
            Show();
        }
    }
}
