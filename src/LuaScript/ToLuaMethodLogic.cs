/*
 * Static bridge that Lua scripts call into. Each method takes plain numbers or strings, casts
 * numeric IDs to the game's enums (SceneType, UIType, PopupType, EBuildingIndex), and forwards the
 * call to singleton managers and data holders. The calls cover role-data getters, scene and UI
 * switching, newbie-guide dialog and point control, building clicks with camera alignment, and
 * NetworkClient requests that first raise the Wait popup. The class keeps no fields of its own.
 * State lives in those singletons and in the shared UILogic.Global.CommonGoodsList, which
 * ShowGroupGoodsInfo clears and refills on every call.
 */
using UnityEngine;
using Common;
using UILogic;
using Scene;
using Logic;
using Network;
using Data;
using Config;

namespace LuaScript
{
    public static class ToLuaMethodLogic
    {
        public static ulong GetRoleID()
        {
            ulong id = Common.Singleton<Data.RoleBaseData>.Instance.ID;
            return id;
        }

        public static string GetRoleName()
        {
            string name = Common.Singleton<Data.RoleBaseData>.Instance.RoleName;
            return name;
        }

        public static uint GetLevel()
        {
            uint level = Common.Singleton<Data.RoleBaseData>.Instance.Level;
            return level;
        }

        public static ulong GetPower()
        {
            ulong power = Common.Singleton<Data.RoleBaseData>.Instance.FightingCapacity;
            return power;
        }

        public static string GetGuildName()
        {
            string name = Common.Singleton<Data.RoleBaseData>.Instance.ArmyName;
            return name;
        }

        public static uint GetSumPointsStar()
        {
            uint star = Common.Singleton<Data.RoleCheckpointData>.Instance.GetSumPointsStar();
            return star;
        }

        /// <summary>
        /// Returns the Head field of RoleBaseData as it is, with no mapping or conversion applied.
        /// </summary>
        public static uint GetRoleSex()
        {
            uint sex = Common.Singleton<Data.RoleBaseData>.Instance.Head;
            return sex;
        }

        /// <summary>
        /// Takes the transition popup only when the requested scene differs from
        /// SceneManager.CurrSceneType, handing it the UI to open and the loading flag. When the
        /// scene is already current, the UI is shown directly and showLoading has no effect.
        /// </summary>
        public static void ChangeScene(uint sceneType, bool showLoading, uint curUIType)
        {
            SceneType type = (SceneType)sceneType;
            if (type != Common.Singleton<SceneManager>.Instance.CurrSceneType)
            {
                Common.Singleton<UILogic.PopupManager>.Instance.ChangeScenePopup.ShowChange(type,
                    (UIType)curUIType, showLoading);
            }
            else
            {
                Common.Singleton<UIManager>.Instance.ShowUI((UIType)curUIType);
            }
        }

        /// <summary>
        /// Unlike ChangeScene, there is no current-scene check here, so the transition popup is
        /// used every time. ProduceTanksUI.ShowFact1Tab is handed to ShowChange as a delegate
        /// together with tab, and the loading flag is fixed to false.
        /// </summary>
        public static void ChangeSceneToTankFact1(uint sceneType, uint tab)
        {
            SceneType type = (SceneType)sceneType;
            UserUintDelegate userUint = Common.Singleton<UIManager>.Instance.ProduceTanksUI.ShowFact1Tab;
            Common.Singleton<UILogic.PopupManager>.Instance.ChangeScenePopup.ShowChange(type, userUint, tab, false);
        }

        public static void ChangeSceneToMinPoints(uint sceneType, uint loading)
        {
            // Any non-zero value means true, so both 1 and 2 turn loading on.
            bool showLoading = loading != 0;
            // The highest-min-points view is passed as a delegate rather than shown here. This
            // method also skips the current-scene check.
            UserVoidDelegate func = Common.Singleton<UIManager>.Instance.MinPointsUI.ShowHighestMinPoints;
            Common.Singleton<UILogic.PopupManager>.Instance.ChangeScenePopup.ShowChange((SceneType)sceneType, func, showLoading);
        }

        public static uint GetCurSceneType()
        {
            uint type = (uint)Common.Singleton<SceneManager>.Instance.CurrSceneType;
            return type;
        }

