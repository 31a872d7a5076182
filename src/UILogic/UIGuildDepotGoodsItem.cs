/*
 * Shows one depot goods slot and opens the goods operation popup when its icon is clicked.
 * FillData records the type, ID and count and shows the goods, drawing gold with the Gold goods
 * type and every other type as Prop. The click passes those values along with an operation type
 * chosen from the viewer's guild position.
 */
namespace UILogic
{
    using Common;
    using Data;
    using System;
    using UnityEngine;

    public class UIGuildDepotGoodsItem : UIItemBase
    {
        public Transform GoodsTF;
        public SingleGoodsGO GoodsScript;
        private uint mGoodsID;
        private ulong mGoodsCount;
        private EGuildGoodsType mGoodsType = EGuildGoodsType.Gold;

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(this.GoodsScript.IconSprite.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickGoods);
        }

        public override void CheckWidgets()
        {
        }

        public void FillData(DepotGoodsData goods)
        {
            this.mGoodsType = goods.GoodsType;
            this.mGoodsID = goods.ID;
            this.mGoodsCount = goods.Count;
            if (this.mGoodsType == EGuildGoodsType.Gold)
            {
                this.GoodsScript.InitGoods(EGoodsType.Gold, goods.ID, goods.Count);
            }
            else
            {
                this.GoodsScript.InitGoods(EGoodsType.Prop, goods.ID, goods.Count);
            }
            this.GoodsTF.gameObject.SetActive(true);
        }

        private int GetOpType()
        {
            // Positions 0 and 1 give 1, position 2 gives 1 for gold and 2 for other goods,
            // position 3 gives 2, and anything else gives -1; OnClickGoods casts the value
            // straight to PopupOpGuildGoods.EOpType.
            uint selfGuildPos = Singleton<RoleGuildData>.Instance.GetSelfGuildPos();
            if (selfGuildPos == 0)
            {
                return 1;
            }
            if (selfGuildPos == 1)
            {
                return 1;
            }
            if (selfGuildPos == 2)
            {
                return ((this.mGoodsType == EGuildGoodsType.Gold) ? 1 : 2);
            }
            if (selfGuildPos == 3)
            {
                return 2;
            }
            return -1;
        }

        public override void Init()
        {
        }

        private void OnClickGoods(GameObject go)
        {
            int opType = this.GetOpType();
            Singleton<PopupManager>.Instance.OpGuildGoodsPopup.ShowOperate((PopupOpGuildGoods.EOpType) opType, this.mGoodsType, this.mGoodsID, this.mGoodsCount);
        }

        public override void Reset()
        {
            // Only the ID is cleared; type and count keep their old values until the next
            // FillData.
            this.mGoodsID = 0;
            this.GoodsTF.gameObject.SetActive(false);
        }

        public uint GoodsID
        {
            get
            {
                return this.mGoodsID;
            }
        }
    }
}
