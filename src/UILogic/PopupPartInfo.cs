/*
 * Shows one tank part's details and offers equip, unequip, resolve, strengthen and reform.
 * ShowPartInfo stores the given PartPopupInfo, toggles the buttons by equipped and resolvable
 * state, fills the labels, lays out the bonus lines and looks up the role level needed to equip.
 * Equip and unequip send network requests behind the wait popup. EquipPartSuccess or
 * UnEquipPartSuccess then close the popup and refresh the part and tank screens. Strengthen and
 * reform hand the stored info to the part strengthen UI on the matching tab and hide this popup.
 */
using System;
using System.Collections.Generic;
using Common;
using Config;
using Data;
using Logic;
using UnityEngine;

namespace UILogic
{
    public class PopupPartInfo : PopupBase
    {
        public UIButton mCloseButton;
        public UILabel mTitleLabel;
        public UILabel mNameLabel;
        public UILabel mReformLvlLabel;
        public UILabel mStrengthLvlLabel;
        public UILabel mAddInfo1Label;
        public UILabel mAddInfo2Label;
        public UILabel mStrengthInfoLabel;
        public UILabel mForInfoLabel;
        public UISprite mIconBoxSprite;
        public UISprite mIconSprite;

        public UIButton mEquipButton;
        public UIButton mUnEquipButton;

        public UIButtonEx mResolveButton;
        public Transform mUnResolveTF;

        public UIButton mStrengthButton;
        public UIButton mReformButton;

        public UILabel mReqLvLabel;
        /// <summary>
        /// Item id and unique id of the shown part, set by ShowPartInfo and used by the requests
        /// and by EquipPartSuccess.
        /// </summary>
        private UInt32 mItemID = 0;
        private UInt32 mUID = 0;
        private bool mCanResolve = false;
        /// <summary>
        /// Design-time positions of the second bonus label and the strength label, captured in Init
        /// so that SetAddInfo can move the strength label and later put it back.
        /// </summary>
        private Vector3 mAddInfo2Y = Vector3.zero;
        private Vector3 mStrengthInfoY = Vector3.zero;
        /// <summary>
        /// Role level required to equip, found by SetReqLv; it keeps its last value if no position
        /// entry matches.
        /// </summary>
        private UInt32 mReqLvl = 0;
        /// <summary>
        /// Held instance that ShowPartInfo fills through PartPopupInfo.Assign and that the
        /// strengthen and reform buttons pass on.
        /// </summary>
        private PartPopupInfo mCurPartPopupInfo = new PartPopupInfo();

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
            // Must run before any SetAddInfo call, because moving the strength label first would
            // change the position captured here.
            mAddInfo2Y = mAddInfo2Label.transform.localPosition;
            mStrengthInfoY = mStrengthInfoLabel.transform.localPosition;
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mEquipButton.gameObject).onClick = OnClickEquip;
            UIEventListenerEx.Get(mUnEquipButton.gameObject).onClick = OnClickUnEquip;
            UIEventListenerEx.Get(mResolveButton.gameObject).onClick = OnClickResolve;
            UIEventListenerEx.Get(mUnResolveTF.gameObject).onClick = OnClickUnResolve;
            UIEventListenerEx.Get(mStrengthButton.gameObject).onClick = OnClickStrength;
            UIEventListenerEx.Get(mReformButton.gameObject).onClick = OnClickReform;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        private void OnClickClose(GameObject go)
        {
            Hide();
        }

        private void OnClickEquip(GameObject go)
        {
            // Equipping is blocked here when the role level is below the requirement; the tip is
            // formatted with the player's current level.
            if (Singleton<RoleBaseData>.Instance.Level < mReqLvl)
            {
                Config.SingleInfo singleInfo = Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
                string tipStr = string.Format(singleInfo.EquipPartLvlNotEnoughTips, Singleton<RoleBaseData>.Instance.Level);
                FlyTips.ShowSingle(tipStr);
                return;
            }
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Singleton<Network.NetworkClient>.Instance.SendMsgEquipPart(mUID);
        }

        private void OnClickUnEquip(GameObject go)
        {
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Singleton<Network.NetworkClient>.Instance.SendMsgUnEquipPart(mUID);
        }

        private void OnClickResolve(GameObject go)
        {
            // The button is disabled when the part cannot be resolved, so this check mirrors that
            // state; the item and unique ids go to the resolve popup.
            if (mCanResolve)
            {
                Singleton<PopupManager>.Instance.ResolveSinglePopup.ShowResolveInfo(mItemID, mUID, 0);
            }
        }

        private void OnClickUnResolve(GameObject go)
        {
            // mUnResolveTF is active only when resolving is not allowed, and clicking it shows a
            // configured tip.
            if (!mCanResolve)
            {
                string tipStr = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().resolveTips;
                FlyTips.ShowSingle(tipStr);
            }
        }