        public static void ShowUI(uint uiType)
        {
            Common.Singleton<UIManager>.Instance.ShowUI((UIType)uiType);
        }

        public static void HideUI(uint uiType)
        {
            Common.Singleton<UIManager>.Instance.HideUI((UIType)uiType);
        }

        public static void HideCurrentUI()
        {
            // The UI type is read at the moment of the call, so this hides whichever UI UIManager
            // reports as current, whatever its type.
            UIType uiType = Common.Singleton<UIManager>.Instance.CurrentUIType;
            Common.Singleton<UIManager>.Instance.HideUI(uiType);
        }

        public static void ShowPopup(uint popupType)
        {
            Common.Singleton<UILogic.PopupManager>.Instance.ShowPopup((UILogic.PopupType)popupType);
        }

        public static void ShowTaskTips(string tipsDesc)
        {
            UILogic.FlyTips.ShowTaskTips(tipsDesc);
        }

        public static void ShowTaskTipsByID(uint taskID)
        {
            TaskInfo info = Common.Singleton<ConfigManager>.Instance.TaskConfig.GetInfo(taskID);

            // The tip text comes from the task config entry's goToTips field, not from the caller.
            UILogic.FlyTips.ShowTaskTips(info.goToTips);
        }

        public static void ShowUITab(uint uiType, uint uiTabType)
        {
            Common.Singleton<UIManager>.Instance.ShowUITab((UIType)uiType, uiTabType);
        }

        public static bool IsConstructingBuilding(uint buildingIndex)
        {
            // True when RoleBuildsData has an entry for this building index. Nothing else about
            // the building is checked.
            bool isUpgrading = Common.Singleton<RoleBuildsData>.Instance.ContainsBuild((EBuildingIndex)buildingIndex);

            return isUpgrading;
        }

        public static uint GetBuildingLevel(uint buildingIndex)
        {
            // Stays 0 when RoleBuildsData has no entry for the index. Otherwise it becomes that
            // entry's UpgradedLevel, so an index with no entry reports level 0.
            uint buildingLevel = 0;
            bool isUpgrading = Common.Singleton<RoleBuildsData>.Instance.ContainsBuild((EBuildingIndex)buildingIndex);
            if (isUpgrading)
            {
                BuildingLvlInfo buildLvlInfo = Common.Singleton<RoleBuildsData>.Instance.GetBuildLvlInfo((EBuildingIndex)buildingIndex);
                buildingLevel = buildLvlInfo.UpgradedLevel;
            }

            return buildingLevel;
        }

        public static void ShowAmethystFactory()
        {
            // This and the Show wrappers below each pass one fixed EBuildingIndex to
            // Global.ShowBuildingUI, so Lua can open these buildings without passing an enum
            // value.
            Global.ShowBuildingUI(EBuildingIndex.AmethystFactory);
        }

        public static void ShowScienceCenter()
        {
            Global.ShowBuildingUI(EBuildingIndex.ScienceCenter);
        }

        public static void ShowArmyGroup()
        {
            Global.ShowBuildingUI(EBuildingIndex.ArmyGroup);
        }

        public static void ShowDepot1()
        {
            Global.ShowBuildingUI(EBuildingIndex.Depot1);
        }

        public static void ShowDeviceWorkshop()
        {
            Global.ShowBuildingUI(EBuildingIndex.DeviceWorkshop);
        }

        public static void ShowRefitFactory()
        {
            Global.ShowBuildingUI(EBuildingIndex.RefitFactory);
        }

        public static void ShowGuideDlg(string dlgName)
        {
            // Points and then dialogs are hidden before the named dialog is made visible.
            // Afterwards that dialog is the only guide element this call leaves shown. Doing the
            // show first would let the hide calls undo it.
            Common.Singleton<PopupManager>.Instance.NewbieGuidePopup.HideAllPoint();

            Common.Singleton<PopupManager>.Instance.NewbieGuidePopup.HideAllDlg();

            Common.Singleton<PopupManager>.Instance.NewbieGuidePopup.SetDlgVisible(dlgName, true);
        }

