/*
 * Shows the speed-up popup, where the player picks either gold or one of the speed-up items that
 * fit the task type. OpenShowType is the entry point. It copies the task's total and remaining
 * time, builds the item buttons, and starts a per-second countdown through the TimerManager. That
 * countdown runs until Hide kills it or the remaining time reaches zero. Clicks on the gold entry
 * or on an item write the choice into the shared m_speedInfo: goldSpeed, itemId and itemCount. The
 * OK button checks gold when gold is chosen, then hands that same SpeedInfo to the caller's
 * callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;
using Config;
using Data;

/// <summary>
/// 界面显示：加速弹出框
/// </summary>
public class PopupSpeed : UILogic.PopupBase  
{
    /// <summary>
    /// Signature of the callback run on confirm; it receives the popup's own m_speedInfo object
    /// after the player's choice has been written into it.
    /// </summary>
    public delegate void SpeedItemCallBack(SpeedInfo info);
    public SpeedItemCallBack m_SpeedItemCallBack;

	[SerializeField] public GameObject NewbieHighlightSpeed;
	[SerializeField] public GameObject NewbieClickSpeed;
    [SerializeField]
    public UIGrid uiGrid;

    [SerializeField]
    public UIScrollView scrollView;

    [SerializeField]
    public UILabel desLabel;

    [SerializeField]
    public GameObject okBtn;

    [SerializeField]
    public GameObject cancelBtn;

    [SerializeField]
    public GameObject goldItem;

    [SerializeField]
    public GameObject sliderContent;

    [SerializeField]
    public UILogic.UIButtonEx arrowUp;

    [SerializeField]
    public UILogic.UIButtonEx arrowDown;

    [SerializeField]
    public UISprite goldSprite;

    [SerializeField]
    public UISprite goldBg;

    [SerializeField]
    public UISprite goldSelect;

    [SerializeField]
    public UISlider timeSlider;

    [SerializeField]
    public UILabel timeSliderLabel;

    [SerializeField]
    public UILabel speedSliderLabel;

    [SerializeField]
    public UILabel countLabel;

    [SerializeField]
    public UILogic.SliderGO CountSliderGO;

    [SerializeField]
    public UISlider countSlider;

    /// <summary>
    /// 记录点击的item
    /// </summary>
    private UISpeedItem m_curItem;

    /// <summary>
    /// 加速相关的数据
    /// </summary>
    private SpeedInfo m_speedInfo;
    /// <summary>
    /// 总时间
    /// </summary>
    private float m_tatalTime;
    /// <summary>
    /// 当前剩余时间
    /// </summary>
    private long m_currentTime;
    /// <summary>
    /// 拥有的所选道具数量
    /// </summary>
    private uint m_itemCount;
    /// <summary>
    /// 存储数据
    /// </summary>
    private List<ItemInfo> m_infoLst = new List<ItemInfo>();
    /// <summary>
    /// 存储创建的item
    /// </summary>
    private List<UISpeedItem> m_itemLst = new List<UISpeedItem>();
    /// <summary>
    /// 道具描述
    /// </summary>
    public UILabel itemDes;
    /// <summary>
    /// 记录时间道具的配置信息
    /// </summary>
    private Config.ItemInfo m_ItemInfo;

    private SingleInfo m_SingleInfo;

    /// <summary>
    /// 当前所选道具的下标
    /// </summary>
    private int CurrentIndex;

    /// <summary>
    /// True only from OpenShowType until the first ShowGoldItem call, so each opening starts with
    /// the gold entry preselected and later rebuilds do not.
    /// </summary>
    private bool m_AutoSelect = true;

    #region 重写父类方法

    public override void CheckWidgets()
    {       
    }

    public override void BindingEvent()
    {
        // Only the fixed buttons are wired here; the per-item click handler is passed in
        // CreateItem through FillUIData.
        UIEventListenerEx.Get(okBtn).onClick = OnCallEventBack;
        UIEventListenerEx.Get(cancelBtn).onClick = OnClosePanel;
        UIEventListenerEx.Get(goldItem).onClick = OnShowGoldTip;
        UIEventListenerEx.Get(arrowUp.gameObject).onClick = OnClickArrowUp;
        UIEventListenerEx.Get(arrowDown.gameObject).onClick = OnClickArrowDown;
    }

    public override void Hide()
    {
        base.Hide();
        // The countdown started in OpenShowType is stopped here by the same delegate, so every
        // close path that goes through Hide stops the ticking.
        Common.Singleton<Common.TimerManager>.Instance.KillTimer(CallBackTime);
    }

    #endregion

	/// <summary>
	/// Order matters here: m_speedInfo and m_currentTime must be set before UpdateItemInfo. That
	/// call ends in ShowGoldItem → OnShowGoldTip, which writes goldSpeed and prices gold from the
	/// remaining time.
	/// </summary>
	public void OpenShowType(SpeedInfo info, SpeedItemCallBack callBack)
    {
        m_AutoSelect = true;
        Singleton<UILogic.PopupManager>.Instance.ShowPopup(UILogic.PopupType.Speed);
        m_SpeedItemCallBack = callBack;
        m_speedInfo = info;
        m_tatalTime = info.totalTime;
        m_currentTime = info.currentTime;
        UpdateItemInfo(info);
        ShowTimeSlider();
        // From here on CallBackTime is fed elapsed seconds by the TimerManager until Hide kills
        // it.
        Common.Singleton<Common.TimerManager>.Instance.CreateTimer(CallBackTime, 0f, 1f);
    }

    private void CallBackTime(int deltaSeconds)
    {
        // Subtracts the elapsed seconds and clamps at zero; for example, 3 seconds left minus a
        // 5-second delta becomes −2 and is clamped to 0, which then closes the popup.
        m_currentTime -= deltaSeconds;
        if (m_currentTime < 0)
        {
            m_currentTime = 0;
        }
        ShowTimeSlider();

        if (m_currentTime <= 0)
        {
            // When time runs out, any open confirm-tips popup is closed along with this one, so no
            // confirmation is left over for a task that already finished.
            Singleton<UILogic.PopupManager>.Instance.HidePopup(UILogic.PopupType.ConfirmTips);
            Hide();
        }
    }

    private void ShowTimeSlider()
    {
        // The slider shows remaining time as a fraction of m_tatalTime, and the label shows the
        // same remaining seconds formatted.
        timeSlider.value = UILogic.Global.SurplusTimeToPercent(m_currentTime, (long)m_tatalTime);
        string timeLabel = UILogic.Global.ToFormatSeconds(m_currentTime);
        timeSliderLabel.text = timeLabel;

        // The gold cost depends on remaining time, so while gold is selected the cost text is
        // recomputed on every tick.
        if (m_speedInfo.goldSpeed)
        {
            OnShowGoldTip(null);
        }
    }

    private void InitSliderGO(int maxCount)
    {
        CountSliderGO.Init(UpdateCountAndReqCondition, maxCount);
    }

    /// <summary>
    /// Callback given to the count slider; it forwards the chosen count to ShowSliderContent.
    /// </summary>
    private void UpdateCountAndReqCondition(int askCount = -1)
    {
        ShowSliderContent(askCount);
    }

    private void ShowSliderContent(int count)
    {
        string time;
        // The item's Buff string is split on '=' and its second part is read as minutes per item;
        // a Buff with fewer than two parts, or a non-numeric second part, makes the indexing or
        // uint.Parse throw.
        List<string> lt = UILogic.Global.AnalyzeStr(m_ItemInfo.Buff, '=');
        time = lt[1];
        // Total speed-up seconds = minutes × 60 × count; for example, a Buff of "a=5" with count 3
        // gives 5 × 60 × 3 = 900 seconds.
        uint num = uint.Parse(time) * 60 * (uint)count;
        string speedTime = UILogic.Global.ToFormatSeconds<long>(num);

        desLabel.gameObject.SetActive(false);
        sliderContent.SetActive(true);
        countLabel.text = count.ToString();

        speedSliderLabel.text = GetSingleInfo().ItemSpeedTimeTipsStr + speedTime;

        // The chosen count is stored in the shared SpeedInfo; this is the value the confirm
        // callback receives.
        m_speedInfo.itemCount = (uint)count;
    }

    /// <summary>
    /// 更新可用的加速道具数据
    /// </summary>
    private void UpdateItemInfo(SpeedInfo info)
    {
        // Resets the scroll bar to the start and empties the old list before rebuilding from the
        // ItemSpeedConfig entries.
        scrollView.horizontalScrollBar.value = 0;
        m_infoLst.Clear();

        List<ItemSpeedInfo> lt = Common.Singleton<Config.ConfigManager>.Instance.ItemSpeedConfig.GetInfoList();
        int length = lt.Count;

        // Army-move tasks list only items whose config type equals that task type.
        if (info.type.Equals(SpeedType.ArmyMove_Speed)) //军队移动速度类型
        {
            for (int i = 0; i < length; i++)
            {
                ItemSpeedInfo itemSpeedInfo = lt[i];
                if (itemSpeedInfo.Type.Equals((uint)info.type))
                {
                    ItemInfo itemInfo = Common.Singleton<Config.ConfigManager>.Instance.ItemConfig.GetInfo(itemSpeedInfo.ID);
                    m_infoLst.Add(itemInfo);
                }
            }
        }
        else
        {
            for (int i = 0; i < length; i++)
            {
                ItemSpeedInfo itemSpeedInfo = lt[i];
                // Every other task type lists its own items plus all entries whose config type is
                // 1.
                if (itemSpeedInfo.Type.Equals((uint)info.type) || itemSpeedInfo.Type.Equals(1u) )
                {
                    ItemInfo itemInfo = Common.Singleton<Config.ConfigManager>.Instance.ItemConfig.GetInfo(itemSpeedInfo.ID);
                    m_infoLst.Add(itemInfo);
                }
            }
        }


        CreateItem();

        // The scroll arrows appear only when more than four items are listed.
        if (m_infoLst.Count > 4)
        {
            arrowUp.gameObject.SetActive(true);
            arrowDown.gameObject.SetActive(true);
        }
        else
        {
            arrowUp.gameObject.SetActive(false);
            arrowDown.gameObject.SetActive(false);
        }

        // The hint text tells the player either that no speed-up items exist or to tap one.
        if (m_infoLst.Count.Equals(0))
        {
            itemDes.text = GetSingleInfo().HaveNoSpeedItem;
        }
        else
        {
            itemDes.text = GetSingleInfo().OnClickUseSpeedItem;
        }

    }

    /// <summary>
    /// Loads the SingleConfig text table on first use and reuses the cached instance afterwards.
    /// </summary>
    private SingleInfo GetSingleInfo()
    {
        if (m_SingleInfo == null)
        {
            m_SingleInfo = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
        }
        return m_SingleInfo;
    }

    /// <summary>
    /// 创建item
    /// </summary>
    private void CreateItem()
    {
        //全部隐藏
        for (int i = 0; i < m_itemLst.Count; i++)
        {
            // Item views are pooled: all existing ones are hidden first, and only the ones needed
            // are shown again below.
            UISpeedItem item = m_itemLst[i];
            item.gameObject.SetActive(false);
        }
        UIItemPrefabInfo info = Common.Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();

        // Only the shortfall is instantiated. For example, 2 pooled views and 5 config items
        // create 3 new prefabs; 5 pooled views and 2 items create none and leave 3 hidden.
        int create = m_infoLst.Count;
        int existNum = m_itemLst.Count;
        //添加缺多少个添加多少个
        for (int i = existNum; i < create; i++)
        {
            GameObject go = NGUITools.AddChild(uiGrid.gameObject, ResourcesManager.LoadPrefab(info.ItemSpeedItem));
            UISpeedItem item = go.GetComponent<UISpeedItem>();
            item.BindingEvent();
            item.CheckWidgets();
            m_itemLst.Add(item);
        }

        for (int i = 0; i < create; i++)
        {
            Vector3 pos = Vector3.zero;
            // Views are placed by hand at i × cellWidth along x, rather than through the grid's
            // own repositioning.
            pos.x = i * uiGrid.cellWidth;

            UISpeedItem item = m_itemLst[i];
            item.gameObject.SetActive(true);
            item.FillUIData(m_infoLst[i], OnClickCallBack);
            item.gameObject.transform.localPosition = pos;
        }

        ShowGoldItem();
        // The scroll position is adjusted through a coroutine so it happens after item creation
        // rather than in the same call.
        StartCoroutine(SetPos());
    }

    private System.Collections.IEnumerator SetPos()
    {
        // Waits 0.15 seconds before moving the scroll view.
        yield return new WaitForSeconds(0.15f);
        SetScrollViewPos();
    }

    private void SetScrollViewPos()
    {
        // When CurrentIndex is above 3, the scroll view is reset and jumped to the far end.
        if (CurrentIndex > 3)
        {
            scrollView.ResetPosition();
            scrollView.horizontalScrollBar.value = 1f;
        }
    }


    /// <summary>
    /// 显示金币item
    /// </summary>
    private void ShowGoldItem()
    {
        // The gold entry's icon and background come from StoreTypeConfig entry 1.
        StoreTypeInfo info = Common.Singleton<Config.ConfigManager>.Instance.StoreTypeConfig.GetInfo(1);
        goldSprite.spriteName = info.icon;
        goldBg.spriteName = info.iconGround;

        // The first build after OpenShowType selects gold by default and shows its cost; later
        // rebuilds only clear the gold highlight.
        if (m_AutoSelect)
        {
            m_AutoSelect = false;
            goldSelect.gameObject.SetActive(true);
            OnShowGoldTip(null);
        }
        else
        {
            goldSelect.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Selects gold: it sets goldSpeed, shows the gold highlight, deselects any item, and swaps the
    /// count slider for the description label.
    /// </summary>
    private void OnShowGoldTip(GameObject go)
    {
        m_speedInfo.goldSpeed = true;
        goldSelect.gameObject.SetActive(true);
        if (m_curItem != null)
        {
            m_curItem.SetSelectState(false);
        }
        desLabel.gameObject.SetActive(true);
        sliderContent.gameObject.SetActive(false);

        //金币加速消耗公式
        uint num = UILogic.Global.CalculateQuickenReqGold(m_currentTime);

        // The cost is compared with the role's current gold; when gold is short, the text shows
        // both the cost and the gold owned.
        if (num <= Singleton<RoleBaseData>.Instance.Gold)
        {
            desLabel.text = string.Format(GetSingleInfo().GoldSpeedTipsStr, num);
        }
        else
        {
            desLabel.text = string.Format(GetSingleInfo().GoldSpeedUnEnoughTipsStr, num.ToString(), Singleton<RoleBaseData>.Instance.Gold.ToString());
        }

    }

    /// <summary>
    /// 升级和研究使用道具加速
    /// </summary>
    /// <param name="info">数据</param>
    /// <param name="speedItem">点击的Item</param>
    private void OnClickCallBack(ItemInfo info, UISpeedItem speedItem)
    {
        goldSelect.gameObject.SetActive(false);
        // Reads how many of this item the player owns; SetInitValue uses this as the upper limit
        // for the count.
        m_itemCount = Singleton<RoleItemData>.Instance.GetCount(info.ID);

        m_ItemInfo = info;
        m_speedInfo.itemId = info.ID;

        m_speedInfo.goldSpeed = false;
        // Deselects the previously chosen view only when a different view was clicked, then
        // selects the new one; clicking the same view keeps it selected.
        if (m_curItem != null && speedItem != m_curItem)
        {
            m_curItem.SetSelectState(false);
        }
        m_curItem = speedItem;
        m_curItem.SetSelectState(true);
        // Army-move items show only their description and no count slider, so itemCount is not
        // updated on this path.
        if (m_speedInfo.type.Equals(SpeedType.ArmyMove_Speed)) //军队移动
        {
            desLabel.text = info.description;
            sliderContent.SetActive(false);
            desLabel.gameObject.SetActive(true);
        }
        else
        {
            SetInitValue();
        }
    }

    private void SetInitValue()
    {
        string time;
        List<string> lt = UILogic.Global.AnalyzeStr(m_ItemInfo.Buff, '=');
        time = lt[1];

        // Converts the Buff minutes to seconds per item, then takes the smallest count that covers
        // the remaining time: 1000 s left at 5 minutes (300 s) per item gives ceil(3.33) = 4.
        float spendTime = float.Parse(time) * 60;
        int initValue = (int)Mathf.Ceil(m_currentTime / spendTime);
        // The count is capped at the number owned. For example, owning 2 when 4 are needed sets up
        // the slider with 2, and both its maximum and its start value are 2.
        if (initValue > m_itemCount)
        {
            InitSliderGO((int)m_itemCount);
            CountSliderGO.ModifyCanSummitCount((int)m_itemCount);
            CountSliderGO.SetStartValue((int)m_itemCount);
            ShowSliderContent((int)m_itemCount);
        }
        else
        {
            InitSliderGO(initValue);
            CountSliderGO.ModifyCanSummitCount(initValue);
            CountSliderGO.SetStartValue(initValue);
            ShowSliderContent(initValue);
        }
    }



    private void OnClickArrowUp(GameObject go)
    {
        // The up arrow jumps the horizontal scroll bar to its end (1) and the down arrow to its
        // start (0).
        scrollView.horizontalScrollBar.value = 1f;
    }

    private void OnClickArrowDown(GameObject go)
    {
        scrollView.horizontalScrollBar.value = 0f;
    }


    private void OnClosePanel(GameObject go)
    {
        Hide();
    }

    private void OnCallEventBack(GameObject go)
    {
        // Gold confirmation takes a separate path with a gold check; an item confirmation goes
        // straight to the callback with the stored itemId and itemCount.
        if (m_speedInfo.goldSpeed)
        {
            IsGoldSpeed();
            return;
        }

        if (m_SpeedItemCallBack != null)
        {
            m_SpeedItemCallBack(m_speedInfo);
        }
    }

    private void IsGoldSpeed()
    {
        StoreTypeInfo info = Common.Singleton<ConfigManager>.Instance.StoreTypeConfig.GetInfo(1);
        // The gold cost is recomputed from the current remaining time at the moment of confirming.
        uint num = UILogic.Global.CalculateQuickenReqGold(m_currentTime);

        // With enough gold the callback runs; otherwise the popup's GameObject is simply
        // deactivated and no callback is made.
        if (UILogic.Global.GoldEnough(num))
        {
            CallBack();
            return;
        }
        else
        {
            gameObject.SetActive(false);
        }

    }

    private void CallBack()
    {
        if (m_SpeedItemCallBack != null)
        {
            m_SpeedItemCallBack(m_speedInfo);
        }
    }

    /// <summary>
    /// Closes this popup before opening the recharge UI.
    /// </summary>
    private void OpenRechargeUI()
    {
        Hide();
        Singleton<UILogic.UIManager>.Instance.ShowUI(UILogic.UIType.Recharge);
    }
}
