/*
 * Army war panel with tabs for war information, battle logs and result rewards. Init fills the
 * rule text and the buff icons from config and pre-creates one result row per configured result
 * entry. Show asks the server for buff info until AskArmyWarBuffSuccess clears mAskBuffInfo, and
 * asks for results only once the war state is End, until AskArmyWarResultSuccess clears
 * mAskResultInfo. Click handlers open the Wait popup before sending requests; the success
 * callbacks hide it and fill the grids, and result data is matched onto the pre-created rows by
 * point count or a connect-line flag.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Data;
using Config;
using Common;
using Network;
using Scene;

namespace UILogic
{
    /// <summary>
    /// 军团战界面.
    /// </summary>
    public class UIArmyWar : UIBase
    {
        /// <summary>
        /// Values start at 1 and are passed as ints to Tabs.SetTabSelectedState.
        /// </summary>
        public enum ETab 
        {
            ArmyWar = 1,        // 軍團戰.
            BattleReport = 2,   // 戰報.
            ResultReward = 3,   // 結果獎勵.
        }

        #region UI编辑器显示组件
        //*[TYPE]* UI组件变量 *BEGIN*//
        public GameObject CloseGO;

        public TabScript Tabs;

        public UIButton TipsButton;

        public UILabel DescLabel;

        /// <summary>
        /// Filled in config order by InitBuffRewardInfo; slots beyond the config entries are
        /// deactivated.
        /// </summary>
        public SingleGoodsGO[] BuffScriptArray;

        public UIButtonEx BuffButton;

        public UIButtonEx GotoButton;

        public UILabel SingleRuleLabel;

        public GameObject PointMapGO;

        public UILabel WithoutLogTipsLabel;

        /// <summary>
        /// Pooled battle-log rows, refilled by FillLogData on each log response.
        /// </summary>
        public ArmyWarSelfInfoGrid GridScript;

        public UISprite RightGroundSprite;

        /// <summary>
        /// Result rows created once by PreCreateResultItem and later filled in place by
        /// AskArmyWarResultSuccess.
        /// </summary>
        public ArmyWarResultTable TableScript;
        //*[TYPE]* UI组件变量 *END*//
        #endregion UI编辑器显示组件

		#region Fields

        private bool mAskBuffInfo = true;
        /// <summary>
        /// Stays true until results arrive; requests also need the war state to be End, so before
        /// the end nothing is asked.
        /// </summary>
        private bool mAskResultInfo = true;

		#endregion

        #region 脚本工具生成的代码
        public override void CheckWidgets()
        {
            for (int i = 0; i < BuffScriptArray.Length; i++)
            {
            }
        }

        public override void Init()
        {
            InitSingleRuleInfo();
            InitBuffRewardInfo();
            PreCreateResultItem();
        }

        public override void BindingEvent()
        {
            //*[TYPE]* UI事件绑定 *BEGIN*//
            UIEventListenerEx.Get(CloseGO).onClick = OnClickClose;
            // Only toggles 1 and 2 get handlers here; toggle 0 has none bound in this class.
            UIEventListenerEx.Get(Tabs.ToggleArray[1].gameObject).onClick = OnClickLog;
            UIEventListenerEx.Get(Tabs.ToggleArray[2].gameObject).onClick = OnClickResult;
            UIEventListenerEx.Get(TipsButton.gameObject).onClick = OnClickTips;
            UIEventListenerEx.Get(BuffButton.gameObject).onClick = OnClickBuff;
            UIEventListenerEx.Get(GotoButton.gameObject).onClick = OnClickGoto;
            UIEventListenerEx.Get(PointMapGO).onClick = OnClickPointMap;
            //*[TYPE]* UI事件绑定 *END*//
        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {

        }

        public override void Show()
        {
            base.Show();
            // Buff info is requested on every Show until the first successful reply clears the
            // flag.
            if (mAskBuffInfo)
            {
                Singleton<NetworkClient>.Instance.SendMsgGetLegionFightGain();
            }
            // Both conditions must hold: results already received, or a war not yet at End, means
            // no request.
            if (mAskResultInfo && ArmyWarData.Instance.State == EArmyWarState.End)
            {
                Singleton<NetworkClient>.Instance.SendMsgGetLegionFightResult();
            }
        }

        //*[TYPE]* UI事件处理 *BEGIN*//
        private void OnClickClose(GameObject go)
        {
            // 不通过本身索引去调用，因本页面是从军团副本页面打开.
            UIManager.Instance.ShowUI(UIType.Main);
        }

        /// <summary>
        /// 点击战斗记录.
        /// </summary>
        /// <param name="go">Go.</param>
        private void OnClickLog(GameObject go)
        {
            // Logs are requested on every click; the Wait popup stays up until FillLogData hides
            // it.
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            Singleton<NetworkClient>.Instance.SendMsgGetLegionFightLogs();
        }

        /// <summary>
        /// 点击结果奖励.
        /// </summary>
        /// <param name="go">Go.</param>
        private void OnClickResult(GameObject go)
        {
            // Same guard as Show, so a click while results are still missing after the end asks
            // again and waits.
            if (mAskResultInfo && ArmyWarData.Instance.State == EArmyWarState.End)
            {
                PopupManager.Instance.ShowPopup(PopupType.Wait);
                Singleton<NetworkClient>.Instance.SendMsgGetLegionFightResult();
            }
            // Width adjustment is scheduled through TimerManager with timing arguments 0.18 and 0
            // instead of running at once, and the table scrolls to the top over 0.2.
            Singleton<TimerManager>.Instance.CreateTimer(AdjustResultItemWidth, 0.18f, 0f);
            TableScript.ScrollToEdge(EListEdge.Top, 0.2f);
        }

        /// <summary>
        /// 点击规则说明.
        /// </summary>
        /// <param name="go">Go.</param>
        private void OnClickTips(GameObject go)
        {
            PopupManager.Instance.ShowPopup(PopupType.ArmyWarRule);
        }

        /// <summary>
        /// 点击军团福利.
        /// </summary>
        /// <param name="go">Go.</param>
        private void OnClickBuff(GameObject go)
        {
            PopupManager.Instance.ShowPopup(PopupType.ArmyWarBuff);
        }

        /// <summary>
        /// 點擊前往軍團城.
        /// </summary>
        /// <param name="go">Go.</param>
        private void OnClickGoto(GameObject go)
        {
            var singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            // An ArmyID of 0 shows the not-joined tip and stops before the level check.
            if (RoleBaseData.Instance.ArmyID == 0)
            {
                FlyTips.ShowSingle(singleInfo.ArmyWarNotJoinArmyTips);
                return;
            }

            var formulaInfo = ConfigManager.Instance.ArmyWarFormulaConfig.GetInfo();
            // Example: LvlLimit 20 and player level 18 formats 20 into the tip and stops.
            if (RoleBaseData.Instance.Level < formulaInfo.LvlLimit)
            {
                string formatString = string.Format(singleInfo.ArmyWarNotReachLvlTips, formulaInfo.LvlLimit);
                FlyTips.ShowSingle(formatString);
                return;
            }

            // Outside the World scene, the scene-change popup receives GotoGuildCastle as the
            // action to run; inside it the call is made directly.
            if (SceneManager.Instance.CurrSceneType != SceneType.World)
            {
                Singleton<PopupManager>.Instance.ChangeScenePopup.ShowChange(SceneType.World, Global.GotoGuildCastle, true);
            }
            else
            {
                Global.GotoGuildCastle();
            }
        }

        /// <summary>
        /// 查看地图坐标.
        /// </summary>
        /// <param name="go">Go.</param>
        private void OnClickPointMap(GameObject go)
        {
            PopupManager.Instance.ShowPopup(PopupType.GotoPoint);
        }
        //*[TYPE]* UI事件处理 *END*//
        #endregion 脚本工具生成的代码

        /// <summary>
        /// 打开军团战Tab.
        /// </summary>
        public void ShowArmyWarTab()
        {
            ShowTab(ETab.ArmyWar);
        }

        /// <summary>
        /// 打开战报Tab.
        /// </summary>
        public void ShowBattleReportTab()
        {
            ShowTab(ETab.BattleReport);
        }

        /// <summary>
        /// 打开指定的Tab.
        /// </summary>
        /// <param name="tab">Tab.</param>
        void ShowTab(ETab tab)
        {
            UIManager.Instance.ShowUI(UIType.ArmyWar);
            SelectTab(tab);
        }

        /// <summary>
        /// 设置选择Tab.
        /// </summary>
        /// <param name="tab">Tab.</param>
        private void SelectTab(ETab tab)
        {
            var iconInfo = ConfigManager.Instance.IconConfig.GetInfo();                      
            Tabs.SetTabSelectedState((int)tab);
        }

        /// <summary>
        /// 初始化单倍规则信息.
        /// </summary>
        private void InitSingleRuleInfo()
        {
            var singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            SingleRuleLabel.text = singleInfo.ArmyWarSingleRule;
        }

        /// <summary>
        /// 初始化结果奖励信息.
        /// </summary>
        private void InitBuffRewardInfo()
        {
            // infoList must have no more entries than BuffScriptArray, since each entry takes the
            // next slot by index.
            var infoList = ConfigManager.Instance.ArmyWarRewardBuffConfig.GetInfoList();
            int iconCount = 0;
            for (int i = 0; i < infoList.Count; i++)
            {
                var info = infoList[i];
                SingleGoodsGO goods = BuffScriptArray[iconCount++];
                goods.SetGoodsInfo(info.BuffName, info.Icon, info.IconGround);
            }

            // Example: 2 config entries and 4 slots deactivate slots 2 and 3.
            for (int i = iconCount; i < this.BuffScriptArray.Length; i++)
            {
                BuffScriptArray[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 调整战报结果Item的宽.
        /// </summary>
        /// <returns>The result item width.</returns>
        /// <param name="deltaSeconds">Delta seconds.</param>
        private void AdjustResultItemWidth(int deltaSeconds)
        {
            // Only active rows are resized, all to the current width of RightGroundSprite.
            for (int i = 0; i < TableScript.ItemList.Count; i++)
            {
                UIArmyWarResultItem item = TableScript.ItemList[i];
                if (BitUnity.GetActiveSelf(item.gameObject))
                {
					item.AdjustItemWidth(RightGroundSprite.width);
                }
            }
        }

        /// <summary>
        /// 设置军团战倒计时.
        /// </summary>
        /// <param name="countdownTime">Countdown time.</param>
        public void SetArmyWarCountdown(EArmyWarState state, long countdownTime)
        {
            // The state value is the config key; stateInfo.Time is a format string receiving the
            // formatted countdown, and the label reads "<State>, <time>".
            var stateInfo = ConfigManager.Instance.ArmyWarStateConfig.GetInfo((uint)state);
            string formatTime = string.Format(stateInfo.Time, Global.ToFormatTime(countdownTime));
            DescLabel.text = stateInfo.State + ", " + formatTime;
        }

        /// <summary>
        /// 请求军团战战争年鉴成功回调.
        /// </summary>
        public void AskArmyWarBuffSuccess()
        {
            // Clearing the flag stops further buff requests from Show, then the buff popup fills
            // itself.
            this.mAskBuffInfo = false;
            Singleton<PopupManager>.Instance.ArmyWarBuffPopup.FillData();
        }

        /// <summary>
        /// 填充战斗记录数据.
        /// </summary>
        public void FillLogData()
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            List<ArmyWarLogData> logList = ArmyWarData.Instance.GetLogList();
            // The empty-log tip is shown exactly when the list is empty.
            BitUnity.SetActiveSelf(WithoutLogTipsLabel.gameObject, logList.Count <= 0);
            UIItemPrefabInfo prefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            GridScript.InitItemPrefabPath(prefabInfo.ArmyWarSelfInfoItem);
            // The pool grows to at least the log count and all rows are hidden, so rows from an
            // earlier, longer list stay hidden.
            GridScript.ExpandCreateItem(logList.Count);
            GridScript.HideAllItem();
            for (int i = 0; i < logList.Count; i++)
            {
                ArmyWarLogData serverLog = logList[i];
                UIArmyWarSelfInfoItem item = GridScript.ItemList[i];
                item.FillData(serverLog);
				// Each filled row gets the same width as the right background sprite.
				item.AdjustItemWidth(RightGroundSprite.width);
            }
            GridScript.RepositionList();
            // Scrolls to the top over 0.01 after layout.
            GridScript.ScrollToEdge(EListEdge.Top, 0.01f);
        }

        /// <summary>
        /// 请求回放战斗记录成功回调.
        /// </summary>
        public void AskPlaybackLogSuccess()
        {            
            PopupManager.Instance.HidePopup(PopupType.Wait);
        }

        /// <summary>
        /// 预先创建战报结果Item.
        /// </summary>
        private void PreCreateResultItem()
        {
            // Rows already existing means pre-creation has run, so this runs once per table.
            if (TableScript.ItemList.Count > 0)
            {
                return;
            }
            UIItemPrefabInfo prefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            List<ArmyWarResultInfo> resultInfoList = ConfigManager.Instance.ArmyWarResultConfig.GetInfoList();
            TableScript.InitItemPrefabPath(prefabInfo.ArmyWarResultItem);
            TableScript.ExpandCreateItem(resultInfoList.Count);            
            int index = 0;
            // Reversed fill: with 3 result configs, row 0 gets the last entry and row 2 the first.
            for (int i = resultInfoList.Count - 1; i >= 0; i--)
            {
                ArmyWarResultInfo info = resultInfoList[i];
                UIArmyWarResultItem item = TableScript.ItemList[index++];
                item.InitItem(info);
            }
        }

        /// <summary>
        /// 请求军团战结果成功回调.
        /// </summary>
        /// <param name="resultList">Result list.</param>
        public void AskArmyWarResultSuccess(List<ArmyWarResultData> resultList)
        {
            this.mAskResultInfo = false;
            PopupManager.Instance.HidePopup(PopupType.Wait);
            // For each result, rows are scanned in order and only the first match is filled: a
            // connect-line result matches a connect-line row; otherwise fewer than 3 points needs
            // an equal PointCount, and 3 or more points matches a row with PointCount 3. A
            // connect-line result with 2 points can match an earlier plain row of PointCount 2
            // before reaching a connect-line row. Two results that match the same row both fill
            // it, so the later one overwrites the earlier.
            foreach (var data in resultList)
            {
                // 临时处理，支持两个点共三线的情况.
                for (int i = 0; i < TableScript.ItemList.Count; i++)
                {
                    UIArmyWarResultItem item = TableScript.ItemList[i];
                    if (data.PointIsConnectLine && item.IsPointConnectLine)
                    {
                        item.FillData(data, data.PointIDList.Count);
                        break;
                    }						

                    if (data.PointIDList.Count < 3)
                    {
                        if (data.PointIDList.Count == item.PointCount)
                        {
                            item.FillData(data, data.PointIDList.Count);
                            break;
                        }						
                    }
                    else
                    {
                        if (item.PointCount == 3)
                        {
                            item.FillData(data, data.PointIDList.Count);
                            break;
                        }
                    }
                }
            }
        }
    }
}
