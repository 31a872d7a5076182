/*
 * Shows one resource row of the depot screen and keeps it in step with the role's resource data.
 * FillData binds the row to a store type, taking its icon, name and effect ID from
 * StoreTypeConfig. It also fills the goods slots from StoreGoodsConfig entries that are matched
 * against MallGoodsConfig. The refresh methods then read RoleResData on each call to update stock,
 * output and protection state, and other methods set buff time, slot counts and drag; each of
 * these returns early while mResType equals Default. Finding sibling rows and relaying them out
 * are handed to DepotStoreUI through the AutoCenterItem overrides.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;
using Data;

namespace UILogic
{
    public class UIResStoreItem : AutoCenterItem<UIResStoreItem>
    {
        private const int cTypeGoodsCount = 3;

        public GameObject NewbieHighlightItem;                                  //新手引导时其它道具设置为非高亮
        public GameObject NewbieClickItem;                                      //新手引导时不是点击的道具

        public UISprite mResSprite;                                             // 资源Sprite
        public UILabel mResNameLabel;                                           // 资源名称
        public UILabel mResOutputLabel;                                         // 资源产出
        public UISlider mResCountSlider;                                        // 资源存量进度条
        public UILabel mResMaxCount;                                            // 资源存量 
        public UILabel mBuffTimeLabel;                                          // 剩余生效时间
        public UILabel mStateLabel;                                             // 资源是否被掠夺状态
        public BuffGoodsGO[] mBuffGoodsGOArray;                                 // 物资显示

        /// <summary>
        /// Set only by FillData; every refresh method checks or switches on it, and while it equals
        /// Default they do nothing.
        /// </summary>
        protected uint mResType;                                                // 关联的资源类型
        private uint mEffectID;
        /// <summary>
        /// Filled by GetSingleInfo on first use and reused afterwards.
        /// </summary>
        private Config.SingleInfo m_SingleInfo;

        public uint EffectID
        {
            get { return mEffectID; }
        }

        /// <summary>
        /// 物资的初始化方法
        /// </summary>
        public override void InitAutoCenterItem(UIScrollView scrollView, float tablePaddingY)
        {
            // Sets the base-class scroll view and padding fields before the base setup steps run.
            mScrollView = scrollView;
            mTablePaddingY = tablePaddingY;

            // The base implementations are called directly because this class overrides
            // CheckWidgets, Init, BindingEvent and Reset with bodies that do nothing, so calling
            // the overrides would skip the base work; the order is check widgets, init, bind
            // events, reset.
            base.CheckWidgets();

            base.Init();

            base.BindingEvent();

            base.Reset();
        }

        protected override List<UIResStoreItem> GetAllItemList()
        {
            // Gives the base class the full list of sibling rows, which DepotStoreUI owns.
            return Singleton<UIManager>.Instance.DepotStoreUI.GetResStoreItemList();
        }

        protected override void RefreshAllItem()
        {
            // Relayout of all rows is done by DepotStoreUI rather than by this item.
            Singleton<UIManager>.Instance.DepotStoreUI.RefreshAllItem();
        }

        public override void CheckWidgets()
        {
            foreach (BuffGoodsGO buffGoodsGo in mBuffGoodsGOArray)
            {
            }
        }

        /// <summary>
        /// 由于需要自己控制回收和反序列化，所以屏蔽了此方法的调用
        /// </summary>
        public override void Init()
        {
            
        }

        /// <summary>
        /// 资源没有按钮，所以需要绑定按钮的事件的方法也不调用了。
        /// </summary>
        public override void BindingEvent()
        {
            
        }

        public override void Reset()
        {
            
        }

        /// <summary>
        /// 供资源仓库提供的特质方法，填充数据，目前作用就是用到了对应的资源的Icon
        /// </summary>
        /// <param name="type">资源类型</param>
        public void FillData(uint type)
        {
            // A row for the Default type is never filled.
            if (type == (uint)EResStoreType.Default)
            {
                return;
            }

            // mResType is assigned before FillGoodsData because FillGoodsData filters goods by it.
            Config.StoreTypeInfo storeTypeInfo = Singleton<Config.ConfigManager>.Instance.StoreTypeConfig.GetInfo(type);
            mResType = type;
            mEffectID = storeTypeInfo.effectID;
            mResSprite.spriteName = storeTypeInfo.icon;
            mResNameLabel.text = storeTypeInfo.name;

            FillGoodsData();
        }

        /// <summary>
        /// 填充具体物品数据
        /// </summary>
        private void FillGoodsData()
        {
            // Walks the store goods in config order. For each entry of this row's type, it takes
            // the first mall entry whose ItemID equals the goods id and fills the next free slot
            // with that ItemID and Index. Goods with no mall match take no slot, so the filled
            // slots stay packed: with goods A, B and C and no mall entry for B, slot 0 gets A and
            // slot 1 gets C.
            List<Config.StoreGoodsInfo> storeGoodsInfoList = Singleton<Config.ConfigManager>.Instance.StoreGoodsConfig.GetInfoList();
            Dictionary<uint, Config.MallGoodsInfo> mallItemInfoDict = Singleton<Config.ConfigManager>.Instance.MallGoodsConfig.GetInfoDict();
            int goodsGOIndex = 0;
            foreach (Config.StoreGoodsInfo storeGoodsInfo in storeGoodsInfoList)
            {
                if (mResType != storeGoodsInfo.type)
                {
                    continue;
                }
                // Scans the values linearly because the match is on ItemID, not on the dictionary
                // key; break keeps it to one slot per goods entry even if several mall entries
                // share the ItemID.
                foreach (var mallItemInfo in mallItemInfoDict.Values)
                {
                    if (storeGoodsInfo.id != mallItemInfo.ItemID)
                    {
                        continue;
                    }
                    mBuffGoodsGOArray[goodsGOIndex++].FillData(mallItemInfo.ItemID, mallItemInfo.Index);
                    break;
                }
            }
        }

        /// <summary>
        /// 设置资源每小时产出
        /// </summary>
        /// <param name="outputRes">产出量</param>
        private void SetOutputRes(ulong outputRes)
        {
            // depotResOutput is a format string whose first placeholder receives outputRes.
            Config.SingleInfo singleInfo = Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
            mResOutputLabel.text = string.Format(singleInfo.depotResOutput, outputRes);
        }

        /// <summary>
        /// 设置资源信息
        /// </summary>
        /// <param name="ownRes">已有资源</param>
        /// <param name="maxStoreRes">资源最大库存量</param>
        private void SetRes(ulong ownRes, ulong maxStoreRes)
        {
            // The label reads as current stock over capacity, each side formatted by
            // Global.ResToDownString; the slider takes Global.ValueToPercent of the same pair.
            mResMaxCount.text = Global.ResToDownString(ownRes) + "/" + Global.ResToDownString(maxStoreRes);
            mResCountSlider.value = Global.ValueToPercent(ownRes, maxStoreRes);
        }

        private Config.SingleInfo GetSingleInfo()
        {
            // The null check means the config is looked up once per item.
            if (m_SingleInfo == null)
            {
                m_SingleInfo = Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
            }
            return m_SingleInfo;
        }

        /// <summary>
        /// 设置每种资源保护状态
        /// <para>资源保护比例</para>
        /// <para>1.当资源小于保护比例，资源处于保护状态;大于或等于保护比例,处于未保护状态</para>
        /// <para>2.当资源等于资源最大库存时,处于被停产状态</para>
        /// </summary>
        /// <param name="type">资源仓库的类型</param>
        /// <param name="ownCount">库存当前量</param>
        /// <param name="maxCount">库存总量</param>
        private void SetResState(EResStoreType type, ulong ownCount, ulong maxCount)
        {
            // The order of the checks decides the label, and a full store wins over the protection
            // test. With a protect value of 1000 and a capacity of 5000, stock of 5000 shows the
            // stopped state, 3000 shows the robbed state and 500 shows the protected state. One
            // protect value from RoleResData serves every resource type.
            ulong protectCount = Singleton<RoleResData>.Instance.DepotProtect;

            // 1.资源库存达到极限时处于停产状态
            if (ownCount >= maxCount)
            {
                mStateLabel.text = GetSingleInfo().ResStoppedState;
                return;
            }

            // 2.资源库存大于或等于掠夺保护值时，处于暴露状态
            if (ownCount >= protectCount)
            {
                mStateLabel.text = GetSingleInfo().ResRobbedState;
                return;
            }
            
            // 3.除此之外，资源小于掠夺保护值时，处于保护状态
            if (protectCount > ownCount)
            {
                // Reached only with ownCount below protectCount, so this assignment runs whenever
                // neither earlier check has returned.
                mStateLabel.text = GetSingleInfo().ResProtectedState;
            }
        }

        /// <summary>
        /// 资源Icon和名称
        /// </summary>
        public void ResUpdate()
        {
            if (mResType == (uint)EResStoreType.Default)
            {
                return;
            }

            // ResData holds the current stock and VolumeData the capacity; each case passes the
            // same resource's field from both to SetRes and SetResState.
            ResourceData resData = Singleton<RoleResData>.Instance.ResData;
            ResourceData volumeData = Singleton<RoleResData>.Instance.VolumeData;
            switch (mResType)
            {
                case (uint)EResStoreType.Amethyst:
                    SetRes(resData.Amethyst, volumeData.Amethyst);
                    SetResState(EResStoreType.Amethyst, resData.Amethyst, volumeData.Amethyst);
                    break;
                case (uint)EResStoreType.Iron:
                    SetRes(resData.Iron, volumeData.Iron);
                    SetResState(EResStoreType.Iron, resData.Iron, volumeData.Iron);
                    break;
                case (uint)EResStoreType.HeavyOil:
                    SetRes(resData.HeavyOil, volumeData.HeavyOil);
                    SetResState(EResStoreType.HeavyOil, resData.HeavyOil, volumeData.HeavyOil);
                    break;
                case (uint)EResStoreType.Nickel:
                    SetRes(resData.Nickel, volumeData.Nickel);
                    SetResState(EResStoreType.Nickel, resData.Nickel, volumeData.Nickel);
                    break;
                case (uint)EResStoreType.DU:
                    SetRes(resData.DU, volumeData.DU);
                    SetResState(EResStoreType.DU, resData.DU, volumeData.DU);
                    break;
                default:
                    // An unknown type only logs the error, and the row's labels keep their
                    // previous values.
                    Common.Output.Error(string.Format("UIResStoreItem.ResUpdate(), mType={0} is error", mResType));
                    break;
            }
        }

        /// <summary>
        /// 资源产量
        /// </summary>
        public void OutputResUpdate()
        {
            if (mResType == (uint)EResStoreType.Default)
            {
                return;
            }

            // OutputData supplies the per-resource output that is formatted by SetOutputRes.
            ResourceData data = Singleton<RoleResData>.Instance.OutputData;
            switch (mResType)
            {
                case (uint)EResStoreType.Amethyst:
                    SetOutputRes(data.Amethyst);
                    break;
                case (uint)EResStoreType.Iron:
                    SetOutputRes(data.Iron);
                    break;
                case (uint)EResStoreType.HeavyOil:
                    SetOutputRes(data.HeavyOil);
                    break;
                case (uint)EResStoreType.Nickel:
                    SetOutputRes(data.Nickel);
                    break;
                case (uint)EResStoreType.DU:
                    SetOutputRes(data.DU);
                    break;
                default:
                    Common.Output.Error(string.Format("UIResStoreItem.OutputResUpdate(), mType={0} is error", mResType));
                    break;
            }
        }

        public void SetOwnGoodsCount()
        {
            if (mResType == (uint)EResStoreType.Default)
            {
                return;
            }

            foreach (BuffGoodsGO buffGoodsGo in mBuffGoodsGOArray)
            {
                buffGoodsGo.SetOwnGoodsCount();
            }
        }

        public void SetBuffTime(long surplusTime)
        {
            if (mResType == (uint)EResStoreType.Default)
            {
                return;
            }

            // surplusTime is the remaining buff duration, formatted by Global.ToFormatSeconds.
            mBuffTimeLabel.text = Global.ToFormatSeconds(surplusTime);
        }

        public void StopBuff()
        {
            if (mResType == (uint)EResStoreType.Default)
            {
                return;
            }

            // An empty label is how a stopped buff is shown; SetBuffTime fills it again.
            mBuffTimeLabel.text = string.Empty;
        }

        public void SetWidgetsDragEnabled(bool enabled)
        {
            if (mResType == (uint)EResStoreType.Default)
            {
                return;
            }
            // The row's mExtendPlayTween transform and each slot's buy-and-use button all get the
            // same drag setting, so the whole row is switched together.
            Global.SetWidgetDragEnabled(mExtendPlayTween.transform, enabled);

            foreach (BuffGoodsGO buffGoodsGo in mBuffGoodsGOArray)
            {
                Global.SetWidgetDragEnabled(buffGoodsGo.mBuyAndUseButton.transform, enabled);
            }
        }
    }
}
