/*
 * Turns a server notice of gained goods into two outputs: a list of "got goods" tip strings and,
 * when the reward popup is armed, a list of reward entries for that popup. Deserialize fills
 * m_packet, and Process reads it, so Deserialize must run first. Process reads each kind of gain
 * in a fixed order: experience, gold, prestige, items, tanks, then five resource kinds. Each kind
 * is added only when its amount is above zero or its list has entries. The popup's getReward flag
 * is read once at the start and decides whether any popup entries are built.
 */
using System;
using System.IO;
using System.Collections.Generic;
using packet;
using Common;

namespace Network.Handler
{
    public class SCGetItemInfoHandler : HandlerBase
    {
        /// <summary>
        /// Holds the packet read by Deserialize, and Process works on it; it stays null until
        /// Deserialize runs.
        /// </summary>
        private SCGetItemInfo m_packet = null;

        public SCGetItemInfoHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCGetItemInfo();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            // Tip texts and popup entries fill side by side, so the popup order follows the order
            // in which the gains are checked below.
            List<string> tips = new List<string>();
            List<UILogic.RewardGoodsInfo> showGoods = new List<UILogic.RewardGoodsInfo>();

            // Read once, so every branch below makes the same choice about building popup entries
            // for this packet.
            bool isReward = UILogic.PopupManager.Instance.RewardGoodsPopup.getReward;

            // The getGoods format string is shared by every tip; it takes a name as argument 0 and
            // an amount as argument 1.
            Config.SingleInfo single = Config.ConfigManager.Instance.SingleConfig.GetInfo();

