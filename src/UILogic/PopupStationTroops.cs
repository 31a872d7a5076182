/*
 * Lists the troops stationed with the player in a grid, with one pooled-by-key item view per troop
 * key. AddItem, ChangeItem and DeleteItem keep m_itemDict, the grid and the count label in step. A
 * shared one-second Countdown refreshes items that still need a countdown and stops the timer once
 * none do.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;
using Config;
using Data;

namespace UILogic
{
    /// <summary>
    /// 界面显示：驻防军队界面
    /// </summary>
    public class PopupStationTroops : PopupBase
    {
        #region 界面控件

        /// <summary>
        /// 军队数量
        /// </summary>
        [SerializeField]
        public UILabel m_countLabel;

        /// <summary>
        /// 帮助按钮
        /// </summary>
        [SerializeField]
        public UIButton m_tipsButton;

        /// <summary>
        /// 驻防军队网格
        /// </summary>
        [SerializeField]
        public UIGrid m_troopsGrid;

        /// <summary>
        /// 关闭按钮
        /// </summary>
        [SerializeField]
        public UIButton m_closeButton;

        #endregion

        #region 字段

        /// <summary>
        /// 军队列表项
        /// </summary>
        private Dictionary<string,UIStationTroopsItem> m_itemDict = new Dictionary<string,UIStationTroopsItem>();

        #endregion

        #region 实现mono方法

        public override void CheckWidgets()
        {
          
        }

        public override void Init()
        {

        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(m_tipsButton.gameObject).onClick = OnClickTips;
            UIEventListenerEx.Get(m_closeButton.gameObject).onClick = OnClickClose;
        }

        #endregion 
        


        #region 继承虚方法

        public override void Reset()
        {
            
        }

        public override void RegisterEvent()
        {
            
        }

        #endregion

        #region 自定义方法

        /// <summary>
        /// The key must not already be in m_itemDict: Dictionary.Add throws on a duplicate, and the
        /// prefab has already been instantiated under the grid by then.
        /// </summary>
        public void AddItem(string key)
        {
            UIItemPrefabInfo uiItemPrefabInfo = Singleton<ConfigManager>.Instance.UIItemPrefabConfig.GetInfo();
            GameObject go = NGUITools.AddChild(m_troopsGrid.gameObject, ResourcesManager.LoadPrefab(uiItemPrefabInfo.StationTroopsItem));
            UIStationTroopsItem item = go.GetComponent<UIStationTroopsItem>();
            // The new view is set up in a fixed order: CheckWidgets, Init, BindingEvent and Reset,
            // then FillData with the key.
            item.CheckWidgets();
            item.Init();
            item.BindingEvent();
            item.Reset();
            item.FillData(key);
            m_itemDict.Add(key, item);

            // Tells the grid to lay out its children again, now that one has been added.
            m_troopsGrid.repositionNow = true;
            RefreshCount();

            // Each added troop (re)starts the Countdown timer, because Countdown kills it once no
            // item needs ticking.
            Singleton<TimerManager>.Instance.CreateTimer(Countdown, 0, 1f);
        }

        public void ChangeItem(string key)
        {
            // An unknown key is logged as an error and ignored; nothing is created.
            if (!m_itemDict.ContainsKey(key))
            {
                Output.Error(string.Format("PopupStationTroops.ChangeItem(), key={0} is error", key));
                return;
            }

            m_itemDict[key].FillData(key);
        }

        public void DeleteItem(string key)
        {
            // Unknown keys are ignored silently; a known one has its view destroyed, is removed
            // from the dictionary, and the grid and count are refreshed.
            if (m_itemDict.ContainsKey(key))
            {
                UIStationTroopsItem item = m_itemDict[key];
                UnityEngine.Object.Destroy(item.gameObject);
                m_itemDict.Remove(key);

                m_troopsGrid.repositionNow = true;
                RefreshCount();
            }
        }

        /// <summary>
        /// 点击帮助按钮
        /// </summary>
        /// <param name="go"></param>
        private void OnClickTips(GameObject go)
        {
            SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
            Singleton<PopupManager>.Instance.TipsPopup.ShowTips(info.StationTroopsTips);
        }

        /// <summary>
        /// 点击关闭按钮
        /// </summary>
        /// <param name="go"></param>
        private void OnClickClose(GameObject go)
        {
            Hide();
            Reset();
        }

        /// <summary>
        /// 刷新个数
        /// </summary>
        private void RefreshCount()
        {
            // The count comes from RoleStationTroopsData, not from the number of views in
            // m_itemDict.
            m_countLabel.text = string.Empty + Singleton<RoleStationTroopsData>.Instance.GetCount();
        }

        /// <summary>
        /// 倒计时
        /// </summary>
        /// <param name="deltaSeconds"></param>
        private void Countdown(int deltaSeconds)
        {
            bool isCountdown = false;

            // Refreshes the state label only for troops whose data still needs a countdown.
            foreach (UIStationTroopsItem item in m_itemDict.Values) 
            {
                StationTroopsData data = Singleton<RoleStationTroopsData>.Instance.GetData(item.Key);
                if (Singleton<RoleStationTroopsData>.Instance.NeedCountdown(data)) 
                {
                    item.RefreshStateLabel();
                    isCountdown = true;
                }
            }
            
            // When no troop needed a countdown on this tick, the timer kills itself; AddItem
            // starts it again later.
            if (!isCountdown) 
            {
                Singleton<TimerManager>.Instance.KillTimer(Countdown);
            }
        }
        #endregion

       
    }
}