        public static void ShowGuideDlgDontHidePoint(string dlgName)
        {
            // Like ShowGuideDlg, but guide points already on screen stay visible; only the other
            // dialogs are hidden.
            Common.Singleton<PopupManager>.Instance.NewbieGuidePopup.HideAllDlg();

            Common.Singleton<PopupManager>.Instance.NewbieGuidePopup.SetDlgVisible(dlgName, true);
        }
        
        public static void HideNewbieGuideDlg(string dlgName)
        {
            Common.Singleton<PopupManager>.Instance.NewbieGuidePopup.SetDlgVisible(dlgName, false);
        }

        public static void ShowGuidePoint(string pointName)
        {
            // Mirror of ShowGuideDlg: all dialogs and points are hidden first, then only the named
            // point is shown.
            Common.Singleton<PopupManager>.Instance.NewbieGuidePopup.HideAllDlg();

            Common.Singleton<PopupManager>.Instance.NewbieGuidePopup.HideAllPoint();

            Common.Singleton<PopupManager>.Instance.NewbieGuidePopup.SetPointVisible(pointName, true);
        }

        public static void ShowGuidePointDontHideDlg(string pointName)
        {
            // Other points are hidden but open dialogs are kept.
            Common.Singleton<PopupManager>.Instance.NewbieGuidePopup.HideAllPoint();

            Common.Singleton<PopupManager>.Instance.NewbieGuidePopup.SetPointVisible(pointName, true);
        }

        public static void HideNewbieGuidePoint(string pointName)
        {
            Common.Singleton<PopupManager>.Instance.NewbieGuidePopup.SetPointVisible(pointName, false);
        }

        public static uint GetNewbieGuideStep()
        {
            // Reads only the low-16-bit part of the stored guide step. GetRoleLvlGuideStep reads
            // the high part.
            uint step = Common.Singleton<RoleBaseData>.Instance.NormalStepLow16Bit;

            return step;
        }

        public static uint GetRoleLvlGuideStep()
        {
            uint step = Common.Singleton<RoleBaseData>.Instance.RoleLvlStepHigh16Bit;

            return step;
        }

        public static void SetNewbieGuideStep(uint step)
        {
            // The step is written to RoleBaseData before anything is sent, because the else branch
            // re-reads NewbieGuideStep from RoleBaseData instead of reusing step.
            Common.Singleton<RoleBaseData>.Instance.NewbieGuideStep = step;

            BaseFormulaInfo info = Common.Singleton<ConfigManager>.Instance.BaseFormulaConfig.GetInfo();
            // NewRolePacket and NewbieFinishStep come from the single BaseFormulaConfig entry.
            // When step equals NewRolePacket, the highlight panel is never destroyed, even if the
            // low part matches the finish step.
            if (step == info.NewRolePacket)
            {
                // 只上传发货packet
                Common.Singleton<NetworkClient>.Instance.SendMsgSetNewbieGuideStep(step);
            }
            else
            {
                // 发送的step包含高16位信息
                Common.Singleton<NetworkClient>.Instance.SendMsgSetNewbieGuideStep(Common.Singleton<RoleBaseData>.Instance.NewbieGuideStep);

                // 如果经历了最后一步，则销毁高亮遮罩
                if (Common.Singleton<RoleBaseData>.Instance.NormalStepLow16Bit == info.NewbieFinishStep)
                {
                    // Runs only when the low 16 bits read back after the write equal the
                    // configured finish step.
                    Common.Singleton<PopupManager>.Instance.NewbieGuidePopup.DestroyHighlightPanel();
                }
            }
        }

        public static void PlayFightFailAnimation()
        {
            // The fail data is filled before SceneID is read. The fight-scene config for that ID
            // then supplies the SceneType to transition to, with true passed to ShowChange.
            // PlayFightVictoryAnimation follows the same path and differs only in which fill call
            // it makes.
            Common.Singleton<BattleReportData>.Instance.FillFailStaticData();

            uint sceneID = Common.Singleton<BattleReportData>.Instance.SceneID;

            FightSceneInfo fightScene = Common.Singleton<ConfigManager>.Instance.FightSceneConfig.GetInfo(sceneID);

            Common.Singleton<PopupManager>.Instance.ChangeScenePopup.ShowChange((SceneType)fightScene.SceneType, true);
        }
        
