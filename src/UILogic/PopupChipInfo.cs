/*
 * Shows a part chip's details and lets the player activate it, go to where it can be obtained, or
 * break it down. ShowChipInfo keeps the chip ID and owned count, fills the name, icon, count,
 * level and bonus labels from config, and picks between the install and get buttons before showing
 * the popup. An install click either sends the assemble request or first asks to make up the
 * shortfall with omnipotent chips. InstallChipSuccess then shows the result tip and closes the
 * wait popup and this one.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
using Config;
using Data;
using Network;
using Utils;

namespace UILogic
{
#region PopupChipInfo -- 碎片信息界面
    public class PopupChipInfo : PopupBase
    {
        #region 变量
        public UIButton mCloseButton = null;

        public UILabel mTitleLabel = null;
        public UILabel mNameLabel = null;
        public UILabel mCountLabel = null;
        public UILabel mReformLvlLabel = null;
        public UILabel mStrengthLvlLabel = null;

        public UILabel mAddInfo1Label = null;
        public UILabel mAddInfo2Label = null;
        public UILabel mForInfoLabel = null;

        public UISprite mIconBoxSprite = null;
        public UISprite mIconSprite = null;

        public UIButton mInstallButton = null;
        public UIButton mGetButton = null;
        public UIButton mResolveButton = null;

        /// <summary>
        /// Both values are set by ShowChipInfo and read by the button handlers, so the handlers act
        /// on the chip shown last.
        /// </summary>
        private uint mChipID = 0;
        private uint mCount = 0;
        #endregion
        #region 函数
        //检查控件合法性
        public override void CheckWidgets()
        {
            // 根据预设保证
        }

        //初始化控件
        public override void Init()
        {
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            // Placeholder text only; ShowChipInfo replaces both labels with the formatted level
            // strings.
            mReformLvlLabel.text = singleInfo.reformLvlStr + "0";
            mStrengthLvlLabel.text = singleInfo.strengthLvlStr + "0";
        }

        //绑定控件事件
        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mInstallButton.gameObject).onClick = OnClickInstall;
            UIEventListenerEx.Get(mGetButton.gameObject).onClick = OnClickGet;
            UIEventListenerEx.Get(mResolveButton.gameObject).onClick = OnClickResolve;
        }

        //重置界面数据
        public override void Reset()
        {

        }

        //注册消息监听器
        public override void RegisterEvent()
        {

        }

        //选择关闭按钮
        void OnClickClose(GameObject go)
        {
            this.Hide();
        }

        //点击激活按钮
        void OnClickInstall(GameObject go)
        {
            PartInfo info = ConfigManager.Instance.PartConfig.GetInfo(mChipID);
            // With fewer owned chips than required, for example 3 of 5, the player is asked to
            // confirm using omnipotent chips, and the request is sent only from
            // PopupComfirmUseOmnipotentChip. The install button is only visible when owned plus
            // omnipotent chips reach the requirement.
            if (mCount < info.ComposeReqCount)
            {
                SingleInfo temp = ConfigManager.Instance.SingleConfig.GetInfo();
                PopupManager.Instance.TwoButtonPopup.BindingComfirm(PopupComfirmUseOmnipotentChip);
                PopupManager.Instance.TwoButtonPopup.ShowTips(temp.UseOmnipotentChipTips);
                return;
            }
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            // The wait popup stays up until InstallChipSuccess closes it.
            NetworkClient.Instance.SendMsgPieceAssemble(mChipID);
        }

        // 点击获取按钮
        void OnClickGet(GameObject go)
        {
            this.Hide();
            // Closes this popup and opens the part UI on its supply lines tab.
            UIManager.Instance.PartUI.ShowTab(EPartTab.SupplyLines);
        }

        // 点击分解按钮
        void OnClickResolve(GameObject go)
        {
            PopupManager.Instance.ResolveSinglePopup.ShowResolveInfo(mChipID, 0, mCount);
        }

        // 弹出碎片不够的情况下玩家选择是否使用万能碎片
        void PopupComfirmUseOmnipotentChip(GameObject go)
        {
            // Closes the confirmation before the wait popup appears, then sends the same request
            // as a direct install.
            PopupManager.Instance.HidePopup(PopupType.TwoButton);
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            NetworkClient.Instance.SendMsgPieceAssemble(mChipID);
        }

        // 显示碎片信息
        public void ShowChipInfo(uint chipID, uint ownCount)
        {
            mChipID = chipID;
            mCount = ownCount;

            // 填充信息
            PartInfo partInfo = ConfigManager.Instance.PartConfig.GetInfo(mChipID);

            // 设置种类标题
            mTitleLabel.text = ConfigManager.Instance.PartClassConfig.GetInfo(partInfo.Class).chipName; 
 
            // 设置背景图, 图标
            ItemInfo itemInfo = ConfigManager.Instance.ItemConfig.GetInfo(mChipID);
            mIconBoxSprite.atlas = AllAtlas.Instance.GetAtlas(itemInfo.iconbg);
            mIconBoxSprite.spriteName = itemInfo.iconbg;
            mIconSprite.atlas = AllAtlas.Instance.GetAtlas(itemInfo.icon);
            mIconSprite.spriteName = itemInfo.icon;
            // 名字
            string posStr = ConfigManager.Instance.PartNameConfig.GetInfo(partInfo.Pos).name;
            // The name is the part position's name followed by the chip suffix from the single
            // config.
            mNameLabel.text = posStr + ConfigManager.Instance.SingleConfig.GetInfo().chipName;
            // 进度条
            mCountLabel.text = string.Format("{0}/{1}", mCount, partInfo.ComposeReqCount);

            // 加上万能碎片后是否足够激活
            uint omnipotentCount = RoleItemData.Instance.GetOmnipotentChipCount();
            // Omnipotent chips count toward activation here. Owning 3 with 2 omnipotent chips
            // against a requirement of 5 gives 5 >= 5, so install shows and get hides, while the
            // count label still shows only the owned chips as "3/5".
            bool canInstall = mCount + omnipotentCount >= partInfo.ComposeReqCount;
            mGetButton.gameObject.SetActive(!canInstall);
            mInstallButton.gameObject.SetActive(canInstall);

            // 零件等级,强化等级
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            // Both levels are shown as 0, matching the zero levels passed to AnalyzePartAddInfo in
            // SetAddInfo.
            mReformLvlLabel.text = string.Format(singleInfo.reformLvlInfo, 0);
            mStrengthLvlLabel.text = string.Format(singleInfo.strengthLvlInfo, 0);
            // 主战坦克装备
            mForInfoLabel.text = string.Format(singleInfo.installForInfo, ConfigManager.Instance.PartTankNameConfig.GetInfo(partInfo.TankType).name);

            SetAddInfo();

            Show();
        }

        // 设置加成属性信息
        private void SetAddInfo()
        {
            // Bonuses are computed for this chip with both levels at 0.
            PartAddInfo addInfo = Global.AnalyzePartAddInfo(mChipID, 0, 0);
            List<string> addInfoList = addInfo.GetAddInfoList();
            int nameCount = addInfoList.Count;
            // One entry fills the first label and clears the second, and two entries fill both.
            // Any other count only logs an error, and both labels keep their earlier text.
            switch (nameCount)
            {
                case 1:
                    mAddInfo1Label.text = addInfoList[0];
                    mAddInfo2Label.text = string.Empty;
                    break;
                case 2:
                    mAddInfo1Label.text = addInfoList[0];
                    mAddInfo2Label.text = addInfoList[1];
                    break;
                default:
                    Output.Error(string.Format("PopupChipInfo.SetAddInfo(), addCount={0} is error", nameCount));
                    break;
            }
        }
        
        // 激活碎片成功
        public void InstallChipSuccess(uint chipID)
        {
            // Uses the chipID argument rather than mChipID, so the tip names whichever chip the
            // success reports. The format gets the class colour from config together with the item
            // name.
            PartInfo partInfo = ConfigManager.Instance.PartConfig.GetInfo(chipID);
            string colorStr = ConfigManager.Instance.PartClassConfig.GetInfo(partInfo.Class).color;
            string chipName = ConfigManager.Instance.ItemConfig.GetInfo(chipID).Name;
            SingleInfo info = ConfigManager.Instance.SingleConfig.GetInfo();
            string content = string.Format(info.installSuccess, colorStr, chipName);
            FlyTips.ShowSingle(content);

            PopupManager.Instance.HidePopup(PopupType.Wait);
            Hide();
        }
        #endregion
    }
#endregion
}
