/*
 * Drives the newbie guide overlay. Init fills dialog and point texts from config and indexes the
 * dialogs and points by GameObject name; InitNewbieGuidePoint then binds each named point to a
 * highlight and click widget pair. Callers toggle dialogs and points by name, and a full-screen
 * click goes to the first active dialog. Show starts a timer that reveals the skip button only
 * when nothing is showing; confirming a skip hides everything, notifies the Lua side and strips
 * normal point click events. Highlight objects gathered in two lists lose their UIPanel and
 * Rigidbody once the guide reaches its finish conditions.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;
using Common;
using Data;
using System;
using LuaScript;

namespace UILogic
{
    public class PopupNewbieGuide : PopupBase
    {
        #region member
        /// <summary>
        /// Guide dialogs keyed by their GameObject name, built in Init from m_dlgArray; a duplicate
        /// name makes Dictionary.Add throw.
        /// </summary>
        private Dictionary<string, NewbieGuideDlg> m_dlgDict = new Dictionary<string, NewbieGuideDlg>();
        /// <summary>
        /// Guide points keyed by GameObject name, built in Init from m_pointArray; the rest of the
        /// class refers to points by these names, such as B0201.
        /// </summary>
        private Dictionary<string, NewbieGuidePoint> m_pointDict = new Dictionary<string, NewbieGuidePoint>();
        /// <summary>
        /// Wait value passed to CreateTimer for TimeoutShow by both Show and ReCountdownShow.
        /// </summary>
        private const int cWaitTime = 10;

        /// <summary>
        /// Scene widget pairs for buildings: the highlight object and the click target that
        /// InitNewbieGuidePoint hands to a normal or trigger point.
        /// </summary>
        public GameObject NewbieHighlightTankFactory;
        public GameObject NewbieClickTankFactory;

        public GameObject NewbieHighlightResBuild1;
        public GameObject NewbieClickResBuild1;

        public GameObject NewbieHighlightCmdCenter;
        public GameObject NewbieClickCmdCenter;

        public GameObject NewbieHighlightAmethystFactory;
        public GameObject NewbieClickAmethystFactory;

        public GameObject NewbieHighlightScienceCenter;
        public GameObject NewbieClickScienceCenter;

        public GameObject NewbieHighlightArmyGroup;
        public GameObject NewbieClickArmyGroup;

        public GameObject NewbieHighlightResDepot;
        public GameObject NewbieClickResDepot;

        public GameObject NewbieHighlightDeviceFactory;
        public GameObject NewbieClickDeviceFactory;

        public GameObject NewbieHighlightDULand;
        public GameObject NewbieClickDULand;

        public GameObject NewbieHighlightRefitFactory;
        public GameObject NewbieClickRefitFactory;

        public GameObject NewbieHighlightPartWorkshop;
        public GameObject NewbieClickPartWorkshop;

        /// <summary>
        /// Skip button and its full-screen confirm dialog; the dialog is opened by OnClickSkip and
        /// closed by either the confirm or the cancel handler.
        /// </summary>
        public UISprite m_skipSprite;
        public UISprite m_skipDlgSprite;

        public UISprite m_comfirmSkipButton;
        public UISprite m_cancelSkipButton;

        /// <summary>
        /// Copied into the name dictionaries by Init. Point texts are assigned by position, so
        /// m_pointArray order must match the NewbiePointConfig list order, and that list needs at
        /// least as many entries as the array.
        /// </summary>
        public NewbieGuideDlg[] m_dlgArray;
        public NewbieGuidePoint[] m_pointArray;

        /// <summary>
        /// Highlight objects registered through AddNormalHighlightGO and AddTriggerHighlightGO,
        /// kept free of duplicates and emptied by DestroyPanelComponent.
        /// </summary>
        private List<GameObject> mNormalPointList = new List<GameObject>();
        private List<GameObject> mTriggerPointList = new List<GameObject>();
        #endregion

        #region inherit
        public override void CheckWidgets()
        {

        }

        public override void Init()
        {
            Dictionary<string, NewbieDlgInfo> dict = ConfigManager.Instance.NewbieDlgConfig.GetInfoDict();
            // Clearing first lets Init run again without Add throwing on names already present.
            m_dlgDict.Clear();
            for (int i = 0; i < m_dlgArray.Length; ++i)
            {
                NewbieGuideDlg dlg = m_dlgArray[i];
                if (dlg.m_textLabel != null)
                {
                    // Every dialog with a label needs a NewbieDlgConfig entry under its GameObject
                    // name; a missing one makes the indexer throw KeyNotFoundException.
                    dlg.m_textLabel.text = dict[dlg.name].Content;
                }

                m_dlgDict.Add(dlg.name, dlg);
            }

            List<NewbiePointInfo> infoList = ConfigManager.Instance.NewbiePointConfig.GetInfoList();
            m_pointDict.Clear();
            for (int i = 0; i < m_pointArray.Length; ++i)
            {
                NewbieGuidePoint pointItem = m_pointArray[i];
                if (pointItem.m_pointContentLabel != null)
                {
                    // Text is matched by index, not name: the i-th array point gets the i-th
                    // config entry.
                    pointItem.m_pointContentLabel.text = infoList[i].Content;
                }

                m_pointDict.Add(pointItem.name, pointItem);
            }

            // Stretches the skip confirm dialog's sprite over the full screen.
            Adjust.Instance.AdaptiveFullScreenSprite(m_skipDlgSprite);
        }

        public override void BindingEvent()
        {
            // Each handler is attached to its sprite's GameObject; mFullScreenSprite is inherited
            // from PopupBase.
            UIEventListenerEx.Get(mFullScreenSprite.gameObject).onClick = new UIEventListener.VoidDelegate(OnClickFullScreen);

            UIEventListenerEx.Get(m_skipSprite.gameObject).onClick = new UIEventListener.VoidDelegate(OnClickSkip);

            UIEventListenerEx.Get(m_comfirmSkipButton.gameObject).onClick = new UIEventListener.VoidDelegate(OnClickComfirmSkip);

            UIEventListenerEx.Get(m_cancelSkipButton.gameObject).onClick = new UIEventListener.VoidDelegate(OnClickCancelSkip);
        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {

        }

        public override void Show()
        {
            this.SetPanelActive(true);
            // Activates the panel and starts the countdown after which TimeoutShow may reveal the
            // skip button.
            Common.Singleton<TimerManager>.Instance.CreateTimer(TimeoutShow, cWaitTime, 0);
        }
        public override void Hide()
        {
            this.SetPanelActive(false);
            // Kills the same TimeoutShow timer so it cannot fire while the popup is hidden.
            Common.Singleton<TimerManager>.Instance.KillTimer(TimeoutShow);
        }

        /// <summary>
        /// Forwards the click to the first active dialog found while enumerating the dictionary and
        /// stops there, so at most one dialog receives it; with none active the click does nothing.
        /// </summary>
        private void OnClickFullScreen(GameObject go)
        {
            foreach (NewbieGuideDlg dlg in m_dlgDict.Values)
            {
                if (BitUnity.GetActiveSelf(dlg.gameObject))
                {
                    dlg.ClickDlg();
                    return;
                }
            }
        }

        /// <summary>
        /// Only opens the confirm dialog; nothing is skipped until the confirm button is pressed.
        /// </summary>
        private void OnClickSkip(GameObject go)
        {
            BitUnity.SetActiveSelf(m_skipDlgSprite.gameObject, true);
        }

        /// <summary>
        /// Dialogs, points and the confirm dialog are hidden before the Lua side is told to skip,
        /// then normal point click events are removed and the skip is reported as an analytics
        /// event with an empty payload.
        /// </summary>
        private void OnClickComfirmSkip(GameObject go)
        {
            HideAllDlg();
            HideAllPoint();
            BitUnity.SetActiveSelf(m_skipDlgSprite.gameObject, false);
            Singleton<CallLuaMethod>.Instance.SkipNewbieGuide();
            RemoveNormalPointClickEvent();
            Singleton<Upload>.Instance.EventAnalytics(Common.EventType.SKIP_NEWBIE_GUIDE, string.Empty);
        }

        /// <summary>
        /// Closes the confirm dialog and leaves the guide state untouched.
        /// </summary>
        private void OnClickCancelSkip(GameObject go)
        {
            BitUnity.SetActiveSelf(m_skipDlgSprite.gameObject, false);
        }
        #endregion

        /// <summary>
        /// A missing name logs an error and changes nothing.
        /// </summary>
        public void SetDlgVisible(string dlgName, bool visible)
        {
            if (!m_dlgDict.ContainsKey(dlgName))
            {
                Output.Error("PopupNewbieGuide.SetDlgVisible() dictionary key " + dlgName + " does not exist!");
                return;
            }

            NewbieGuideDlg dlg = m_dlgDict[dlgName];
            BitUnity.SetActiveSelf(dlg.gameObject, visible);
        }

        /// <summary>
        /// Returns the dialog's active state via BitUnity; an unknown name logs an error and yields
        /// false.
        /// </summary>
        public bool DlgIsShow(string dlgName)
        {
            NewbieGuideDlg dlg;
            if (m_dlgDict.TryGetValue(dlgName, out dlg))
            {
                return BitUnity.GetActiveSelf(dlg.gameObject);
            }
            else
            {
                Output.Error("PopupNewbieGuide.DlgIsShow() dictionary key " + dlgName + " does not exist!");
                return false;
            }
        }

        /// <summary>
        /// Hides every dialog regardless of its current state.
        /// </summary>
        public void HideAllDlg()
        {
            foreach (NewbieGuideDlg dlg in m_dlgDict.Values)
            {
                BitUnity.SetActiveSelf(dlg.gameObject, false);
            }
        }

        /// <summary>
        /// Deactivates every point without calling CancelHighlight, unlike SetPointVisible with
        /// false.
        /// </summary>
        public void HideAllPoint()
        {
            foreach (NewbieGuidePoint point in m_pointDict.Values)
            {
                BitUnity.SetActiveSelf(point.gameObject, false);
            }
        }

        public void SetPointVisible(string pointName, bool visible)
        {
            if (!m_pointDict.ContainsKey(pointName))
            {
                Output.Error("PopupNewbieGuide.SetPointVisible() dictionary key " + pointName + " does not exist!");
                return;
            }

            NewbieGuidePoint point = m_pointDict[pointName];
            // Highlight or CancelHighlight runs before the active flag changes, so the point's
            // highlight state is set before it appears or is hidden.
            if (visible)
            {
                point.Highlight();
            }
            else
            {
                point.CancelHighlight();
            }

            BitUnity.SetActiveSelf(point.gameObject, visible);
        }

        public bool PointIsShow(string pointName)
        {
            NewbieGuidePoint point;
            if (m_pointDict.TryGetValue(pointName, out point))
            {
                return BitUnity.GetActiveSelf(point.gameObject);
            }
            else
            {
                Output.Error("PopupNewbieGuide.PointIsShow() dictionary key " + pointName + " does not exist!");
                return false;
            }
        }

        /// <summary>
        /// Returns null for an unknown name after logging, so callers that dereference the result,
        /// such as InitNewbieGuidePoint, need every name they use to exist in m_pointDict.
        /// </summary>
        public NewbieGuidePoint GetNewbieGuidePoint(string pointName)
        {
            if (!m_pointDict.ContainsKey(pointName))
            {
                Output.Error("PopupNewbieGuide.GetNewbieGuidePoint() dictionary key " + pointName + " does not exist!");
                return null;
            }

            return m_pointDict[pointName];
        }

        /// <summary>
        /// Takes a percentage: values above 100 are capped, then divided by 100 to give the sprite
        /// alpha, e.g. 40 gives 0.4 and 250 gives 1.0. Only the alpha channel of mBackgroundSprite
        /// changes.
        /// </summary>
        public void SetBackgroundAlpha(float alpha)
        {
            alpha = alpha > 100 ? 100 : alpha;
            alpha /= 100;
            Color backgroundColor = mBackgroundSprite.color;
            backgroundColor.a = alpha;
            mBackgroundSprite.color = backgroundColor;
        }

        public void SetSkipButtonVisible(bool visible)
        {
            BitUnity.SetActiveSelf(m_skipSprite.gameObject, visible);
        }

        /// <summary>
        /// Binds each fixed guide step to its target widgets. Normal points (B0201 through B1302)
        /// target controls in screens and popups fetched from UIManager and PopupManager, whose
        /// fields are read directly, so those instances must already exist. Several steps reuse one
        /// pair, for example B0402, B0702 and B1102 all target the main screen's points widgets.
        /// Every name used here must exist in m_pointDict.
        /// </summary>
        public void InitNewbieGuidePoint()
        {
            UIPoints pointsUI = Singleton<UIManager>.Instance.PointsUI;
            UIMain mainUI = Singleton<UIManager>.Instance.MainUI;
            UIRoleInfo roleInfoUI = Singleton<UIManager>.Instance.RoleInfoUI;
            UIProduceTanks produceTanksUI = Singleton<UIManager>.Instance.ProduceTanksUI;
            UITask taskUI = Singleton<UIManager>.Instance.TaskUI;
            UICmdCenter cmdCenterUI = Singleton<UIManager>.Instance.CmdCenterUI;
            UIDepotStore depotStoreUI = Singleton<UIManager>.Instance.DepotStoreUI;
            UIMinPoints minPoints = Singleton<UIManager>.Instance.MinPointsUI;
            PopupTwoButton popupTwoButton = Singleton<PopupManager>.Instance.TwoButtonPopup;
            PopupFightVictory popupFightVictory = Singleton<PopupManager>.Instance.FightVictoryPopup;
            PopupSpeed popupSpeed = Singleton<PopupManager>.Instance.SpeedPopup;

            //Tank Factory
            NewbieGuidePoint newbieHighlightB0201 = GetNewbieGuidePoint("B0201");
            // Building click targets assigned on this popup itself, unlike the next steps that
            // take widgets from other screens.
            newbieHighlightB0201.InitNormalPoint(NewbieHighlightTankFactory, NewbieClickTankFactory);

            //Tank Factory Production Build
            NewbieGuidePoint newbieHighlightB0202 = GetNewbieGuidePoint("B0202");
            newbieHighlightB0202.InitNormalPoint(produceTanksUI.NewbieHighlightBuild, produceTanksUI.NewbieClickBuild);

            NewbieGuidePoint newbieHighlightB0304 = GetNewbieGuidePoint("B0304");
            newbieHighlightB0304.InitNormalPoint(popupSpeed.NewbieHighlightSpeed, popupSpeed.NewbieClickSpeed);

            NewbieGuidePoint newbieHighlightB0401 = GetNewbieGuidePoint("B0401");
            newbieHighlightB0401.InitNormalPoint(produceTanksUI.NewbieHighlightClose, produceTanksUI.NewbieClickClose);

            NewbieGuidePoint newbieHighlightB0402 = GetNewbieGuidePoint("B0402");
            newbieHighlightB0402.InitNormalPoint(mainUI.NewbieHighlightPoints, mainUI.NewbieClickPoints);

            NewbieGuidePoint newbieHighlightB0403 = GetNewbieGuidePoint("B0403");
            newbieHighlightB0403.InitNormalPoint(pointsUI.NewbieHighlightPoints, pointsUI.NewbieClickPoints);

            NewbieGuidePoint newbieHighlightB0404 = GetNewbieGuidePoint("B0404");
            newbieHighlightB0404.InitNormalPoint(minPoints.NewbieHighlightAttack, minPoints.NewbieClickAttack);

            NewbieGuidePoint newbieHighlightB0501 = GetNewbieGuidePoint("B0501");
            newbieHighlightB0501.InitNormalPoint(popupFightVictory.NewbieHighlightClose, popupFightVictory.NewbieClickClose);

            NewbieGuidePoint newbieHighlightB0502 = GetNewbieGuidePoint("B0502");
            newbieHighlightB0502.InitNormalPoint(mainUI.NewbieHighlightRoleInfo, mainUI.NewbieClickRoleInfo);

            NewbieGuidePoint newbieHighlightB0503 = GetNewbieGuidePoint("B0503");
            newbieHighlightB0503.InitNormalPoint(roleInfoUI.NewbieHighlightCmdUpgrade, roleInfoUI.NewbieClickCmdUpgrade);

            NewbieGuidePoint newbieHighlightB0701 = GetNewbieGuidePoint("B0701");
            newbieHighlightB0701.InitNormalPoint(roleInfoUI.NewbieHighlightClose, roleInfoUI.NewbieClickClose);

            NewbieGuidePoint newbieHighlightB0702 = GetNewbieGuidePoint("B0702");
            newbieHighlightB0702.InitNormalPoint(mainUI.NewbieHighlightPoints, mainUI.NewbieClickPoints);

            NewbieGuidePoint newbieHighlightB0703 = GetNewbieGuidePoint("B0703");
            newbieHighlightB0703.InitNormalPoint(pointsUI.NewbieHighlightPoints, pointsUI.NewbieClickPoints);

            NewbieGuidePoint newbieHighlightB0704 = GetNewbieGuidePoint("B0704");
            newbieHighlightB0704.InitNormalPoint(minPoints.NewbieHighlightAttack, minPoints.NewbieClickAttack);

            NewbieGuidePoint newbieHighlightB0801 = GetNewbieGuidePoint("B0801");
            newbieHighlightB0801.InitNormalPoint(popupFightVictory.NewbieHighlightClose, popupFightVictory.NewbieClickClose);

            NewbieGuidePoint newbieHighlightB0803 = GetNewbieGuidePoint("B0803");
            newbieHighlightB0803.InitNormalPoint(NewbieHighlightResBuild1, NewbieClickResBuild1);

            NewbieGuidePoint newbieHighlightB0902 = GetNewbieGuidePoint("B0902");
            newbieHighlightB0902.InitNormalPoint(mainUI.NewbieHighlightDepotStore, mainUI.NewbieClickDepotStore);

            NewbieGuidePoint newbieHighlightB0905 = GetNewbieGuidePoint("B0905");
            newbieHighlightB0905.InitNormalPoint(popupTwoButton.NewbieHighlightComfirm, popupTwoButton.NewbieClickComfirm);

            NewbieGuidePoint newbieHighlightB1001 = GetNewbieGuidePoint("B1001");
            newbieHighlightB1001.InitNormalPoint(depotStoreUI.NewbieHighlightClose, depotStoreUI.NewbieClickClose);

            NewbieGuidePoint newbieHighlightB1002 = GetNewbieGuidePoint("B1002");
            newbieHighlightB1002.InitNormalPoint(mainUI.NewbieHighlightTask, mainUI.NewbieClickTask);

            NewbieGuidePoint newbieHighlightB1003 = GetNewbieGuidePoint("B1003");
            newbieHighlightB1003.InitNormalPoint(taskUI.NewbieHighlightAward, taskUI.NewbieClickAward);

            NewbieGuidePoint newbieHighlightB1101 = GetNewbieGuidePoint("B1101");
            newbieHighlightB1101.InitNormalPoint(taskUI.NewbieHighlightClose, taskUI.NewbieClickClose);

            NewbieGuidePoint newbieHighlightB1102 = GetNewbieGuidePoint("B1102");
            newbieHighlightB1102.InitNormalPoint(mainUI.NewbieHighlightPoints, mainUI.NewbieClickPoints);

            NewbieGuidePoint newbieHighlightB1103 = GetNewbieGuidePoint("B1103");
            newbieHighlightB1103.InitNormalPoint(pointsUI.NewbieHighlightPoints, pointsUI.NewbieClickPoints);

            NewbieGuidePoint newbieHighlightB1104 = GetNewbieGuidePoint("B1104");
            newbieHighlightB1104.InitNormalPoint(minPoints.NewbieHighlightAttack, minPoints.NewbieClickAttack);

            NewbieGuidePoint newbieHighlightB1201 = GetNewbieGuidePoint("B1201");
            newbieHighlightB1201.InitNormalPoint(popupFightVictory.NewbieHighlightClose, popupFightVictory.NewbieClickClose);

            NewbieGuidePoint newbieHighlightB1202 = GetNewbieGuidePoint("B1202");
            newbieHighlightB1202.InitNormalPoint(NewbieHighlightCmdCenter, NewbieClickCmdCenter);

            NewbieGuidePoint newbieHighlightB1203 = GetNewbieGuidePoint("B1203");
            newbieHighlightB1203.InitNormalPoint(cmdCenterUI.NewbieHighlightUpgrade, cmdCenterUI.NewbieClickUpgrade);

            NewbieGuidePoint newbieHighlightB1301 = GetNewbieGuidePoint("B1301");
            newbieHighlightB1301.InitNormalPoint(cmdCenterUI.NewbieHighlightClose, cmdCenterUI.NewbieClickClose);

            NewbieGuidePoint newbieHighlightB1302 = GetNewbieGuidePoint("B1302");
            newbieHighlightB1302.InitNormalPoint(mainUI.NewbieHighlightHelp, mainUI.NewbieClickHelp);

            //Amethyst Factory
            NewbieGuidePoint newbieHighlightB5001 = GetNewbieGuidePoint("B5001");
            // Trigger points from here on are set up with InitTriggerPoint instead of
            // InitNormalPoint.
            newbieHighlightB5001.InitTriggerPoint(NewbieHighlightAmethystFactory, NewbieClickAmethystFactory);

            //Science Center
            NewbieGuidePoint newbieHighlightB5101 = GetNewbieGuidePoint("B5101");
            newbieHighlightB5101.InitTriggerPoint(NewbieHighlightScienceCenter, NewbieClickScienceCenter);

            //Army Group
            NewbieGuidePoint newbieHighlightB5201 = GetNewbieGuidePoint("B5201");
            newbieHighlightB5201.InitTriggerPoint(NewbieHighlightArmyGroup, NewbieClickArmyGroup);

            //Res Depot
            NewbieGuidePoint newbieHighlightB5301 = GetNewbieGuidePoint("B5301");
            newbieHighlightB5301.InitTriggerPoint(NewbieHighlightResDepot, NewbieClickResDepot);

            //DeviceFactory
            NewbieGuidePoint newbieHighlightB5401 = GetNewbieGuidePoint("B5401");
            newbieHighlightB5401.InitTriggerPoint(NewbieHighlightDeviceFactory, NewbieClickDeviceFactory);

            //Detect Ultra Land
            NewbieGuidePoint newbieHighlightB5502 = GetNewbieGuidePoint("B5502");
            newbieHighlightB5502.InitTriggerPoint(NewbieHighlightDULand, NewbieClickDULand);

            //RefitFactory
            NewbieGuidePoint newbieHighlightB5601 = GetNewbieGuidePoint("B5601");
            newbieHighlightB5601.InitTriggerPoint(NewbieHighlightRefitFactory, NewbieClickRefitFactory);

            //ChangeScene
            NewbieGuidePoint newbieHighlightB6001 = GetNewbieGuidePoint("B6001");
            newbieHighlightB6001.InitTriggerPoint(mainUI.NewbieHighlightChangeScene, mainUI.NewbieClickChangeScene);

            //PartWorkshop
            NewbieGuidePoint newbieHighlightB6101 = GetNewbieGuidePoint("B6101");
            newbieHighlightB6101.InitTriggerPoint(NewbieHighlightPartWorkshop, NewbieClickPartWorkshop);
        }

        /// <summary>
        /// Binds a guide point to a widget inside a list item chosen by itemIndex. B0301 and B0302
        /// use a tank produce info item, B0303 a production item, B0601 a skill item, B0804 a build
        /// item, and B0903 and B0904 a store item. For B0301 to B0303 a missing item leaves the
        /// point unbound; any other name does nothing beyond the lookup, which logs an error if the
        /// point is unknown.
        /// </summary>
        public void InitHighlightItem(string pointName, int itemIndex)
        {
            NewbieGuidePoint point = GetNewbieGuidePoint(pointName);
            if (pointName == "B0301")
            {
                UITankProduceInfoItem infoItem = Singleton<UIManager>.Instance.ProduceTanksUI.GetTankProduceInfoItem(itemIndex);
                if (infoItem != null)
                {
                    point.InitNormalPoint(infoItem.NewbieHighlightItem, infoItem.NewbieClickItem);
                }
            }
            else if (pointName == "B0302")
            {
                UITankProduceInfoItem infoItem = Singleton<UIManager>.Instance.ProduceTanksUI.GetTankProduceInfoItem(itemIndex);
                if (infoItem != null)
                {
                    point.InitNormalPoint(infoItem.NewbieHighlightProduce, infoItem.NewbieClickProduce);
                }
            }
            else if (pointName == "B0303")
            {
                UIProductionTankItem productionTankItem = Singleton<UIManager>.Instance.ProduceTanksUI.GetProductionTankItem(itemIndex);
                if (productionTankItem != null)
                {
                    point.InitNormalPoint(productionTankItem.NewbieHighlightQuickenProduce, productionTankItem.NewbieClickQuickenProduce);
                }
            }
            else if (pointName == "B0601")
            {
                UISkillItem skillItem = Singleton<UIManager>.Instance.RoleInfoUI.GetSkillItem(itemIndex);
                point.InitNormalPoint(skillItem.NewbieHighlightUpgrade, skillItem.NewbieClickUpgrade);
            }
            else if (pointName == "B0804")
            {
                UIBuildResItem buildResItem = Singleton<UIManager>.Instance.BuildResUI.GetBuildResItem(itemIndex);
                point.InitNormalPoint(buildResItem.NewbieHighlightBuild, buildResItem.NewbieClickBuild);
            }
            else if (pointName == "B0903")
            {
                UIResStoreItem resStoreItem = Singleton<UIManager>.Instance.DepotStoreUI.GetResStoreItem(itemIndex);
                point.InitNormalPoint(resStoreItem.NewbieHighlightItem, resStoreItem.NewbieClickItem);
            }
            else if (pointName == "B0904")
            {
                UIResStoreItem resStoreItem = Singleton<UIManager>.Instance.DepotStoreUI.GetResStoreItem(itemIndex);
                // Index 1 selects the second buff goods entry, so the array needs at least two
                // entries.
                BuffGoodsGO buffGoodsGO = resStoreItem.mBuffGoodsGOArray[1];
                point.InitNormalPoint(buffGoodsGO.NewbieHighlightBuyAndUseButton, buffGoodsGO.NewbieClickBuyAndUseButton);
            }
        }

        /// <summary>
        /// Registers a highlight object once; a repeated object is ignored, so
        /// DestroyPanelComponent handles each only once.
        /// </summary>
        public void AddNormalHighlightGO(GameObject highlightGO)
        {
            if (!mNormalPointList.Contains(highlightGO))
            {
                mNormalPointList.Add(highlightGO);
            }
        }

        /// <summary>
        /// Same rule as AddNormalHighlightGO, for the trigger list.
        /// </summary>
        public void AddTriggerHighlightGO(GameObject highlightGO)
        {
            if (!mTriggerPointList.Contains(highlightGO))
            {
                mTriggerPointList.Add(highlightGO);
            }
        }

        /// <summary>
        /// Strips highlight panels in two independent stages. Both lists empty means nothing to do.
        /// Normal objects are stripped once RoleBaseData reports the guide finished, which also
        /// clears Global's wait-delete panel list; trigger objects are stripped only when the low
        /// 16 bits of the normal step equal the configured NewbieFinishStep. Either, both or
        /// neither stage may run per call, and a list stays filled until its own condition holds.
        /// </summary>
        public void DestroyHighlightPanel()
        {
            if (mNormalPointList.Count == 0 && mTriggerPointList.Count == 0)
            {
                return;
            }

            if(RoleBaseData.Instance.NewbieGuideFinish())
            {
                DestroyPanelComponent(mNormalPointList);
                Global.ClearWaitDeletePanelList();
            }

            BaseFormulaInfo baseInfo = ConfigManager.Instance.BaseFormulaConfig.GetInfo();
            if (RoleBaseData.Instance.NormalStepLow16Bit == baseInfo.NewbieFinishStep)
            {
                DestroyPanelComponent(mTriggerPointList);
            }
        }

        /// <summary>
        /// Removes the UIPanel component, not the GameObject, from each non-null entry, and removes
        /// its Rigidbody only when a UIPanel was present; Destroy takes effect at the end of the
        /// frame. The list is cleared afterward in every case, so entries without a panel are
        /// dropped as well.
        /// </summary>
        private void DestroyPanelComponent(List<GameObject> highlightPanelList)
        {
            foreach(GameObject goItem in highlightPanelList)
            {
                if (goItem != null)
                {
                    UIPanel panel = goItem.GetComponent<UIPanel>();
                    if (panel != null)
                    {
                        UnityEngine.Object.Destroy(panel);

                        Rigidbody goRigidbody = goItem.GetComponent<Rigidbody>();
                        if (goRigidbody != null)
                        {
                            UnityEngine.Object.Destroy(goRigidbody);
                        }
                    }
                }
            }

            highlightPanelList.Clear();
        }
        /// <summary>
        /// Walks the NormalGuidePointConfig list and removes click events from each named point
        /// present in m_pointDict; names with no matching point are skipped.
        /// </summary>
        private void RemoveNormalPointClickEvent()
        {
            List<NormalGuidePointInfo> normalPointList = ConfigManager.Instance.NormalGuidePointConfig.GetInfoList();
            foreach(NormalGuidePointInfo pointInfo in normalPointList)
            {
                if (m_pointDict.ContainsKey(pointInfo.PointName))
                {
                    NewbieGuidePoint point = m_pointDict[pointInfo.PointName];
                    if (point != null)
                    {
                        point.RemoveClickEvent();
                    }
                }
            }
        }

        /// <summary>
        /// Acts as if the full-screen sprite were clicked, passing its GameObject to
        /// OnClickFullScreen.
        /// </summary>
        public void ClickDlg()
        {
            OnClickFullScreen(mFullScreenSprite.gameObject);
        }

        /// <summary>
        /// Timer callback: the skip button appears only if no dialog and no point is active at that
        /// moment; if any is active it returns and leaves the button as it was.
        /// </summary>
        private void TimeoutShow(int deltaSeconds)
        {
            foreach (NewbieGuideDlg dlg in m_dlgDict.Values)
            {
                if (NGUITools.GetActive(dlg))
                {
                    return;
                }
            }

            foreach (NewbieGuidePoint point in m_pointDict.Values)
            {
                if (NGUITools.GetActive(point))
                {
                    return;
                }
            }

            this.SetSkipButtonVisible(true);
        }

        /// <summary>
        /// Creates a fresh TimeoutShow timer with the same wait as Show, without opening the panel.
        /// </summary>
        public void ReCountdownShow()
        {
            Singleton<TimerManager>.Instance.CreateTimer(TimeoutShow, cWaitTime, 0);
        }
    }
}