        public static void PlayFightVictoryAnimation()
        {
            Common.Singleton<BattleReportData>.Instance.FillVictoryStaticData();

            uint sceneID = Common.Singleton<BattleReportData>.Instance.SceneID;

            FightSceneInfo fightScene = Common.Singleton<ConfigManager>.Instance.FightSceneConfig.GetInfo(sceneID);

            Common.Singleton<PopupManager>.Instance.ChangeScenePopup.ShowChange((SceneType)fightScene.SceneType, true);
        }

        public static void HideLoading()
        {
            Common.Singleton<PopupManager>.Instance.HidePopup(PopupType.Loading);
        }

        public static void HidePopup(uint popupType)
        {
            Common.Singleton<PopupManager>.Instance.HidePopup((PopupType)popupType);
        }

        public static void SetHighlightItem(string pointName, int itemIndex)
        {
            Common.Singleton<PopupManager>.Instance.NewbieGuidePopup.InitHighlightItem(pointName, itemIndex);
        }

        public static void GuideClickBuilding(uint buildingIndex)
        {
            // There is no scene-type check here, unlike GuideClickResBuilding. The camera is
            // centered on the building and the guide background is set to alpha 20.
            BaseBuilding building = Common.Singleton<BaseBuildingManager>.Instance.GetBuilding(buildingIndex);

            Logic.AutoCameraController.Instance.AutoAlign(building.transform.position);

            Common.Singleton<PopupManager>.Instance.NewbieGuidePopup.SetBackgroundAlpha(20f);
        }

        public static void GuideClickResBuilding(string pointName, uint resCellID)
        {
            // Resource-area buildings are only looked up in the Base scene. In any other scene,
            // the call only logs an error and changes nothing.
            if (Common.Singleton<Scene.SceneManager>.Instance.CurrSceneType == SceneType.Base)
            {
                ResAreaBuilding building = Common.Singleton<ResAreaBuildingManager>.Instance.GetBuilding(resCellID);

                NewbieGuidePoint guidePoint = Common.Singleton<PopupManager>.Instance.NewbieGuidePopup.GetNewbieGuidePoint(pointName);

                // The named guide point's sprite is anchored to the building's GameObject with all
                // four anchor offsets set to 0.
                guidePoint.m_anchorsSprite.SetAnchor(building.gameObject, 0, 0, 0, 0);

                Logic.AutoCameraController.Instance.AutoAlign(building.transform.position);

                Common.Singleton<PopupManager>.Instance.NewbieGuidePopup.SetBackgroundAlpha(20f);
            }
            else
            {
                Output.Error("ToLuaMethodLogic.GuideClickResBuilding() scene type error!");
            }
        }

        public static void SetNewbieGuidePopupAlpha(float alpha)
        {
            Common.Singleton<PopupManager>.Instance.NewbieGuidePopup.SetBackgroundAlpha(alpha);
        }

        public static void OnClickBuilding(uint buildingIndex)
        {
            Logic.BaseBuilding building = Common.Singleton<Logic.BaseBuildingManager>.Instance.GetBuilding(buildingIndex);

            // The silhouette effect is turned off before the building's own click handling runs.
            // The guide background then goes to alpha 50, compared with 20 while a click is only
            // being guided.
            building.SetSilhouettedEffectEnabled(false);

            building.OnClick();

            Common.Singleton<PopupManager>.Instance.NewbieGuidePopup.SetBackgroundAlpha(50f);
        }

        public static void OnClickResBuilding(uint resCellID)
        {
            // As in GuideClickResBuilding, this acts only in the Base scene; elsewhere it logs an
            // error.
            if (Common.Singleton<Scene.SceneManager>.Instance.CurrSceneType == SceneType.Base)
            {
                ResAreaBuilding building = Common.Singleton<ResAreaBuildingManager>.Instance.GetBuilding(resCellID);

                building.OnClick();

                Common.Singleton<PopupManager>.Instance.NewbieGuidePopup.SetBackgroundAlpha(50f);
            }
            else
            {
                Output.Error("ToLuaMethodLogic.OnClickResBuilding() scene type error!");
            }
        }

        public static UITankProduceInfoItem GetTankProduceInfoItem(int index)
        {
            UITankProduceInfoItem item = Common.Singleton<UIManager>.Instance.ProduceTanksUI.GetTankProduceInfoItem(index);
            return item;
        }

