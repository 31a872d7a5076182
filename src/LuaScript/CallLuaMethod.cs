/*
 * Forwards game events into Lua by naming a script function as "Table.Function" and handing it to
 * the shared LogicScriptManager.CallMethod, so LogicScriptManager.Init must have run before any
 * method here. Most methods pass their arguments straight through. TaskGoTo and ActivityGoTo build
 * the function name from data and skip the call when that name is empty or "null". The OnDebug UI
 * and popup hooks fire only in StateType.Game, and EndBattle and SetBuyGrowthPlanCount each make a
 * second call after their own.
 */
using Config;
using Common;
using UIWidgets;
using Scene;
using Module.Log;
using GameState;

namespace LuaScript
{
    public class CallLuaMethod : Singleton<CallLuaMethod>
    {
        public CallLuaMethod()
        {
        }

        public void TaskGoTo(uint taskID)
        {
            // The Lua handler name comes from the task's config row, not from the caller; a
            // goToFunction of "Build" for task 12 ends up as TaskGoTo.Build called with 12.
            TaskInfo taskInfo = Singleton<ConfigManager>.Instance.TaskConfig.GetInfo(taskID);
            // Both an empty name and the literal text "null" mean the task has no go-to action, so
            // nothing is sent to Lua.
            if (!string.IsNullOrEmpty(taskInfo.goToFunction) && taskInfo.goToFunction != "null")
            {
                // The id is cast to int in C#'s default unchecked context, so an id above
                // 2147483647 would reach Lua as a negative number.
                Singleton<LogicScriptManager>.Instance.CallMethod("TaskGoTo." + taskInfo.goToFunction, (int)taskID);
            }
        }

        public void NewbieGuideShowUI(int uiType)
        {
            Singleton<LogicScriptManager>.Instance.CallMethod("NewbieGuide.OnShowUI", uiType);
        }

        public void NewbieGuideClickDlg(string dlgName)
        {
            Singleton<LogicScriptManager>.Instance.CallMethod("NewbieGuide.OnClickDlg", dlgName);
        }

        public void NewbieGuideClickPoint(string pointName)
        {
            Singleton<LogicScriptManager>.Instance.CallMethod("NewbieGuide.OnClickPoint", pointName);
        }

        public void EnterGame()
        {
            Singleton<LogicScriptManager>.Instance.CallMethod("NewbieGuide.OnEnterGame", new object[0]);
        }

        public void EndBattle()
        {
            Singleton<LogicScriptManager>.Instance.CallMethod("NewbieGuide.OnEndBattle", new object[0]);
            // The guide handler runs first, then the debug battle-end hook, which reads the
            // current scene type at that moment.
            OnDebugEndBattle();
        }

        public void SkipNewbieGuide()
        {
            Singleton<LogicScriptManager>.Instance.CallMethod("NewbieGuide.OnSkipNewbieGuide", new object[0]);
        }

        public void CmdCenterUpSuccess()
        {
            Singleton<LogicScriptManager>.Instance.CallMethod("EventListener.CmdCenterLvlUp", new object[0]);
        }

        public void CmdCenterUpBack()
        {
            Singleton<LogicScriptManager>.Instance.CallMethod("NewbieGuide.OnCmdCenterUpBack", new object[0]);
        }

        public void RoleLvlUp()
        {
            Singleton<LogicScriptManager>.Instance.CallMethod("EventListener.RoleLvlUp", new object[0]);
        }

        public void TankFact1UpSuccess()
        {
            Singleton<LogicScriptManager>.Instance.CallMethod("EventListener.TankFact1UpSuccess", new object[0]);
        }

        public void ActivityGoTo(string func, uint act_id)
        {
            // Same rule as TaskGoTo, where "null" or empty means no action, but here the name
            // comes from the caller rather than from config.
            if ((func == "null") || (func == string.Empty))
            {
                return;
            }
            else
            {
                // For func "Shop" and act_id 7 this calls ActivityGoTo.Shop with 7.
                Singleton<LogicScriptManager>.Instance.CallMethod("ActivityGoTo." + func, (int)act_id);
            }
        }

        public void OnServerMessage(uint moduleID, uint msgID, string info)
        {
            // Both ids are passed as uint, unlike TaskGoTo and ActivityGoTo, which cast their ids
            // to int first.
            Singleton<LogicScriptManager>.Instance.CallMethod("MessageHandler.OnServerMessage", moduleID, msgID, info);
        }

        public void HideAllUI()
        {
            Singleton<LogicScriptManager>.Instance.CallMethod("UIManager.HideAllUI");
        }

        /// <summary>
        /// 購買成長计划人數
        /// </summary>
        public void SetBuyGrowthPlanCount()
        {
            Singleton<LogicScriptManager>.Instance.CallMethod("AllWelfare.SetBuyGrowthPlanCount");
            // Lua gets both calls in this order: first the count handler, then the state set to
            // true.
            this.SetBuyGrowthPlanState(true);
        }

        /// <summary>
        /// 設置是否可購買成長计划狀態
        /// </summary>
        public void SetBuyGrowthPlanState(bool alreadyBuy)
        {
            Singleton<LogicScriptManager>.Instance.CallMethod("AllWelfare.SetBuyGrowthPlanState", alreadyBuy);
        }

