/*
 * Shows a single goods entry: background and icon sprites, optional name and count labels, and an
 * info popup when the icon is clicked. InitGoods and its overloads store the goods type, ID and
 * count, and fill the sprites and labels. The data comes either from config per goods type or from
 * a prepared RewardGoodsInfo. OnClickIcon later reads the stored fields to choose a popup, so a
 * click reflects the latest init.
 */
using UnityEngine;
using Message;
using Config;
using Data;
using Common;

namespace UILogic
{
    public class SingleGoodsGO : MonoBehaviour
    {
        public UISprite GroundSprite;            //物品底图

        public UISprite IconSprite;              //物品图标

        public UILabel NameLabel;                //物品名字

        public UILabel CountLabel;               //物品数量

        /// <summary>
        /// Read only in Start, so changing it afterwards neither binds nor unbinds the click.
        /// </summary>
        public bool OpenOnClickEvent = true;     //启动全局点击事件

        /// <summary>
        /// These three fields are what OnClickIcon reads; Reset clears them so that a click opens
        /// nothing.
        /// </summary>
        private EGoodsType mGoodsType;

        private uint mGoodsID;

        private ulong mCount;

        void Start()
        {
            if (OpenOnClickEvent)
            {
                // Binds on the icon sprite's GameObject, not on this object.
                UIEventListenerEx.Get(IconSprite.gameObject).onClick = OnClickIcon;
            }
        }

        #region 事件

        private void OnClickIcon(GameObject go)
        {
            // Each goods type opens its own popup; Unknown and any type not listed do nothing. Exp
            // and prestige pass fixed item IDs together with the stored count.
            if (mGoodsType == EGoodsType.Box)
            {
                PopupManager.Instance.CommonGoodsPopup.ShowLimitBuyGoods(mGoodsID);
            }
            else if (mGoodsType == EGoodsType.Prop)
            {
                PopupManager.Instance.ItemsInfoPopup.ShowItemsInfo(mGoodsID, mCount);
            }
            else if(mGoodsType == EGoodsType.Tank)
            {
                PopupManager.Instance.ItemsInfoPopup.ShowTankInfo(mGoodsID, mCount);
            }
            else if (mGoodsType == EGoodsType.Gold)
            {
                PopupManager.Instance.ItemsInfoPopup.ShowGoldInfo(mCount);
            }
            else if(mGoodsType == EGoodsType.Exp)
            {
                PopupManager.Instance.ItemsInfoPopup.ShowItemsInfo(5900u, mCount);
            }
            else if (mGoodsType == EGoodsType.Prestige)
            {
                PopupManager.Instance.ItemsInfoPopup.ShowItemsInfo(5901u, mCount);
            }
        }
        #endregion

        public void Reset()
        {
            mGoodsType = EGoodsType.Unknown;
            mGoodsID = 0;
            mCount = 0;
        }

        public void InitGoods(EGoodsType goodsType, uint id, ulong count)
        {
            // Activates the object first, so a cell that was hidden earlier reappears.
            gameObject.SetActive(true);

            mGoodsType = goodsType;
            mGoodsID = id;
            mCount = count;
            string name = string.Empty;

            // Props and boxes share the item config, tanks use the tank config, and gold, prestige
            // and exp build their info from the count. For any other type the sprites keep their
            // previous images and the name label is set empty.
            if(goodsType == EGoodsType.Prop || goodsType == EGoodsType.Box)    //道具
            {
                ItemInfo itemInfo = ConfigManager.Instance.ItemConfig.GetInfo(mGoodsID);
                SetIcon(itemInfo.iconbg, itemInfo.icon);

                name = itemInfo.Name;
            }
            else if (goodsType == EGoodsType.Tank)
            {
                TankAttrInfo tankAttrInfo = ConfigManager.Instance.TankAttrConfig.GetInfo(mGoodsID);
                IconInfo iconInfo = ConfigManager.Instance.IconConfig.GetInfo();
                SetIcon(tankAttrInfo.BgIcon, tankAttrInfo.Icon);

                name = tankAttrInfo.Name;
            }
            else if (goodsType == EGoodsType.Gold)
            {
                RewardGoodsInfo info = Global.GetGoldInfo(count);
                SetIcon(info.IconBG, info.Icon);
                name = info.Name;
            }
            else if (goodsType == EGoodsType.Prestige)
            {
                RewardGoodsInfo info = Global.GetPrestigeInfo(count);
                SetIcon(info.IconBG, info.Icon);
                name = info.Name;
            }
            else if (goodsType == EGoodsType.Exp)
            {
                RewardGoodsInfo info = Global.GetExpInfo(count);
                SetIcon(info.IconBG, info.Icon);
                name = info.Name;
            }

            // Name and count labels are optional on this prefab.
            if (NameLabel != null)
            {
                NameLabel.text = name;
            }

            if (CountLabel != null)
            {
                // The count goes through ResToUpString, unlike RewardItem, which prints the raw
                // number.
                CountLabel.text = "x" + Global.ResToUpString(count);
            }
        }

        /// <summary>
        /// Uses the prepared info as it is, with no config lookup, so the icon and name are
        /// whatever the caller put in it.
        /// </summary>
        public void InitGoods(RewardGoodsInfo goodsInfo)
        {
            gameObject.SetActive(true);

            mGoodsType = goodsInfo.GoodsType;
            mGoodsID = goodsInfo.ID;
            mCount = goodsInfo.Count;

            SetIcon(goodsInfo.IconBG, goodsInfo.Icon);

            if (NameLabel != null)
            {
                NameLabel.text = goodsInfo.Name;
            }

            if (CountLabel != null)
            {
                CountLabel.text = "x" + Global.ResToUpString(goodsInfo.Count);
            }
        }

        public void InitGoodsEx(uint goodsType, uint id, uint count)
        {
            // Widens the count to ulong and casts the raw number to EGoodsType without checking
            // that it is a defined value.
            InitGoods((EGoodsType)goodsType, id, (ulong)count);
        }

        public void SetGoodsInfo(string goodsName, string icon, string iconGround)
        {
            // Clears the stored goods, so a cell filled this way opens no popup on click; the
            // count label is left as it was.
            Reset();

            if (NameLabel != null)
            {
                NameLabel.text = goodsName;
            }
            IconSprite.atlas = AllAtlas.Instance.GetAtlas(icon);
            IconSprite.spriteName = icon;
            GroundSprite.atlas = AllAtlas.Instance.GetAtlas(iconGround);
            GroundSprite.spriteName = iconGround;
        }

        /// <summary>
        /// Each sprite's atlas is found from that sprite's own name.
        /// </summary>
        private void SetIcon(string iconBG, string icon)
        {
            GroundSprite.atlas = AllAtlas.Instance.GetAtlas(iconBG);
            GroundSprite.spriteName = iconBG;
            IconSprite.atlas = AllAtlas.Instance.GetAtlas(icon);
            IconSprite.spriteName = icon;
        }
    }
}