        public static void SetNewbieGuideSkipVisible(int visble)
        {
            // 0 hides the skip button. Any other value, including negatives such as -1, shows it.
            Common.Singleton<PopupManager>.Instance.NewbieGuidePopup.SetSkipButtonVisible(visble == 0 ? false : true);
        }

        public static int GetProductionTankQueueCount()
        {
            // Counts only the entries of production list 1 in RoleQueuesData.
            int count = Common.Singleton<RoleQueuesData>.Instance.GetProductionList1().Count;
            return count;
        }

        public static bool GetUIIsShow(uint uiType)
        {
            bool isShow = Common.Singleton<UIManager>.Instance.IsShow((UIType)uiType);

            return isShow;
        }

        public static bool GetDlgIsShow(string dlgName)
        {
            bool isShow = Common.Singleton<PopupManager>.Instance.NewbieGuidePopup.DlgIsShow(dlgName);

            return isShow;
        }

        public static bool GetPointIsShow(string pointName)
        {
            bool isShow = Common.Singleton<PopupManager>.Instance.NewbieGuidePopup.PointIsShow(pointName);

            return isShow;
        }

        public static int CurCommonUIBuildingIndex()
        {
            // Reads the static UICommonBuild.sCurBuildingIndex and casts it to int, so its value
            // is whatever that static field currently holds.
            int index = (int)UICommonBuild.sCurBuildingIndex;

            return index;
        }

        public static void HideAllPopup()
        {
            Common.Singleton<PopupManager>.Instance.HideAllPopup();
        }

        public static bool AlreadyJoinGuild()
        {
            bool alreadyJoin = Common.Singleton<RoleBaseData>.Instance.AlreadyJoinGuild;

            return alreadyJoin;
        }

        public static void EnterGuildShop(uint taskID)
        {
            // The Wait popup is raised before the request is sent. The shop request itself carries
            // no arguments, and taskID is only stored on GuildShopUI.TaskGotoID after sending.
            Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Common.Singleton<NetworkClient>.Instance.SendMsgGetLegionShopMemInfo();
            Common.Singleton<UIManager>.Instance.GuildShopUI.TaskGotoID = taskID;
        }

        public static void EnterGuildCopy(uint taskID)
        {
            // Same pattern as EnterGuildShop, but the task ID is stored on InstanceListUI after
            // the copies-info request is sent.
            Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Common.Singleton<NetworkClient>.Instance.SendMsgGetLegionCpysInfo();
            Common.Singleton<UIManager>.Instance.InstanceListUI.TaskGotoID = taskID;
        }
        
        public static void EnterGuildScience()
        {
            Common.Singleton<UIManager>.Instance.GuildUI.EnterGuildScience();
        }
        
        public static void StopFightingRandomVoice()
        {
            Common.Singleton<SoundManager>.Instance.StopFightingRandomVoice();
        }

        public static void OnActivityEvent(uint act_id, uint msg_id, string info)
        {
            Common.Singleton<Logic.ActivityManager>.Instance.OnClientEvent(act_id, msg_id, info);
        }

        public static string PowerToFormatString(ulong power)
        {
            return UILogic.Global.PowerToFormatString(power);
        }

        public static UIActivityItem AddActivityItem(uint activityID, uint configID)
        {
            // Get-or-add: an item that already exists for activityID is returned unchanged and
            // configID is ignored. Calling twice with the same ID therefore yields the item
            // created by the first call.
            UIActivityItem item = Common.Singleton<UIManager>.Instance.ActivityNoticeUI.GetActivityItem(activityID);
            if (item == null)
            {
                return Common.Singleton<UIManager>.Instance.ActivityNoticeUI.AddActivityItem(activityID, configID);
            }

            return item;
        }

        public static void RemoveActivityItem(uint activityID)
        {
            Common.Singleton<UIManager>.Instance.ActivityNoticeUI.RemoveActivityItem(activityID);
        }

        public static void PopupShowTips(string tips)
        {
            Common.Singleton<PopupManager>.Instance.TipsPopup.ShowTips(tips);
        }

        public static void ShowActivityErrorCode(uint msgID, uint errorCode)
        {
            FlyTips.ShowActivityErrorCode(msgID, errorCode);
        }