            uint exp = m_packet.Exp;
            if (exp > 0)
            {
                // Experience takes its display name from other-goods entry 1. For example, Exp =
                // 50 adds one tip with that name and 50, and adds an exp popup entry only when
                // isReward is true.
                Config.OtherGoodsInfo other = Config.ConfigManager.Instance.OtherGoodsConfig.GetInfo(1);
                tips.Add(string.Format(single.getGoods, other.name, exp));

                if (isReward)
                {
                    UILogic.RewardGoodsInfo expInfo = UILogic.Global.GetExpInfo(exp);
                    showGoods.Add(expInfo);
                }
            }
            // Gold adds no tip text here; it only adds a popup entry, and only when the reward
            // popup is armed.
            uint gold = m_packet.Gold;
            if (gold > 0)
            {
                if (isReward)
                {
                    UILogic.RewardGoodsInfo goldInfo = UILogic.Global.GetGoldInfo(gold);
                    showGoods.Add(goldInfo);
                }
            }
            // Prestige works like experience but takes its name from other-goods entry 2.
            uint prestige = m_packet.Prestige;
            if (prestige > 0)
            {
                Config.OtherGoodsInfo other = Config.ConfigManager.Instance.OtherGoodsConfig.GetInfo(2);
                tips.Add(string.Format(single.getGoods, other.name, prestige));

                if (isReward)
                {
                    UILogic.RewardGoodsInfo prestigeInfo = UILogic.Global.GetPrestigeInfo(prestige);
                    showGoods.Add(prestigeInfo);
                }
            }
            // Each item adds one tip and, if armed, one popup entry; an empty list adds nothing.
            foreach (SCGetItemInfo.Param param in m_packet.Items)
            {
                Config.ItemInfo item = Config.ConfigManager.Instance.ItemConfig.GetInfo(param.ID);
                tips.Add(string.Format(single.getGoods, item.Name, param.Count));

                if (isReward)
                {
                    UILogic.RewardGoodsInfo itemInfo = UILogic.Global.GetPropInfo(param.ID, param.Count);
                    showGoods.Add(itemInfo);
                }
            }
            // Tanks take their names from the tank attribute table, keyed by the same Param ID and
            // Count layout as items.
            foreach (SCGetItemInfo.Param param in m_packet.Tanks)
            {
                Config.TankAttrInfo attr = Config.ConfigManager.Instance.TankAttrConfig.GetInfo(param.ID);
                tips.Add(string.Format(single.getGoods, attr.Name, param.Count));

                if (isReward)
                {
                    UILogic.RewardGoodsInfo tankInfo = UILogic.Global.GetTankInfo(param.ID, param.Count);
                    showGoods.Add(tankInfo);
                }
            }
            // The resource block may be absent. Each resource with an amount above zero is looked
            // up by a fixed store-type id: Amethyst 2, Iron 3, HeavyOil 4, Nickel 5, DU 6. The
            // same id is passed to GetResInfo.
            if (m_packet.Res != null)
            {
                if (m_packet.Res.Amethyst > 0)
                {
                    Config.StoreTypeInfo store = Config.ConfigManager.Instance.StoreTypeConfig.GetInfo(2);
                    tips.Add(string.Format(single.getGoods, store.name, m_packet.Res.Amethyst));

                    if (isReward)
                    {
                        UILogic.RewardGoodsInfo resInfo = UILogic.Global.GetResInfo(2, m_packet.Res.Amethyst);
                        showGoods.Add(resInfo);
                    }
                }
                if (m_packet.Res.Iron > 0)
                {
                    Config.StoreTypeInfo store = Config.ConfigManager.Instance.StoreTypeConfig.GetInfo(3);
                    tips.Add(string.Format(single.getGoods, store.name, m_packet.Res.Iron));

                    if (isReward)
                    {
                        UILogic.RewardGoodsInfo resInfo = UILogic.Global.GetResInfo(3, m_packet.Res.Iron);
                        showGoods.Add(resInfo);
                    }
                }
                if (m_packet.Res.HeavyOil > 0)
                {
                    Config.StoreTypeInfo store = Config.ConfigManager.Instance.StoreTypeConfig.GetInfo(4);
                    tips.Add(string.Format(single.getGoods, store.name, m_packet.Res.HeavyOil));

                    if (isReward)
                    {
                        UILogic.RewardGoodsInfo resInfo = UILogic.Global.GetResInfo(4, m_packet.Res.HeavyOil);
                        showGoods.Add(resInfo);
                    }
                }
                if (m_packet.Res.Nickel > 0)
                {
                    Config.StoreTypeInfo store = Config.ConfigManager.Instance.StoreTypeConfig.GetInfo(5);
                    tips.Add(string.Format(single.getGoods, store.name, m_packet.Res.Nickel));

                    if (isReward)
                    {
                        UILogic.RewardGoodsInfo resInfo = UILogic.Global.GetResInfo(5, m_packet.Res.Nickel);
                        showGoods.Add(resInfo);
                    }
                }
                if (m_packet.Res.DU > 0)
                {
                    Config.StoreTypeInfo store = Config.ConfigManager.Instance.StoreTypeConfig.GetInfo(6);
                    tips.Add(string.Format(single.getGoods, store.name, m_packet.Res.DU));

                    if (isReward)
                    {
                        UILogic.RewardGoodsInfo resInfo = UILogic.Global.GetResInfo(6, m_packet.Res.DU);
                        showGoods.Add(resInfo);
                    }
                }
            }

            // The popup opens only if it was armed and at least one entry was built. For example,
            // a packet with only Gold = 0 and Exp = 10 while armed shows one exp entry.
            if (isReward && showGoods.Count > 0)
            {
                UILogic.PopupManager.Instance.RewardGoodsPopup.ShowCommonGoods(showGoods);
                // The flag is cleared only here. If the popup was armed but no entries were built,
                // the flag stays true for the next packet.
                UILogic.PopupManager.Instance.RewardGoodsPopup.getReward = false;
            }

            // Tips show whether or not the popup is armed. A gold-only packet yields no tip, so
            // nothing shows unless the popup is used.
            if (tips.Count > 0)
            {
                UILogic.FlyTips.ShowGetGoodsTips(tips);
            }
        }
    }
}