        private void OnClickStrength(GameObject go)
        {
            Singleton<UIManager>.Instance.PartStrengthenUI.FillStrengthenInfo(mCurPartPopupInfo);
            Singleton<UIManager>.Instance.PartStrengthenUI.ShowTab(EPartStrengthenTab.Strength);

            Hide();
        }

        private void OnClickReform(GameObject go)
        {
            Singleton<UIManager>.Instance.PartStrengthenUI.FillStrengthenInfo(mCurPartPopupInfo);
            Singleton<UIManager>.Instance.PartStrengthenUI.ShowTab(EPartStrengthenTab.Reform);

            Hide();
        }

        public void ShowPartInfo(bool canResolve, bool isEquip, PartPopupInfo info)
        {
            mCanResolve = canResolve;
            // Assign must come before SetAddInfo, which reads the bonus data from
            // mCurPartPopupInfo rather than from info.
            PartPopupInfo.Assign(mCurPartPopupInfo, info);

            mUnResolveTF.gameObject.SetActive(!mCanResolve);
            mResolveButton.isEnabled = mCanResolve;

            if (isEquip)
            {
                mEquipButton.gameObject.SetActive(false);
                mUnEquipButton.gameObject.SetActive(true);
            }
            else
            {
                mEquipButton.gameObject.SetActive(true);
                mUnEquipButton.gameObject.SetActive(false);
            }

            // SetReqLv needs mItemID below to find the part's tank type and position.
            mItemID = info.ItemID;
            mUID = info.UID;
            mTitleLabel.text = info.Title;
            mNameLabel.text = info.Name;
            mIconBoxSprite.spriteName = info.IconGround;
            mIconSprite.spriteName = info.Icon;
            mReformLvlLabel.text = info.ReformLvlInfo;
            mStrengthLvlLabel.text = info.StrengthLvlInfo;
            SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            mStrengthInfoLabel.text = string.Format(singleInfo.partStrengthInfo, Global.CalculateSinglePartStrength(info.PartAdd));
            mForInfoLabel.text = info.ForInfo;

            SetAddInfo();
            SetReqLv();

            Show();
        }

        /// <summary>
        /// Scans every part position entry for the part's tank type and slot. If several match, the
        /// last one wins; if none match, the label and mReqLvl stay unchanged.
        /// </summary>
        private void SetReqLv()
        {
            Config.SingleInfo singleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            Config.PartInfo partInfo = Singleton<ConfigManager>.Instance.PartConfig.GetInfo(mItemID);
            List<Config.PartPosInfo> partPosInfoList = Singleton<ConfigManager>.Instance.PartPosConfig.GetInfoList();
            foreach (Config.PartPosInfo posItem in partPosInfoList)
            {
                if (posItem.TankType == partInfo.TankType && posItem.Pos == partInfo.Pos)
                {
                    mReqLvl = posItem.ReqRoleLvl;
                    mReqLvLabel.text = singleInfo.NeedEquipRoleLvStr + mReqLvl.ToString();
                }
            }
        }

        /// <summary>
        /// Lays out one or two bonus lines. With one line, the second label is cleared and the
        /// strength label moves up into its slot. With two, the strength label returns to its
        /// captured place. Any other count is logged and leaves the labels as they were.
        /// </summary>
        private void SetAddInfo()
        {
            PartAddInfo partAddInfo = mCurPartPopupInfo.PartAdd;
            List<string> addInfoList = partAddInfo.GetAddInfoList();
            int addCount = addInfoList.Count;
            switch (addCount)
            {
                case 1:
                    mAddInfo1Label.text = addInfoList[0];
                    mAddInfo2Label.text = string.Empty;
                    mStrengthInfoLabel.transform.localPosition = mAddInfo2Y;
                    break;
                case 2:
                    mAddInfo1Label.text = addInfoList[0];
                    mAddInfo2Label.text = addInfoList[1];
                    mStrengthInfoLabel.transform.localPosition = mStrengthInfoY;
                    break;
                default:
                    Output.Error(string.Format("PopupPartInfo.SetAddInfo(), addCount={0} is error", addCount));
                    break;
            }
        }

        public void EquipPartSuccess()
        {
            Common.Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            Hide();
            FlyTips.ShowSingle(Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo().equipSuccess);
            // Uses the stored ids of the part this popup showed.
            Singleton<UIManager>.Instance.PartUI.EquipPartBack(mItemID, mUID);
            Singleton<UIManager>.Instance.TankInfoUI.RefreshTankPartInfo(mItemID, mUID);
        }

        public void UnEquipPartSuccess(UInt32 uID)
        {
            Common.Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            Hide();
            FlyTips.ShowSingle(Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo().unEquipSuccess);
            // Unlike equip, the unique id here comes from the argument rather than from mUID.
            Singleton<UIManager>.Instance.PartUI.UnEquipPartBack(mItemID, uID);
            Singleton<UIManager>.Instance.TankInfoUI.RefreshTankPartInfo(mItemID, uID);
        }
    }
}
