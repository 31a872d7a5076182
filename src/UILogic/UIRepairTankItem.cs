/*
 * Shows one damaged tank type in a repair list and sends the repair request for it. FillData
 * stores the tank ID and the count, reads the tank's attributes from config, and sets the name,
 * icon and background. It also works out the gold and amethyst cost for the whole count. Each of
 * the two buttons marks the embattle screen as asking for a repair, then sends the repair message
 * only if Global reports enough of that currency. The read-only properties expose the values that
 * FillData stored.
 */
using System;
using Common;
using Network;
using UnityEngine;

namespace UILogic
{
    public class UIRepairTankItem : UIItemBase
    {
        public UISprite mTankBgSprite;

        public UISprite mTankSprite;

        public UILabel mTankNameCountLabel;

        public UILabel mRepairCostGoldCountLabel;

        public UILabel mRepairCostAmethystCountLabel;

        public UIButton mGoldRepairTankButton;

        public UIButton mAmethystRepairTankButton;

        private uint mID;

        private uint mNeedRepairTankCount;

        private uint mCostGoldCount;

        private uint mCostAmethystCount;

        public uint ID
        {
            get
            {
                return this.mID;
            }
        }

        public uint NeedRepairTankCount
        {
            get
            {
                return this.mNeedRepairTankCount;
            }
        }

        public uint CostGoldCount
        {
            get
            {
                return this.mCostGoldCount;
            }
        }

        public uint CostAmethystCount
        {
            get
            {
                return this.mCostAmethystCount;
            }
        }

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(this.mGoldRepairTankButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickGoldRepairTank);
            UIEventListenerEx.Get(this.mAmethystRepairTankButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickAmethystRepairTank);
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Sets AskRepairTank before the currency check, so the flag is set even when no message is
        /// sent. Repair kind 1 is sent here for gold, and 2 in the amethyst handler.
        /// </summary>
        private void OnClickGoldRepairTank(GameObject go)
        {
            Singleton<UIManager>.Instance.EmbattleUI.AskRepairTank = true;
            if (Global.GoldEnough(this.mCostGoldCount))
            {
                Singleton<NetworkClient>.Instance.SendMsgRepairTroops(this.mID, this.mNeedRepairTankCount, 1u);
            }
        }

        private void OnClickAmethystRepairTank(GameObject go)
        {
            Singleton<UIManager>.Instance.EmbattleUI.AskRepairTank = true;
            if (Global.AmethystEnough(this.mCostAmethystCount))
            {
                Singleton<NetworkClient>.Instance.SendMsgRepairTroops(this.mID, this.mNeedRepairTankCount, 2u);
            }
        }

        public void FillData(uint tankID, uint repairCount)
        {
            base.gameObject.SetActive(true);
            this.mID = tankID;
            this.mNeedRepairTankCount = repairCount;
            Config.TankAttrInfo info = Singleton<Config.ConfigManager>.Instance.TankAttrConfig.GetInfo(this.mID);
            // The label reads as the name, "x" and the count, e.g. a count of 3 gives the name
            // followed by "x3".
            this.mTankNameCountLabel.text = info.Name + "x" + repairCount;
            this.mTankSprite.atlas = AllAtlas.Instance.GetAtlas(info.Icon);
            this.mTankSprite.spriteName = info.Icon;
            this.mTankBgSprite.atlas = AllAtlas.Instance.GetAtlas(info.BgIcon);
            this.mTankBgSprite.spriteName = info.BgIcon;
            // Math.Ceiling rounds the product up to a whole number before the cast, so a product
            // of 7.5 becomes 8; a whole product is unchanged.
            this.mCostGoldCount = (uint)Math.Ceiling((double)(info.RepairMoney * this.mNeedRepairTankCount));
            // No rounding here: e.g. 10 per tank times 3 tanks gives 30. The product is uint
            // arithmetic, which wraps on overflow in an unchecked context.
            this.mCostAmethystCount = info.RepairCrys * this.mNeedRepairTankCount;
            this.mRepairCostGoldCountLabel.text = this.mCostGoldCount.ToString();
            // The gold label shows the plain number, while the amethyst cost is formatted through
            // Global.ResToUpString.
            this.mRepairCostAmethystCountLabel.text = Global.ResToUpString<uint>(this.mCostAmethystCount);
        }
    }
}
