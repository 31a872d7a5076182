/*
 * Shows one pending depot application row and lets the viewer approve or refuse it. FillData
 * stores the application's order string and goods type, shows the name, date and goods, then
 * enables the buttons according to the viewer's guild position. The buttons send that order to the
 * server, with approve set to true or false, behind a wait popup. SelfPosChanged reruns the button
 * check on demand.
 */
namespace UILogic
{
    using Common;
    using Data;
    using Network;
    using UnityEngine;

    public class UIGuildDepotApplyingItem : UIItemBase
    {
        public UILabel NameLabel;
        public SingleGoodsGO GoodsScript;
        public UILabel DateLabel;
        public UIButtonEx AgreeButton;
        public UIButtonEx RefuseButton;
        /// <summary>
        /// Order string sent with approve or refuse; emptied by Reset.
        /// </summary>
        private string mOrder = string.Empty;
        /// <summary>
        /// Kept so SetOpButtonEnabled can rerun without the application data.
        /// </summary>
        private EGuildGoodsType mGoodsType = EGuildGoodsType.Gold;

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(this.AgreeButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickAgree);
            UIEventListenerEx.Get(this.RefuseButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickRefuse);
        }

        public override void CheckWidgets()
        {
        }

        public void FillData(DepotApplyingData applyingData)
        {
            this.mOrder = applyingData.Order;
            this.mGoodsType = applyingData.GoodsType;
            this.NameLabel.text = applyingData.RoleName;
            this.DateLabel.text = Global.ToDateMdHm(applyingData.Date);
            // Only the Gold and Item types set the goods view; any other type leaves it showing
            // whatever it held before.
            if (applyingData.GoodsType == EGuildGoodsType.Gold)
            {
                this.GoodsScript.InitGoods(EGoodsType.Gold, applyingData.GoodsID, applyingData.GoodsCount);
            }
            else if (applyingData.GoodsType == EGuildGoodsType.Item)
            {
                this.GoodsScript.InitGoods(EGoodsType.Prop, applyingData.GoodsID, applyingData.GoodsCount);
            }
            this.SetOpButtonEnabled();
            base.gameObject.SetActive(true);
        }

        public override void Init()
        {
        }

        private void OnClickAgree(GameObject go)
        {
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Singleton<NetworkClient>.Instance.SendMsgOpLegionStoreItemApply(true, this.mOrder);
        }

        private void OnClickRefuse(GameObject go)
        {
            Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Singleton<NetworkClient>.Instance.SendMsgOpLegionStoreItemApply(false, this.mOrder);
        }

        public override void Reset()
        {
            this.mOrder = string.Empty;
            base.gameObject.SetActive(false);
        }

        public void SelfPosChanged()
        {
            this.SetOpButtonEnabled();
        }

        private void SetOpButtonEnabled()
        {
            // Position 0 disables both buttons, 2 enables them only for Item applications, and 3
            // always enables them; any other value, 1 included, leaves them disabled. For example,
            // at position 2 a Gold application shows disabled buttons.
            bool flag = false;
            uint selfGuildPos = Singleton<RoleGuildData>.Instance.GetSelfGuildPos();
            if (selfGuildPos == 0)
            {
                flag = false;
            }
            else if (selfGuildPos == 2)
            {
                flag = this.mGoodsType == EGuildGoodsType.Item;
            }
            else if (selfGuildPos == 3)
            {
                flag = true;
            }
            this.AgreeButton.isEnabled = flag;
            this.RefuseButton.isEnabled = flag;
        }

        public string Order
        {
            get
            {
                return this.mOrder;
            }
        }
    }
}
