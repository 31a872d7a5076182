/*
 * Builds, once in Init, a grid of exchange rows from the SlotExchangeConfig list. It walks the
 * list from the last entry back and cuts it into index ranges, each handed to one UIExchangeItem
 * prefab. The confirm button only hides the popup, and hiding sets the scrollbar back to 0.
 */
using System.Collections.Generic;
using Config;

namespace UILogic
{
    public class PopupExchange : PopupBase
    {
        private const int cRuleLineCount = 4;       // 显示兑换物品的行数

        public UIButton ComfirmButton;
        public UIScrollView ScrollView;
        public UIGrid Grid;

        private List<UIExchangeItem> exchangeItemList = new List<UIExchangeItem>();

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
            FillConfigInfo();
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(ComfirmButton.gameObject).onClick = OnClickComfirm;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        public override void Hide()
        {
            ScrollView.verticalScrollBar.value = 0;
            base.Hide();
        }

        private void OnClickComfirm(UnityEngine.GameObject go)
        {
            Hide();
        }

        // beginIndex和endIndex指的是传进来的exchangeInfoList中的索引
        private void AddItem(System.Collections.Generic.List<SlotExchangeInfo> exchangeInfoList, int beginIndex, int endIndex)
        {
            // Each call instantiates one ExchangeItem prefab under the Grid, runs its
            // CheckWidgets, Init, BindingEvent and Reset in that order before filling it, and
            // keeps it in exchangeItemList.
            UIItemPrefabInfo uiItemPrefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            UnityEngine.GameObject newChild = NGUITools.AddChild(Grid.gameObject, Common.ResourcesManager.LoadPrefab(uiItemPrefabInfo.ExchangeItem));
            UIExchangeItem uiExchangeItem = newChild.GetComponent<UIExchangeItem>();
            uiExchangeItem.CheckWidgets();
            uiExchangeItem.Init();
            uiExchangeItem.BindingEvent();
            uiExchangeItem.Reset();
            uiExchangeItem.FillConfigInfo(exchangeInfoList, beginIndex, endIndex);
            exchangeItemList.Add(uiExchangeItem);
        }

        private void FillConfigInfo()
        {
            System.Collections.Generic.List<SlotExchangeInfo> exchangeInfoList = ConfigManager.Instance.SlotExchangeConfig.GetInfoList();
            // MaxValue makes the first entry visited count as a reward-type change.
            uint rewardType = System.UInt32.MaxValue;
            int beginIndex = exchangeInfoList.Count - 1;
            int endIndex = exchangeInfoList.Count - 1;
            // 一定要先把号码放大的排在前头,之前是按索引的升序排列的
            for (int index = exchangeInfoList.Count - 1; index >= 0; --index)
            {
                SlotExchangeInfo exchangeInfo = exchangeInfoList[index];
                // A row is cut only where the reward type changes and at least cRuleLineCount
                // entries are pending. E.g. with 10 entries, type A at 6-9, B at 2-5 and C at 0-1,
                // rows 6-9 and 2-5 are added when B and C start; a shorter pending run keeps
                // growing across the type change.
                if (rewardType != exchangeInfo.RewardType)
                {
                    rewardType = exchangeInfo.RewardType;
                    if (endIndex - beginIndex >= cRuleLineCount)
                    {
                        AddItem(exchangeInfoList, beginIndex + 1, endIndex);
                        endIndex = beginIndex;  //新的一行的开始索引
                    }
                }

                beginIndex--;
            }

            // The last pending range is added only if it also holds at least cRuleLineCount
            // entries; in the example above, 0-1 gets no row.
            if (endIndex - beginIndex >= cRuleLineCount)
            {
                AddItem(exchangeInfoList, beginIndex + 1, endIndex);
            }

            // Asks the NGUI grid to lay out the newly added children.
            Grid.repositionNow = true;
        }
    }
}
