/*
 * Shows the player's active troop tasks as a collapsible list of progress rows. The list pulls
 * every task from the RolePerformTaskData singleton, or gets single add, delete and modify calls,
 * and builds one row per task from a prefab under the grid. Each row keeps its task, a total and a
 * remaining time, and redraws its slider and labels from the latest task data when Refresh runs.
 * Collapsing hides every row after the first two. ResizeContainer runs after each change to set
 * the container height and the state of the collapse and expand buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using Data;
using Config;
using Common;
using Network;

namespace UILogic
{
    /// <summary>
    /// 部队进度列表
    /// </summary>
    public class UITroopProgressList : MonoBehaviour
    {
        /// <summary>
        /// 网格
        /// </summary>
        public UIGrid m_Grid;
        /// <summary>
        /// 容器
        /// </summary>
        public UISprite m_ListContainer;
        /// <summary>
        /// 折叠按钮
        /// </summary>
        public UIButton m_PopUpButton;
        /// <summary>
        /// Expand button; only one of this and m_PopUpButton is active at a time.
        /// </summary>
        public UIButton m_PopDownButton;
        /// <summary>
        /// Extra pixels added to the container height on top of the rows' total height.
        /// </summary>
        public int m_ResizeOffset = 32;

        /// <summary>
        /// 是否折叠
        /// </summary>
        private bool m_IsPopUped = false;
        /// <summary>
        /// 部队进度列表
        /// </summary>
        private List<UITroopProgressItem> m_ItemList = new List<UITroopProgressItem>();
        /// <summary>
        /// 折叠后显示的个数
        /// </summary>
        private int m_PopUpToCount = 2;

        //------------------------------------------------------------------------------------------------
        public void Start()
        {
            // With no rows yet the whole container stays hidden; AddPerformTaskItem shows it again
            // for the first row.
            if (m_ItemList.Count == 0)
            {
                m_ListContainer.gameObject.SetActive(false);
            }
            m_PopDownButton.gameObject.SetActive(false);
            m_PopUpButton.gameObject.SetActive(true);
        }
        /// <summary>
        /// 点击折叠
        /// </summary>
        public void OnPopUpClick()
        {
            // True while collapsed: only the first m_PopUpToCount rows stay active, and rows added
            // later are hidden on creation.
            m_IsPopUped = true;
            m_PopUpButton.gameObject.SetActive(false);
            m_PopDownButton.gameObject.SetActive(true);
            // Hides rows from index 2 on, then resizes to two cells.
            SetItemsVisible(m_PopUpToCount, false);
        }
        /// <summary>
        /// 点击展开
        /// </summary>
        public void OnPopDownClick()
        {
            // Shows all rows again, then resizes to the full count.
            m_IsPopUped = false;
            m_PopUpButton.gameObject.SetActive(true);
            m_PopDownButton.gameObject.SetActive(false);
            SetItemsVisible(m_PopUpToCount, true);
        }
        //---------------------------------------------------------------------------------------------
        /// <summary>
        /// 设置条目是否可见
        /// </summary>
        /// <param name="beginIndex"></param>
        /// <param name="isVisible"></param>
        private void SetItemsVisible(int beginIndex, bool isVisible)
        {
            // When the count equals beginIndex there is no row to toggle, so the method returns
            // without resizing; with fewer rows the loop runs zero times and the resize still
            // happens.
            if (m_ItemList.Count == beginIndex)
            {
                return;
            }
            for (int i = beginIndex; i < m_ItemList.Count; i++)
            {
                m_ItemList[i].gameObject.SetActive(isVisible);
            }
            ResizeContainer();
        }
        public void FillPerfermTaskData()
        {
            // Adds a row for each task already on record, then resizes once at the end; each add
            // also resizes.
            Dictionary<uint, PerformTaskData> taskData = Singleton<RolePerformTaskData>.Instance.GetPerformTaskDataDict();
            foreach (PerformTaskData item in taskData.Values)
            {
                AddPerformTaskItem(item);
            }
            ResizeContainer();
        }
        /// <summary>
        /// 添加一个执行任务
        /// </summary>
        /// <param name="data"></param>
        public void AddPerformTaskItem(PerformTaskData data)
        {
            if (m_ItemList.Count == 0)
            {
                m_ListContainer.gameObject.SetActive(true);
            }
            // The new row becomes a child of the grid, so the grid lays it out on the next
            // reposition.
            GameObject itemGameObject = NGUITools.AddChild(m_Grid.gameObject, ResourcesManager.LoadPrefab("Prefabs/UIItem/UITroopProgressItem"));
            UITroopProgressItem progressItem = itemGameObject.GetComponent<UITroopProgressItem>();
            // CheckWidgets must come first: it fetches the UISlider that Init and FillData write
            // to.
            progressItem.CheckWidgets();
            progressItem.Init();
            progressItem.BindingEvent();
            // Reset zeroes both times after Init, and FillData then sets the real values from the
            // task.
            progressItem.Reset();
            progressItem.FillData(data);
            m_ItemList.Add(progressItem);
            // While collapsed, a third or later row is created hidden, e.g. adding a 3rd row
            // leaves it inactive.
            if (m_IsPopUped && m_ItemList.Count > m_PopUpToCount)
            {
                itemGameObject.SetActive(false);
            }
            //调整父窗口大小
            ResizeContainer();
        }
        /// <summary>
        /// 删除一个执行任务
        /// </summary>
        /// <param name="index"></param>
        public void DeletePerformTaskItem(uint index)
        {
            // Rows are matched by task Index; the break right after Remove stops the enumeration
            // before it continues over the changed list.
            foreach (UITroopProgressItem item in m_ItemList)
            {
                if (index == item.Data.Index)
                {
                    GameObject.Destroy(item.gameObject);
                    m_ItemList.Remove(item);
                    //调整父窗口大小
                    ResizeContainer();
                    break;
                }
            }
            // An unknown index removes nothing, but the container is still hidden if the list is
            // empty.
            if (m_ItemList.Count == 0)
            {
                m_ListContainer.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// 修改一个执行任务
        /// </summary>
        /// <param name="data"></param>
        public void ModifyPerformTaskItem(PerformTaskData data)
        {
            if (data == null)
            {
                return;
            }
            foreach (UITroopProgressItem item in m_ItemList)
            {
                // Only the first row with a matching Index is refilled; with no match nothing
                // happens.
                if (item != null && data.Index == item.Data.Index)
                {
                    item.FillData(data);
                    break;
                }
            }
        }
        /// <summary>
        /// 当添加或删除条目时老调用这个方法重画整个容器
        /// </summary>
        public void ResizeContainer()
        {
            // Asks the grid to lay out its children again so added or removed rows close up.
            m_Grid.repositionNow = true;
            int itemCount = 0;
            if (m_IsPopUped)
            {
                // Counts at most m_PopUpToCount rows and turns back on any of the first two that
                // are inactive. With 5 rows it stops at 2; with 1 row itemCount ends at 1; with
                // none it stays 0.
                for (int i = 0; i < m_ItemList.Count; i++)
                {
                    if (i < m_PopUpToCount && !m_ItemList[i].gameObject.activeSelf)
                    {
                        m_ItemList[i].gameObject.SetActive(true);
                    }
                    if (++itemCount == m_PopUpToCount)
                    {
                        break;
                    }
                }
            }
            else
            {
                itemCount = m_ItemList.Count;
            }
            // Example: cellHeight 40, collapsed with 5 rows gives 40*2+32=112; expanded gives
            // 40*5+32=232. The cast to int drops any fraction.
            float newHight = m_Grid.cellHeight * itemCount + m_ResizeOffset;
            m_ListContainer.height = (int)newHight;
            RefreshPopButtonState();
        }
        /// <summary>
        /// 刷新折叠展开按钮
        /// </summary>
        private void RefreshPopButtonState()
        {
            // Whichever button is currently shown is enabled and drawn in color only when there
            // are more than two rows, since with two or fewer collapsing changes nothing.
            if (m_IsPopUped)
            {
                UISprite sprite = m_PopDownButton.gameObject.GetComponent<UISprite>();
                if (m_ItemList.Count > m_PopUpToCount)
                {
                    //可以点击展开
                    m_PopDownButton.enabled = true;
                    Global.SetSpriteGray(sprite, false);
                }
                else
                {
                    Global.SetSpriteGray(sprite, true);
                    //不可点击展开
                    m_PopDownButton.enabled = false;
                }
            }
            else
            {
                UISprite sprite = m_PopUpButton.gameObject.GetComponent<UISprite>();
                if (m_ItemList.Count > m_PopUpToCount)
                {
                    //可以点击折叠
                    m_PopUpButton.enabled = true;
                    Global.SetSpriteGray(sprite, false);
                }
                else
                {
                    //不可点击折叠
                    m_PopUpButton.enabled = false;
                    Global.SetSpriteGray(sprite, true);
                }
            }
        }
        public void Refresh()
        {
            // Skipped when this object's own active flag is off; each row then reloads its task by
            // Index and updates its slider and label.
            if (gameObject.activeSelf)
            {
                for (int i = 0; i < m_ItemList.Count; i++)
                {
                    m_ItemList[i].Refurbish();
                }
            }
        }
    }

    /// <summary>
    /// One row of the list: it shows a task's map position, a state icon, a slider and a time or
    /// amount label. Its action button speeds up, recalls or returns the troop depending on the
    /// task state.
    /// </summary>
    public class UITroopProgressItem : UIItemBase
    {
        /// <summary>
        /// 进度条点击按钮
        /// </summary>
        public UIButton m_ClickButton;
        /// <summary>
        /// 加速或召回按钮
        /// </summary>
        public UIButton m_AcelButton;
        /// <summary>
        /// 进度条
        /// </summary>
        public UISprite m_ProgressSprite;
        /// <summary>
        /// 坐标
        /// </summary>
        public UILabel m_PositionLabel;
        /// <summary>
        /// 剩余时间
        /// </summary>
        public UILabel m_TimeLabel;


        /// <summary>
        /// X and Y are filled in by SetPostion with 1 added to each coordinate.
        /// </summary>
        private string m_PositionFormater = "X:{0} Y:{1}";
        private static string MarchingIcon = "TroopProgressMarching";
        private static string ReturningIcon = "TroopProgressReturning";
        private static string GatheringIcon = "TroopProgressRGathering";
        /// <summary>
        /// Fetched from this object in CheckWidgets; every method that sets progress writes to it.
        /// </summary>
        private UISlider m_Slider;

        /// <summary>
        /// The slider ratio is 1 - m_LeftTime / m_TotalTime, and both are set to zero by Reset.
        /// </summary>
        private float m_TotalTime = 0.0f;
        private float m_LeftTime = 0.0f;
        /// <summary>
        /// Kept from FillData; click handlers use only its Index and fetch the current task from
        /// RolePerformTaskData.
        /// </summary>
        private PerformTaskData m_Data = null;
        private SingleInfo m_SingleInfo = null;

        /// <summary>
        /// Lets the list find a row by task Index.
        /// </summary>
        public PerformTaskData Data { get { return m_Data; } }

        public override void CheckWidgets()
        {
            m_Slider = gameObject.GetComponent<UISlider>();
        }

        public override void Init()
        {
            UpdateProgress(m_TotalTime, m_LeftTime);
            UpdateTimeLabel(m_LeftTime);
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(m_ClickButton.gameObject).onClick = OnClickProgress;
            UIEventListenerEx.Get(m_AcelButton.gameObject).onClick = OnClickFunction;
        }

        public override void Reset()
        {
            m_TotalTime = 0.0f;
            m_LeftTime = 0.0f;
        }

        /// <summary>
        /// 进度条点击事件
        /// </summary>
        /// <param name="go"></param>
        private void OnClickProgress(GameObject go)
        {
            // Takes the latest task by Index rather than m_Data, then fills and opens the troop
            // detail window.
            PerformTaskData task = Singleton<RolePerformTaskData>.Instance.GetPerformTaskData(m_Data.Index);
            Singleton<UIManager>.Instance.TroopDetaileUI.FillData(task);
            Singleton<UIManager>.Instance.TroopDetaileUI.SetCloseReturnMain();
            Singleton<UIManager>.Instance.ShowUI(UIType.TroopDetaile);
        }
        /// <summary>
        /// 按钮点击方法 加速或召回
        /// </summary>
        /// <param name="go"></param>
        private void OnClickFunction(GameObject go)
        {
            PerformTaskData task = Singleton<RolePerformTaskData>.Instance.GetPerformTaskData(m_Data.Index);
            // The state is read from the current task. Marching or returning opens the gold
            // speed-up prompt. Gathering with Res below Load asks for confirmation, using the text
            // from config, before it sends the return message. A full load sends it right away.
            // Standby, Defend and LegionFightDefend each send their own recall message.
            if (task.State == TroopState.Go
                || task.State == TroopState.Back
                )
            {
                OnClickMoveSpeed();
            }
            if (task.State == TroopState.Gather)
            {
                if (task.Res < task.Load)
                {
                    string name = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo().gatherReturnDlg;
                    Singleton<PopupManager>.Instance.TwoButtonPopup.BindingComfirm(OnClickComfirmReturn);
                    Singleton<PopupManager>.Instance.TwoButtonPopup.ShowTips(name, string.Empty);
                }
                else
                {
                    Singleton<NetworkClient>.Instance.SendMsgActionRetrun(m_Data.Index);
                }
            }
            if (task.State == TroopState.Standby || task.State == TroopState.Defend)
            {
                Singleton<NetworkClient>.Instance.SendMsgToDefenseTroopReturn(m_Data.Index);
            }
            else if (task.State == TroopState.LegionFightDefend)
            { 
                 Singleton<NetworkClient>.Instance.SendMsgLegionFightActBack(m_Data.Index);
            }
        }

        private SingleInfo GetSingleInfo()
        {
            // Reads the config entry once and reuses it for the later popups of this row.
            if (m_SingleInfo == null)
            {
                m_SingleInfo = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            }
            return m_SingleInfo;
        }

        /// <summary>
        /// 提升行走速度
        /// </summary>
        private void OnClickMoveSpeed()
        {
            PerformTaskData task = Singleton<RolePerformTaskData>.Instance.GetPerformTaskData(m_Data.Index);
            StoreTypeInfo storeType = Singleton<ConfigManager>.Instance.StoreTypeConfig.GetInfo(1u);
            // The gold cost is computed from the remaining time. When it is more than the player's
            // gold, the popup's confirm opens recharge; otherwise the cost is formatted into the
            // tip text and confirm calls CallBack.
            uint gold = Global.CalculateQuickenReqGold(task.SurplusTime);
            if (gold > Singleton<RoleBaseData>.Instance.Gold)
            {
                Singleton<PopupManager>.Instance.ConfirmTipsPopup.FillGoldSpeedTipsData(GetSingleInfo().GoldRechargeStr, GetSingleInfo().GoldRechargeTipsStr,
                    storeType.iconGround, storeType.icon, OpenRechargeUI, task.SurplusTime);
            }
            else
            {
                string tips = string.Format(GetSingleInfo().GoldSpeedTipsStr, gold.ToString());
                Singleton<PopupManager>.Instance.ConfirmTipsPopup.FillGoldSpeedTipsData(GetSingleInfo().GoldSpeedStr, tips,
                    storeType.iconGround, storeType.icon, CallBack, task.SurplusTime);
            }
        }

        private void OpenRechargeUI()
        {
            Singleton<PopupManager>.Instance.ConfirmTipsPopup.Hide();
            Singleton<UIManager>.Instance.ShowUI(UIType.Recharge);
        }

        private void CallBack()
        {
            // Works out the cost again when confirm is pressed, since the remaining time and the
            // gold may have changed while the popup was open.
            PerformTaskData task = Singleton<RolePerformTaskData>.Instance.GetPerformTaskData(m_Data.Index);
            uint gold = Global.CalculateQuickenReqGold(task.SurplusTime);
            if (gold > Singleton<RoleBaseData>.Instance.Gold)
            {
                OpenRechargeUI();
            }
            else
            {
                Singleton<NetworkClient>.Instance.SendMsgActionQuicken(m_Data.Index);
                Singleton<PopupManager>.Instance.ConfirmTipsPopup.Hide();
            }
        }

        private void SpeedPopupTips()
        {
            PerformTaskData task = Singleton<RolePerformTaskData>.Instance.GetPerformTaskData(m_Data.Index);

            // Builds the request for the speed popup: move type, total and remaining time and the
            // task index, with SendSpeedMsg as the reply.
            SpeedInfo info = new SpeedInfo();
            info.type = SpeedType.ArmyMove_Speed;
            info.totalTime = task.AllTime;
            info.currentTime = task.SurplusTime;
            info.moveIndex = task.Index;
            Singleton<PopupManager>.Instance.SpeedPopup.OpenShowType(info, SendSpeedMsg);
        }
        /// <summary>
        /// 发送
        /// </summary>
        /// <param name="info"></param>
        private void SendSpeedMsg(SpeedInfo info)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Speed);
            // Gold speed-up sends the quicken message; otherwise the chosen item id is sent with
            // the task index.
            if (info.goldSpeed)
            {
                OnClickComfirmQuicken(null);
            }
            else
            {
                Singleton<NetworkClient>.Instance.SendMsgActionQuickenByItem(m_Data.Index, info.itemId);
            }
        }
        /// <summary>
        /// 召回确认
        /// </summary>
        /// <param name="go"></param>
        private void OnClickComfirmReturn(GameObject go)
        {
            // Closes the two-button confirm popup before it sends the return request for this
            // row's task.
            Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButton);
            Singleton<NetworkClient>.Instance.SendMsgActionRetrun(m_Data.Index);
        }
        /// <summary>
        /// 二次确认 加速
        /// </summary>
        /// <param name="go"></param>
        private void OnClickComfirmQuicken(GameObject go)
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.TwoButton);
            Singleton<NetworkClient>.Instance.SendMsgActionQuicken(m_Data.Index);
        }

        /// <summary>
        /// Looks up the state's config and uses it for the action button sprite. It then shows the
        /// position and the state icon, and sets the slider and label by state.
        /// </summary>
        public void FillData(PerformTaskData data)
        {
            m_Data = data;
            //行动
            PerformTaskInfo performTaskInfo = Singleton<ConfigManager>.Instance.PerformTaskConfig.GetInfo((uint)data.State);
            m_AcelButton.normalSprite = performTaskInfo.stateSprite2;
            int x;
            int y;
            ConvertCellIDToXY(data.CellID, out x, out y);
            SetPostion(x, y);
            SetTroopType(data.State);
            if (data.State == TroopState.Go
             || data.State == TroopState.Back)
            {
                // The total is set before the remaining time so the ratio uses the new total. E.g.
                // AllTime 100 and SurplusTime 25 give a slider of 0.75 and a label for 25 seconds.
                SetTotalTime(data.AllTime);
                SetLeftTime(data.SurplusTime);
            }
            else if (data.State == TroopState.Gather)
            {
                // Gathering shows the fraction of the load collected and a "res/load" label
                // instead of a time.
                m_Slider.value = Global.ValueToPercent(data.Res, data.Load);
                m_TimeLabel.text = Global.ResToDownString(data.Res) + "/" + Global.ResToDownString(data.Load);
            }
            else if (data.State == TroopState.Standby || data.State == TroopState.Defend || data.State == TroopState.LegionFightDefend)
            {
                // Total 1 and remaining 0 fill the slider completely; the label is then
                // overwritten with the state description from config.
                SetTotalTime(1f);
                SetLeftTime(0f);
                m_TimeLabel.text = performTaskInfo.desc;
            }
        }

        public void ConvertCellIDToXY(uint cellID, out int x, out int y)
        {
            x = 1;
            y = 1;
            // The id packs x in the thousands and y in the last three digits, e.g. 12345 gives x
            // 12 and y 345, shown as "X:13 Y:346". The initial 1s are always overwritten.
            x = (int)(cellID / 1000u);
            y = (int)(cellID % 1000u);


        }

        public void SetTroopType(TroopState state)
        {
            // Standby and Defend use the marching icon. Any state not listed, such as
            // LegionFightDefend, keeps the sprite it already has.
            switch (state)
            {
                case TroopState.Go:
                case TroopState.Standby:
                case TroopState.Defend:
                    m_ProgressSprite.spriteName = MarchingIcon;
                    break;
                case TroopState.Gather:
                    m_ProgressSprite.spriteName = GatheringIcon;
                    break;
                case TroopState.Back:
                    m_ProgressSprite.spriteName = ReturningIcon;
                    break;
                default:
                    break;
            }
        }
        //刷新
        public void Refurbish()
        {
            // Only marching, returning and gathering rows change over time. The total time is not
            // reloaded here, so the slider uses the total from FillData.
            PerformTaskData task = Singleton<RolePerformTaskData>.Instance.GetPerformTaskData(m_Data.Index);
            if (task.State == TroopState.Go
                || task.State == TroopState.Back)
            {
                SetLeftTime(task.SurplusTime);
            }
            if (task.State == TroopState.Gather)
            {
                m_Slider.value = Global.ValueToPercent(task.Res, task.Load);
                m_TimeLabel.text = Global.ResToDownString(task.Res) + "/" + Global.ResToDownString(task.Load);
            }
        }
        /// <summary>
        /// 设置坐标
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void SetPostion(int x, int y)
        {

            m_PositionLabel.text = string.Format(m_PositionFormater, x + 1, y + 1);
        }
        /// <summary>
        /// 设置总时间
        /// </summary>
        /// <param name="totaltime"></param>
        public void SetTotalTime(float totaltime)
        {
            m_TotalTime = totaltime;
            UpdateProgress(m_TotalTime, m_LeftTime);
        }
        /// <summary>
        /// 设置剩余时间
        /// </summary>
        /// <param name="lefttime"></param>
        public void SetLeftTime(float lefttime)
        {
            m_LeftTime = lefttime;
            UpdateProgress(m_TotalTime, m_LeftTime);
            UpdateTimeLabel(m_LeftTime);
        }
        /// <summary>
        /// 更新进度条
        /// </summary>
        /// <param name="totaltime"></param>
        /// <param name="lefttime"></param>
        public void UpdateProgress(float totaltime, float lefttime)
        {
            // A zero total sets the slider to 0 instead of dividing by zero; this is the case
            // after Reset until SetTotalTime runs.
            if (totaltime == 0)
            {
                m_Slider.value = 0;
                return;
            }
            float deltaTime = 1 - lefttime / totaltime;
            // Clamping keeps the value in 0..1 when the remaining time is above the total or below
            // zero.
            m_Slider.value = Mathf.Clamp01(deltaTime);
        }
        /// <summary>
        /// 剩余时间
        /// </summary>
        /// <param name="lefttime"></param>
        public void UpdateTimeLabel(float lefttime)
        {
            // Rounding up keeps a fraction from showing as zero, e.g. 0.2 seconds left shows as 1
            // second.
            long time = (long)Mathf.Ceil(lefttime);
            string timeStr = Global.ToFormatSeconds(time);
            m_TimeLabel.text = timeStr;
        }
    }
}