        public static UIAtlas GetAtlas(string icon)
        {
            UIAtlas atlas = AllAtlas.Instance.GetAtlas(icon);

            return atlas;
        }

        public static void SetGOGrayState(UnityEngine.GameObject parentGO, bool isGray)
        {
            UILogic.Global.SetGOGrayState(parentGO.transform, isGray);
        }

        public static bool GoldEnough(ulong reqGold)
        {
            return UILogic.Global.GoldEnough(reqGold);
        }

        /// <summary>
        /// goodsType 1 shows an item, 2 shows a tank, and 3 shows gold, where only goodsCount is
        /// used and goodsID is ignored. Any other value does nothing. For example, (3, 99, 500)
        /// shows 500 gold.
        /// </summary>
        public static void ShowGoodsInfo(uint goodsType, uint goodsID, uint goodsCount)
        {
            switch (goodsType)
            {
                case 1:
                    Common.Singleton<PopupManager>.Instance.ItemsInfoPopup.ShowItemsInfo(goodsID, goodsCount);
                    break;
                case 2:
                    Common.Singleton<PopupManager>.Instance.ItemsInfoPopup.ShowTankInfo(goodsID, goodsCount);
                    break;
                case 3:
                    Common.Singleton<PopupManager>.Instance.ItemsInfoPopup.ShowGoldInfo(goodsCount);
                    break;
                default:
                    break;
            }
        }

        public static void ShowGetPropTips(string propStr)
        {
            Common.Singleton<PopupManager>.Instance.FlyTipsPopup.ShowGetPropTips(propStr);
        }

        public static string FormatTime(long time)
        {
            string formatStr = Global.ToFormatTime(time);

            return formatStr;
        }

        public static void SetUIVisible(string ui_name, bool flag)
        {
            // Only these two exact, case-sensitive names are recognised. Any other ui_name is
            // ignored without a log.
            if (ui_name == "OpenServerOnlineGift")
            {
                Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetOpenServerOnlineVisible(flag);
            }
            else if (ui_name == "OpenServerOnlineGiftEffect")
            {
                Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetOpenServerOnlineEffectVisible(flag);
            }
        }

        public static bool GetPopupIsShow(uint popupType)
        {
            return Common.Singleton<PopupManager>.Instance.IsShow((UILogic.PopupType)popupType);
        }

        public static void SetActivityIconEffect(uint activityid, bool isShow)
        {
            Common.Singleton<UIManager>.Instance.ActivityNoticeUI.SetActivityEffect(activityid, isShow);
        }

        public static void ShowMinPoints()
        {
            Common.Singleton<UIManager>.Instance.MinPointsUI.ShowHighestMinPoints();
        }

        public static void ShowGroupGoodsInfo(string jsonGoodsInfo)
        {
            // A null or empty string returns before any parsing, so the shared CommonGoodsList is
            // left untouched in that case.
            if (jsonGoodsInfo == null || jsonGoodsInfo == string.Empty)
            {
                return;
            }

            CommonRewardJson json = LitJson.JsonMapper.ToObject<CommonRewardJson>(jsonGoodsInfo);

            // CommonGoodsList is a shared static list. It is cleared here so entries from an
            // earlier call don't carry over, and this same list instance is what gets passed to
            // the popup.
            UILogic.Global.CommonGoodsList.Clear();

            // 物品
            foreach (RewardPropJson item in json.items)
            {
                RewardGoodsInfo goodsInfo = UILogic.Global.GetPropInfo(item.id, item.count);
                UILogic.Global.CommonGoodsList.Add(goodsInfo);
            }
            // 坦克
            foreach (RewardTankJson item in json.tanks)
            {
                RewardGoodsInfo goodsInfo = UILogic.Global.GetTankInfo(item.id, item.count);
                UILogic.Global.CommonGoodsList.Add(goodsInfo);
            }
            // 金币
            if (json.gold > 0)
            {
                RewardGoodsInfo goodsInfo = UILogic.Global.GetGoldInfo((uint)json.gold);
                UILogic.Global.CommonGoodsList.Add(goodsInfo);
            }
            // 声望
            if (json.prestige > 0)
            {
                RewardGoodsInfo goodsInfo = UILogic.Global.GetPrestigeInfo(json.prestige);
                UILogic.Global.CommonGoodsList.Add(goodsInfo);
            }

            // The popup opens only when at least one entry was added, so a reward with all parts
            // empty shows nothing.
            if (UILogic.Global.CommonGoodsList.Count > 0)
            {
                Common.Singleton<PopupManager>.Instance.CommonGoodsPopup.ShowCommonGoods(UILogic.Global.CommonGoodsList);
            }
        }