        public void ShowLuaUI(UILogic.UIType uiType)
        {
            // The enum is sent as its numeric uint value, so the Lua side must match UI types by
            // number.
            Singleton<LogicScriptManager>.Instance.CallMethod("UIManager.ShowUI", (uint)uiType);
        }

        /// <summary>
        /// 關閉收到戰報彈窗
        /// </summary>
        public void CloseFightVictoryPopup()
        {
            Singleton<LogicScriptManager>.Instance.CallMethod("NewbieGuide.CloseFightVictoryPopup");
        }

        /// <summary>
        /// 關閉補給彈窗
        /// </summary>
        public void ClosePowerSupplyPopup()
        {
            Singleton<LogicScriptManager>.Instance.CallMethod("NewbieGuide.ClosePowerSupplyPopup");
        }

        /// <summary>
        /// 關閉在綫獎勵彈窗
        /// </summary>
        public void CloseOnlineRewardPopup()
        {
            Singleton<LogicScriptManager>.Instance.CallMethod("NewbieGuide.CloseOnlineRewardPopup");
        }

        /// <summary>
        /// 關閉歡迎界面
        /// </summary>
        public void CloseWelcomePopup()
        {
            Singleton<LogicScriptManager>.Instance.CallMethod("NewbieGuide.CloseWelcomePopup");
        }

        /// <summary>
        /// 道具數量改變
        /// </summary>
        public void RoleItemChange(uint id, uint count)
        {
            Singleton<LogicScriptManager>.Instance.CallMethod("EventListener.RoleItemChange", id, count);
        }

        /// <summary>
        /// 升級馬上建築后處理
        /// </summary>
        public void LeadUpNormalRes()
        {
            Singleton<LogicScriptManager>.Instance.CallMethod("HelpLead.UpNormalRes");
        }

        /// <summary>
        /// 坦克制造后返回界面
        /// </summary>
        public void ProduceTankBack()
        {
            Singleton<LogicScriptManager>.Instance.CallMethod("NewbieGuide.ProduceTankBack");
        }

        /// <summary>
        /// 坦克制造完成界面
        /// </summary>
        public void ProduceTankFinish()
        {
            Singleton<LogicScriptManager>.Instance.CallMethod("NewbieGuide.ProduceTankFinish");
        }

        /// <summary>
        /// 在開始切場景時調用
        /// </summary>
        public void OnDebugBeginChangeScene(int sceneType)
        {
            // The scene type comes from the caller here, whereas the two battle hooks read it from
            // SceneManager themselves.
            Singleton<LogicScriptManager>.Instance.CallMethod("OnDebug.BeginChangeScene", sceneType);
        }

        /// <summary>
        /// 在完成場景是調用
        /// </summary>
        public void OnDebugFinishChangeScene(int sceneType)
        {
            Singleton<LogicScriptManager>.Instance.CallMethod("OnDebug.FinishChangeScene", sceneType);
        }

        /// <summary>
        /// 在自動打開UI時候調用,(於lua顯示UI時候不會調用)
        /// </summary>
        public void OnDebugShowUI(int uiType)
        {
            // Outside StateType.Game this returns without reaching Lua; the hide-UI and popup
            // hooks below use the same gate.
            if (Singleton<GameStateManager>.Instance.CurrState != StateType.Game)
            {
                return;
            }
            Singleton<LogicScriptManager>.Instance.CallMethod("OnDebug.ShowUI", uiType);
        }

        /// <summary>
        /// 在自動關閉UI時候調用,(於lua關閉UI時候不會調用)
        /// </summary>
        public void OnDebugHideUI(int uiType)
        {
            if (Singleton<GameStateManager>.Instance.CurrState != StateType.Game)
            {
                return;
            }

            Singleton<LogicScriptManager>.Instance.CallMethod("OnDebug.HideUI", uiType);
        }

        /// <summary>
        /// 在自動打開彈框時候調用,(於lua顯示彈框時候不會調用)
        /// </summary>
        public void OnDebugShowPopup(int popupType)
        {
            // Same game-state gate as OnDebugShowUI, applied to popups.
            if (Singleton<GameStateManager>.Instance.CurrState != StateType.Game)
            {
                return;
            }

            Singleton<LogicScriptManager>.Instance.CallMethod("OnDebug.ShowPopup", popupType);
        }

        /// <summary>
        /// 在自動關閉彈框時候調用,(於lua關閉彈框時候不會調用)
        /// </summary>
        public void OnDebugHidePopup(int popupType)
        {
            if (Singleton<GameStateManager>.Instance.CurrState != StateType.Game)
            {
                return;
            }
            Singleton<LogicScriptManager>.Instance.CallMethod("OnDebug.HidePopup", popupType);
        }

        /// <summary>
        /// 開始新手戰鬥
        /// </summary>
        public void OnDebugBeginBattle()
        {
            // Unlike the UI hooks there is no game-state gate; the scene type is read from
            // SceneManager at call time and sent as an int.
            Singleton<LogicScriptManager>.Instance.CallMethod("OnDebug.BeginBattle", (int)Singleton<SceneManager>.Instance.CurrSceneType);
        }

        /// <summary>
        /// 結束新手戰鬥
        /// </summary>
        public void OnDebugEndBattle()
        {
            // Also reached through EndBattle, so every EndBattle produces this call as well.
            Singleton<LogicScriptManager>.Instance.CallMethod("OnDebug.EndBattle", (int)Singleton<SceneManager>.Instance.CurrSceneType);
        }
    }
}