        public static string ValToDownString(ulong resVal)
        {
            string str = UILogic.Global.ResToDownString(resVal);
            return str;
        }

        public static string ValToUpString(ulong resVal)
        {
            string str = UILogic.Global.ResToUpString(resVal);
            return str;
        }

        public static uint GetItemCount(uint id)
        {
            uint count = Singleton<RoleItemData>.Instance.GetCount(id);
            return count;
        }

        public static void ShowFlyTips(string tips)
        {
            FlyTips.ShowSingle(tips);
        }

        public static void SetUpCmdSuccessRateAdd(float addRate)
        {
            // Stores the activity bonus rate on the UI object; nothing is recalculated or
            // refreshed here. SetStrengthSuccessRateAdd does the same for PartStrengthenUI.
            Common.Singleton<UIManager>.Instance.RoleInfoUI.UpCmdSuccessRateActivityAdd = addRate;
        }

        public static void SetStrengthSuccessRateAdd(float addRate)
        {
            Common.Singleton<UIManager>.Instance.PartStrengthenUI.StrengthSuccessRateActivityAdd = addRate;
        }

        public static void GuideResArea(uint resCellID)
        {
            // From the World scene, this method passes itself to ShowChange as the callback along
            // with resCellID. If the transition later invokes it with Base current, the Base
            // branch does the work. In any other scene, nothing happens.
            if (Common.Singleton<Scene.SceneManager>.Instance.CurrSceneType == SceneType.World)
            {
                UserUintDelegate func = GuideResArea;
                Common.Singleton<PopupManager>.Instance.ChangeScenePopup.ShowChange(SceneType.Base, func, resCellID, true);
            }
            else if (Common.Singleton<Scene.SceneManager>.Instance.CurrSceneType == SceneType.Base)
            {
                // The main UI is shown and its radar/role panel is switched before the camera is
                // aligned on the resource building.
                Common.Singleton<UIManager>.Instance.ShowUI(UIType.Main);
                Common.Singleton<UIManager>.Instance.MainUI.SwitchRadarOrRolePanel();
                ResAreaBuilding building = Singleton<ResAreaBuildingManager>.Instance.GetBuilding(resCellID);
                Logic.AutoCameraController.Instance.AutoAlign(building.transform.position);
            }
        }

        public static bool HaveBuildingOnClick()
        {
            // The base-building manager is asked first. The resource-area manager is only
            // consulted when the first returns false.
            if (Common.Singleton<BaseBuildingManager>.Instance.HaveBuildingOnClick())
            {
                return true;
            }

            if (Common.Singleton<ResAreaBuildingManager>.Instance.HaveBuildingOnClick())
            {
                return true;
            }

            return false;
        }

        public static UIProductionTankItem GetProductionTankItem(int index)
        {
            UIProductionTankItem item = Common.Singleton<UIManager>.Instance.ProduceTanksUI.GetProductionTankItem(index);

            return item;
        }

        public static bool HaveProductionTank()
        {
            bool have = Common.Singleton<RoleQueuesData>.Instance.HaveProductionTank();

            return have;
        }

        public static void SendActMessage(uint actID, uint msgID, string info)
        {
            // Each of these senders raises the Wait popup before the request is sent.
            Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Common.Singleton<NetworkClient>.Instance.SendActivityMessage(actID, msgID, info);
        }

        public static void SendCombineItemMsg(uint targetID)
        {
            Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            Common.Singleton<NetworkClient>.Instance.SendMsgCombineItem(targetID);
        }

        public static void SendUseItemMsg(uint itemID)
        {
            Common.Singleton<PopupManager>.Instance.ShowPopup(PopupType.Wait);
            // The item ID is sent with the fixed arguments 1 and an empty string; Lua cannot
            // change them.
            Common.Singleton<NetworkClient>.Instance.SendMsgItemUse(itemID, 1, string.Empty);
        }
    }
}
