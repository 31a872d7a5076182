/*
 * Drives the main in-game HUD: the player header (name, level, experience, energy, gold, power),
 * the chat preview, the unread badges, the shortcut icons for production queues and troop tasks,
 * the main-line task guide and the world-map thumbnail with its coordinate inputs. The UI
 * framework calls CheckWidgets, Init, BindingEvent and RegisterEvent, then Show and Hide each time
 * the panel opens or closes. Show starts a timer that calls UpdateShow, and Hide kills it;
 * UpdateShow refreshes the badges, the task shortcut and the troop progress list. Other systems
 * push changes through the public Set/Open/Change methods. Resource changes that arrive while the
 * panel is hidden are held in a flag and applied on the next Show.
 */
using System;
using System.Collections.Generic;
using Common;
using UnityEngine;

namespace UILogic
{
    public class UIMain : UIBase
    {
        /// <summary>
        /// Companion component on the same GameObject that switches the world-only and non-world
        /// widget groups; Show and SwitchRadarOrRolePanel dereference it, so it must be set by
        /// CheckWidgets first.
        /// </summary>
        private Logic.UIMainWorld mWorldUI = null;

        /// <summary>
        /// Scale for shortcut icons that show an item or troop-state sprite rather than the default
        /// shortcut art (science in progress, standby troops); the default art is restored at scale
        /// one.
        /// </summary>
        private  const float   cShortcutIconScale = 0.75f;
        /// <summary>
        /// Tank factory count; SetProductionTankInfo compares against the literal 2 instead of this
        /// constant, so the two must agree if either changes.
        /// </summary>
        const uint cTankFactoryCount = 2;

        #region newbie
        public GameObject NewbieHighlightRoleInfo;
        public GameObject NewbieClickRoleInfo;

        public GameObject NewbieHighlightPoints;
        public GameObject NewbieClickPoints;

        public GameObject NewbieHighlightTask;
        public GameObject NewbieClickTask;

        public GameObject NewbieHighlightChangeScene;
        public GameObject NewbieClickChangeScene;

        public GameObject NewbieHighlightHelp;
        public GameObject NewbieClickHelp;

        public GameObject NewbieHighlightDepotStore;
        public GameObject NewbieClickDepotStore;
        #endregion

        #region Header
        public UILabel mNameLabel;
        public UILabel mLevelLabel;
        public UISlider mExpSlider;
        public UILabel mExpLabel;
        public UISprite mHeadSprite;
        public UISlider mEnergySlider;
        public UILabel mEnergyLabel;
        public GameObject mRoleInfoGO;
        public GameObject mDepotStorageGO;
        public ResProgressScript mResProgressScript;

        public UIButton mChatButton;
        public UISprite mChatAreaSprite;
        public UILabel mChatMsgLabel;
        public UILabel mChatTipsCountLabel;

        public UIButton mPointsButton;

        public UIButton mArmyButton;
        public UILabel mArmyTipsCountLabel;

        public UIButton mMallButton;

        public UIButton mBagButton;
        public UILabel mBagTipsCountLabel;

        public UIButton mMailButton;
        public UILabel mMailTipsCountLabel;

        public UIButton mRankingListButton;

        public UIButton mSetButton;

        public GameObject mPowerGO;
        public UILabel mPowerLabel;

        public UIButton mHelpButton;

        public UILabel mGoldCountLabel;

        public GameObject mVIPGO;

        public GameObject mRechargeGO;

        public UIButton mChangeSceneButton;
        #endregion

        #region Base&World
        public UISprite mRoleInfoGround;
        public UISprite mMapInfoGround;

        public GameObject mRadarGO;
        public UISprite mPopoutRadar;
        public UISprite mPopinRadar;

        public UIButton mWorldMailButton;
        public UILabel mWorldMailTipsCountLabel;

        public UIButton mWorldBuffButton;

        public UIButton mSearchButton;

        public UIButton mCollectButton;

        public UIButton mPositioningButton;

        public UIButton mShowGridButton;
        public UISprite mShowGridOn;
        
        public UILabel mCoordXLabel;
        public UIInput mCoordXInput;
        public UILabel mCoordYLabel;
        public UIInput mCoordYInput;

        public UISprite mThumbnailPanel;
        public UISprite mBaseSprite;
        public UISprite mLookAtAreaSprite;

        public UISprite      mBuffInfoSprite;
        public UILabel       mBuffTimeLabel;
        
        #endregion

        #region ShortcutIcon
        public UISprite mCreatePropSprite;
        public UILabel mCreatePropLabel;

        public UISprite mResearchScienceSprite;
        public UILabel mResearchScienceLabel;

        public UISprite mUpBuildingSprite;      // 兵工厂建造
        public UILabel mUpBuildingLabel;

        public UISprite mProductionTankSprite;
        public UILabel mProductionTankLabel;

        public UISprite mBuyBuildSprite;

        public UISprite mTaskSprite;
        public UILabel mTaskLabel;
        public UILabel mSummitTaskCountLabel;

        public UIGrid mShortcutGrid;
        public UIButton mShortcutButton;
        public GameObject ShortcutExpandGO;
        #endregion

        #region Animation
        public UILabel mVipLvlLabel;

        public UISprite mLeftAniSprite;
        public UISprite mRightAniSprite;

        public UISprite mLeftBottomAniSprite;
        public UISprite mRightBottomAniSprite;
        #endregion

        #region 引导主界面中间部分

        public MainFuncIconScript FuncIconScript = null;

        public UISprite mRoleTaskSprite;
        #endregion

        #region 任务指引
        public UISprite mMainLineTaskSprite;
        public UILabel mMainLineTaskNameLabel;
        public UISprite mMainLineTaskStateSprite;
        public UILabel mTaskTypeLabel;

        /// <summary>
        /// Panel-level switch for the task guide; the guide label shows only when this and
        /// mIsTaskGuideShouldVisible are both true.
        /// </summary>
        private bool mIsShowTaskGuide = true;
        /// <summary>
        /// The setter also passes the value to ShowTaskGuid, so assigning it overwrites
        /// mIsTaskGuideShouldVisible with the same value as well as updating this flag.
        /// </summary>
        public bool IsShowTaskGuide
        {
            get { return mIsShowTaskGuide; }
            set 
            {
                mIsShowTaskGuide = value;
                ShowTaskGuid(mIsShowTaskGuide);
            }
        }
        /// <summary>
        /// Set by ShowTaskGuid from task data: false when there is no guide task.
        /// </summary>
        private bool mIsTaskGuideShouldVisible = true;
        #endregion

        #region Hint
        public HelpTipsGO mHelpTipsGO;
        #endregion
        
        public UITroopProgressList TroopProgressUI;

        public BuildSeatTipsScript mBuildSeatTipsScript;

        // 界面数据
        private bool       mThumbnailIsActive = false;
        /// <summary>
        /// Set by OwnResChanged when resources change while the main UI is hidden; Show consumes it
        /// by refreshing once and clearing it.
        /// </summary>
        private bool       mDataChanged = false;
        /// <summary>
        /// Main-line task currently guided; 0 means no guide task, and OnClickMainLineTaskGuide
        /// ignores clicks in that case.
        /// </summary>
        private uint       mGuideMainLineTaskID = 0;
        /// <summary>
        /// State last shown for the guided task, so SetGuideMainLineTaskInfo can tell when the same
        /// task changes state.
        /// </summary>
        Data.TaskState     mGuideMainLineTaskState;
        /// <summary>
        /// Maps each shortcut sprite's GameObject name to its default sprite name as configured at
        /// load, so shortcuts can return to their default art after showing an in-progress icon.
        /// </summary>
        private Dictionary<string, string> mShortcutIconDic = new Dictionary<string, string>();

        /// <summary>
        /// Toggled by OnClickShowGrid and sent to the map area manager; it also selects the colour
        /// or grey atlas of the grid button.
        /// </summary>
        private bool       mShowWorldMapGrid = false;

        /// <summary>
        /// Caches the world UI component; this runs before Show, which relies on it.
        /// </summary>
        public override void CheckWidgets()
        {
            mWorldUI = gameObject.GetComponent<Logic.UIMainWorld>();
        }

        /// <summary>
        /// InitShortcutIconDic must run before any Set*Info method reads the dictionary, and it
        /// uses Dictionary.Add, so it can run only once per instance without throwing on a
        /// duplicate key.
        /// </summary>
        public override void Init()
        {
            InitShortcutIconDic();
            InitWidgetsVisible();
            FuncIconScript.Init();
        }

        /// <summary>
        /// Wires every click target. Several targets share one handler: both mail buttons open
        /// OnClickMail, the buff button and buff sprite both open buff info, and the chat button
        /// and chat area both open chat. The coordinate inputs react on every change, not only on
        /// submit.
        /// </summary>
        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mRoleInfoGO).onClick = OnClickRoleInfo;
            UIEventListenerEx.Get(mDepotStorageGO).onClick = OnClickDepotStorage;
            UIEventListenerEx.Get(mSetButton.gameObject).onClick = OnClickSet;
            UIEventListenerEx.Get(mPointsButton.gameObject).onClick = OnClickPoints;
            UIEventListenerEx.Get(mBagButton.gameObject).onClick = OnClickBag;
            UIEventListenerEx.Get(mMallButton.gameObject).onClick = OnClickMall;
            UIEventListenerEx.Get(mRankingListButton.gameObject).onClick = OnClickRankingList;
            UIEventListenerEx.Get(mMailButton.gameObject).onClick = OnClickMail;
            UIEventListenerEx.Get(mChangeSceneButton.gameObject).onClick = OnClickChangeScene;

            UIEventListenerEx.Get(mRadarGO).onClick = OnClickRadar;
            UIEventListenerEx.Get(mWorldMailButton.gameObject).onClick = OnClickMail;
            UIEventListenerEx.Get(mWorldBuffButton.gameObject).onClick = OnClickBuffInfo;
            UIEventListenerEx.Get(mShowGridButton.gameObject).onClick = OnClickShowGrid;
            UIEventListenerEx.Get(mSearchButton.gameObject).onClick = OnClickSearch;
            UIEventListenerEx.Get(mCollectButton.gameObject).onClick = OnClickCollect;
            UIEventListenerEx.Get(mPositioningButton.gameObject).onClick = OnClickPositioning;
            EventDelegate.Add(mCoordXInput.onChange, OnSubmitCoordX);
            EventDelegate.Add(mCoordYInput.onChange, OnSubmitCoordY);

            UIEventListenerEx.Get(mCreatePropSprite.gameObject).onClick = OnClickMakeItems;
            UIEventListenerEx.Get(mResearchScienceSprite.gameObject).onClick = OnClickResearchSciecnce;
            UIEventListenerEx.Get(mUpBuildingSprite.gameObject).onClick = OnClickUpBuilding;
            UIEventListenerEx.Get(mProductionTankSprite.gameObject).onClick = OnClickProduceTank;
            UIEventListenerEx.Get(mBuyBuildSprite.gameObject).onClick = OnClickBuyBuild;
            UIEventListenerEx.Get(mTaskSprite.gameObject).onClick = OnClickTask;
            UIEventListenerEx.Get(mShortcutButton.gameObject).onClick = OnClickShortcut;
            UIEventListenerEx.Get(mRoleTaskSprite.gameObject).onClick = OnClickRoleTask;
            UIEventListenerEx.Get(mBuffInfoSprite.gameObject).onClick = OnClickBuffInfo;

            UIEventListenerEx.Get(mChatButton.gameObject).onClick = OnClickChat;
            UIEventListenerEx.Get(mChatAreaSprite.gameObject).onClick = OnClickChat;
            UIEventListenerEx.Get(mPowerGO).onClick = OnClickPower;
            UIEventListenerEx.Get(mHelpButton.gameObject).onClick = OnClickHelp;
            UIEventListenerEx.Get(mArmyButton.gameObject).onClick = OnClickArmy;

            UIEventListenerEx.Get(mVIPGO).onClick = OnClickVIP;
            UIEventListenerEx.Get(mRechargeGO).onClick = OnClickRecharge;

            UIEventListenerEx.Get(mMainLineTaskSprite.gameObject).onClick = OnClickMainLineTaskGuide;
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Global events keep the VIP label, resource bars and level label current even between
        /// Show calls.
        /// </summary>
        public override void RegisterEvent()
        {
            EventManager.Instance.AddVIPLvlChanged(VIPLvlChanged);
            EventManager.Instance.AddOwnResChanged(OwnResChanged);
            EventManager.Instance.AddRoleLvlChanged(SetRoleLvl);
        }

        /// <summary>
        /// Show ordering: widget groups are set for the non-world layout first and then corrected
        /// by SwitchRadarOrRolePanel for the actual scene. A deferred resource refresh is applied,
        /// the shortcut states are recomputed, and the periodic UpdateShow timer is started.
        /// </summary>
        public override void Show()
        {
            SetPanelActive(true);

            mWorldUI.SetWorldUIVisible(false);
            mWorldUI.SetNotworldUIVisible(true);

            UIManager.Instance.RechargeUI.ResetCardData();
            // Resource changes received while hidden were only flagged by OwnResChanged; apply
            // them now and clear the flag so they are not applied twice.
            if (mDataChanged)
            {
                OwnResChanged();
                mDataChanged = false;
            }

            SwitchRadarOrRolePanel();

            SetCreatePropInfo();
            SetResearchScienceInfo();
            SetProductionTankInfo();

            StartHelpTipsClock();

            // Periodic refresh of badges, task shortcut and troop progress; Hide kills this same
            // callback, so the two calls must stay paired.
            TimerManager.Instance.CreateTimer(UpdateShow, 0, 1);

            PlayAnimation(mLeftAniSprite.gameObject,"animations/LeftAniSprite_in");
            PlayAnimation(mRightAniSprite.gameObject, "animations/RightAniSprite_in");
            PlayAnimation(mLeftBottomAniSprite.gameObject, "animations/LeftBottomAniSprite_in");
            // Only the right-bottom clip's length is kept; it times the redraw below.
            AnimationClip clip = PlayAnimation(mRightBottomAniSprite.gameObject, "animations/RightBottomAniSprite_in");

            // 刷新一次UI界面，解决动画播放以后立绘可能会出现的问题
            TimerManager.Instance.CreateTimer( RefreshUI, clip.length + 0.1f, 0 );

            // Reapplies the guide visibility after the panel comes back. The stored should-visible
            // flag becomes the combined value.
            ShowTaskGuid(mIsShowTaskGuide && mIsTaskGuideShouldVisible);
        }

        /// <summary>
        /// Plays the four slide-out animations and defers the real hide until the right-bottom clip
        /// has finished, so the panel stays active while it animates out.
        /// </summary>
        public override void Hide()
        {
            SetPanelActive(false);

            StopHelpTipsClock();

            TimerManager.Instance.KillTimer(UpdateShow);

            PlayAnimation(mLeftAniSprite.gameObject, "animations/LeftAniSprite_out");
            PlayAnimation(mRightAniSprite.gameObject, "animations/RightAniSprite_out");
            PlayAnimation(mLeftBottomAniSprite.gameObject, "animations/LeftBottomAniSprite_out");
            AnimationClip clip = PlayAnimation(mRightBottomAniSprite.gameObject, "animations/RightBottomAniSprite_out");
            TimerManager.Instance.CreateTimer(DelayHide, clip.length, 0);
        }

        /// <summary>
        /// Called once by a timer slightly after the show animation ends.
        /// </summary>
        protected void RefreshUI( int deltaSeconds )
        {
            // 刷新一次UI界面，解决动画播放以后立绘可能会出现的问题
            mPanel.alpha = 0.0f;
            // Setting alpha to 0 then 1 forces the panel to rebuild its widgets.
            mPanel.alpha = 1.0f;

            // 解决进入游戏后快捷键按钮(角色详细信息按钮)重新定位不准的问题
            mShortcutGrid.repositionNow = true;
        }

        /// <summary>
        /// Opens the role info UI on its details tab.
        /// </summary>
        private void OnClickRoleInfo(GameObject go)
        {
            UIManager.Instance.RoleInfoUI.ShowTab(ERoleInfoTab.Details);
        }

        /// <summary>
        /// The depot store opens only after the newbie guide is finished; before that, the click is
        /// passed to the newbie guide popup.
        /// </summary>
        private void OnClickDepotStorage(GameObject go)
        {
            if (Data.RoleBaseData.Instance.NewbieGuideFinish())
            {
                UIManager.Instance.ShowUI(UIType.DepotStore);
            }
            else
            {
                PopupManager.Instance.NewbieGuidePopup.ClickDlg();
            }
        }

        private void OnClickSet(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.Set);
        }

        private void OnClickPoints(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.Points);
        }

        private void OnClickBag(GameObject go)
        {
            // The bag and the mall use the same goods UI, opened on different tabs, both on the
            // resource sub-tab.
            UIManager.Instance.GoodsUI.ShowTab(EGoodsTab.Bag, EGoodsSubTab.Res);
        }

        private void OnClickMall(GameObject go)
        {
            UIManager.Instance.GoodsUI.ShowTab(EGoodsTab.Mall, EGoodsSubTab.Res);
        }

        private void OnClickRankingList(GameObject go)
        {
            UIManager.Instance.RankingListUI.ShowRanking(); 
        }

        private void OnClickMail(GameObject go)
        {
            UIManager.Instance.MailUI.ShowTab(EMailType.Accept);
        }

        /// <summary>
        /// Toggles between the base and world scenes. Entering the world also requires
        /// Global.CanGotoWorld and sends an analytics event. Any other scene type makes the click
        /// do nothing.
        /// </summary>
        private void OnClickChangeScene(GameObject go)
        {
            Scene.SceneType sceneType = Scene.SceneManager.Instance.CurrSceneType;
            if (sceneType == Scene.SceneType.Base)
            {
                if (Global.CanGotoWorld())
                {
                    EnterWorldShowMain();
                    Upload.Instance.EventAnalytics( Common.EventType.ENTER_WORLD, string.Empty );
                }
            }
            else if (sceneType == Scene.SceneType.World)
            {
                EnterBaseShowMain();
            }
        }

        /// <summary>
        /// Toggles the world thumbnail; the pop-out and pop-in radar sprites are always set
        /// opposite to each other, so exactly one shows.
        /// </summary>
        private void OnClickRadar(GameObject go)
        {
            mThumbnailIsActive = !mThumbnailIsActive;

            if (mThumbnailIsActive)
            {
                mPopoutRadar.gameObject.SetActive(false);
                mPopinRadar.gameObject.SetActive(true);
            }
            else
            {
                mPopoutRadar.gameObject.SetActive(true);
                mPopinRadar.gameObject.SetActive(false);
            }

            mThumbnailPanel.gameObject.SetActiveSelf( mThumbnailIsActive );
        }

        /// <summary>
        /// The grid flag, the map's grid visibility and the button art are all driven from the one
        /// toggled value, so they stay in step.
        /// </summary>
        private void OnClickShowGrid(GameObject go)
        {
            mShowWorldMapGrid = !mShowWorldMapGrid;
            Common.Singleton<MapAreaManager>.Instance.SetGridVisible(mShowWorldMapGrid);
            SetShowGridButtonState(mShowWorldMapGrid);
        }

        /// <summary>
        /// The sprite name stays the same; only the atlas is swapped between its normal and grey
        /// versions, so on/off is shown by colour alone.
        /// </summary>
        private void SetShowGridButtonState(bool isShowGrid)
        {
            if (isShowGrid)
            {
                mShowGridOn.atlas = AllAtlas.Instance.GetAtlas(mShowGridOn.spriteName);
            }
            else
            {
                mShowGridOn.atlas = AllAtlas.Instance.GetGrayAtlas(mShowGridOn.spriteName);
            }
        }

        /// <summary>
        /// The coordinate labels hold 1-based values, so 1 is subtracted to reach map indices. Each
        /// axis is then clamped to the last cell, e.g. SizeX 600 and a label of 700 gives 699.
        /// </summary>
        private void OnClickSearch(GameObject go)
        {
            uint coordX = Convert.ToUInt32(mCoordXLabel.text) - 1;

            uint coordY = Convert.ToUInt32(mCoordYLabel.text) - 1;

            uint sizeX = Config.ConfigManager.Instance.MapConfig.SizeX;

            if (coordX >= sizeX)
            {
                coordX = sizeX - 1;
            }

            uint sizeY = Config.ConfigManager.Instance.MapConfig.SizeY;

            if (coordY >= sizeY)
            {
                coordY = sizeY - 1;
            }

            // Both the area manager and the world map are told the same 0-based cell: the first
            // moves the view and the second runs the positioning.
            Common.Singleton<MapAreaManager>.Instance.ViewCoord((int)coordX, (int)coordY);

            // 定位
            Common.Singleton<Logic.WorldMap>.Instance.Positioning( coordX, coordY );
        }

        private void OnClickCollect(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.CollectList);
        }

        /// <summary>
        /// Centres the view on the player's base, using the base coordinates from role data
        /// directly, which are already 0-based.
        /// </summary>
        private void OnClickPositioning(GameObject go)
        {
            uint coordX = Data.RoleBaseData.Instance.BaseCoordX;
            uint coordY = Data.RoleBaseData.Instance.BaseCoordY;

            Common.Singleton<MapAreaManager>.Instance.ViewCoord((int)coordX, (int)coordY);

            // 定位
            Common.Singleton<Logic.WorldMap>.Instance.Positioning( coordX, coordY );
        }

        /// <summary>
        /// Runs on every change of the X input. A lone minus sign is cleared, and any other
        /// non-empty text is parsed and clamped into 1..SizeX and written back. Example with SizeX
        /// 600: "0" becomes "1" and "750" becomes "600".
        /// </summary>
        private void OnSubmitCoordX()
        {
            string strCoordX = mCoordXInput.value;

            if (strCoordX == "-")
            {
                mCoordXInput.value = string.Empty;
                return;
            }

            // An empty field is left empty so the user can clear it while typing.
            if (!strCoordX.Equals(string.Empty))
            {
                int coord = Convert.ToInt32(strCoordX);
                if (coord < 1)
                {
                    coord = 1;
                }

                uint size = Config.ConfigManager.Instance.MapConfig.SizeX;
                if (coord > size)
                {
                    coord = (int)size;
                }

                mCoordXInput.value = string.Empty + coord;
            }
        }

        /// <summary>
        /// Same rules as OnSubmitCoordX, applied to the Y input and clamped into 1..SizeY.
        /// </summary>
        private void OnSubmitCoordY()
        {
            string strCoordY = mCoordYInput.value;

            if (strCoordY == "-")
            {
                mCoordYInput.value = string.Empty;
                return;
            }

            if (!strCoordY.Equals(string.Empty))
            {
                int coord = Convert.ToInt32(strCoordY);
                if (coord < 1)
                {
                    coord = 1;
                }

                uint size = Config.ConfigManager.Instance.MapConfig.SizeY;
                if (coord > size)
                {
                    coord = (int)size;
                }

                mCoordYInput.value = string.Empty + coord;
            }
        }
        
        private void OnClickMakeItems(GameObject go)
        {
            UIManager.Instance.DeviceWorkshopUI.ShowTab(EDeviceWorkshopTab.Create);
        }

        private void OnClickResearchSciecnce(GameObject go)
        {
            UIManager.Instance.ScienceCenterUI.ShowTab(EScienceCenterTab.Research);
        }

        /// <summary>
        /// Opens the role info UI on its build tab.
        /// </summary>
        private void OnClickUpBuilding(GameObject go)
        {
            // 当前建造界面比较特殊 需要显式调用
            UIManager.Instance.RoleInfoUI.ShowTab(ERoleInfoTab.Build);
        }

        private void OnClickProduceTank(GameObject go)
        {
            UIManager.Instance.ProduceTanksUI.ShowIdleTankFact();
        }

        private void OnClickBuyBuild(GameObject go)
        {
            BuyBuildingPos();
        }

        private void OnClickTask(GameObject go)
        {
            UIManager.Instance.EmbattleUI.ShowTab(EEmbattleTab.PerformTask);
        }

        /// <summary>
        /// Sets the build-seat tips to the opposite of the expand panel's current active state; it
        /// does not toggle the expand panel itself.
        /// </summary>
        private void OnClickShortcut(GameObject go)
        {
            bool isExpand = ShortcutExpandGO.GetActiveSelf();

            // 隐藏显示
            mBuildSeatTipsScript.SetTipsVisible(!isExpand);
        }

        private void OnClickRecharge(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.Recharge);
        }

        private void OnClickRoleTask(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.Task);
        }

        /// <summary>
        /// Clears the unread counter before opening chat, so the next UpdateShow hides the chat
        /// badge.
        /// </summary>
        private void OnClickChat(GameObject go)
        {
            UIManager.Instance.ChatUI.UnReadMsgCount = 0;
            UIManager.Instance.ChatUI.ShowTab(EChatTab.World);
        }

        private void OnClickPower(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.PowerLead);
        }

        /// <summary>
        /// The help UI opens only after the newbie guide is finished; otherwise the click does
        /// nothing.
        /// </summary>
        private void OnClickHelp(GameObject go)
        {
            // 该页面 仅在新手引导完成后才可显示
            if (Data.RoleBaseData.Instance.NewbieGuideFinish())
            {
                UIManager.Instance.HelpUI.ShowTab(EHelpTab.Lead);
            }
        }

        private void OnClickArmy(GameObject go)
        {
            UIManager.Instance.EmbattleUI.ShowDefenseEmbattle();
        }

        private void OnClickVIP(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.VIP);
        }

        private void OnClickBuffInfo(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.BuffInfo);
        }

        /// <summary>
        /// The action depends on the guided task's state: NotAccept asks the Lua side to go to the
        /// task, Finish opens the task UI, and any other state does nothing.
        /// </summary>
        private void OnClickMainLineTaskGuide(GameObject go)
        {
            if (mGuideMainLineTaskID > 0)
            {
                Data.TaskData taskData = Data.RoleTaskData.Instance.GetTaskData(mGuideMainLineTaskID);

                if (taskData.State == Data.TaskState.NotAccept)
                {
                    LuaScript.CallLuaMethod.Instance.TaskGoTo(mGuideMainLineTaskID);
                }
                else if (taskData.State == Data.TaskState.Finish)
                {
                    UIManager.Instance.ShowUI(UIType.Task);
                }
            }
        }

        /// <summary>
        /// Sets the initial widget visibility: badges, base info panel, hidden guide label, and a
        /// bag badge count of 0, which hides it.
        /// </summary>
        private void InitWidgetsVisible()
        {
            SetTipsCountUnShow();

            SetInfoPanelVisible(true);

            mMainLineTaskNameLabel.gameObject.SetActiveSelf( false );

            SetBagTipsCount(0);
        }

        /// <summary>
        /// Captures each shortcut sprite's starting sprite name before anything replaces it. The
        /// sprite GameObject names must be distinct, because Add throws on a duplicate key.
        /// </summary>
        private void InitShortcutIconDic()
        {
            mShortcutIconDic.Add(mCreatePropSprite.name, mCreatePropSprite.spriteName);
            mShortcutIconDic.Add(mResearchScienceSprite.name, mResearchScienceSprite.spriteName);
            mShortcutIconDic.Add(mUpBuildingSprite.name, mUpBuildingSprite.spriteName);
            mShortcutIconDic.Add(mProductionTankSprite.name, mProductionTankSprite.spriteName);
            mShortcutIconDic.Add(mBuyBuildSprite.name, mBuyBuildSprite.spriteName);
            mShortcutIconDic.Add(mTaskSprite.name, mTaskSprite.spriteName);
        }

        /// <summary>
        /// VIP is unsigned, so the test only matches VIP 0. It then shows the "VIP not enough" tip
        /// formatted with level 1 and returns true so the caller stops.
        /// </summary>
        private bool IsVIP0()
        {
            uint vip = Data.RoleBaseData.Instance.VIP;
            if (vip <= 0)
            {
                var info = Config.ConfigManager.Instance.SingleConfig.GetInfo();
                string tips = info.buySeatVIPNotEnough;
                string curVIPTips = string.Format(tips, vip + 1);

                PopupManager.Instance.ComfirmPopup.ShowTips(curVIPTips);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Decides what buying one more build seat would do, by comparing the seats owned with the
        /// seats the current VIP level allows. If they are equal, it reports the VIP needed next,
        /// or that seats are full. If fewer are owned, it prices the next seat against gold. Owning
        /// more seats than allowed is only logged.
        /// </summary>
        private void JudgeCanBuySeat()
        {
            uint ownSeat = Data.RoleBaseData.Instance.BuildSeatCount;
            var info = Config.ConfigManager.Instance.VIPConfig.GetInfo(Data.RoleBaseData.Instance.VIP);
            uint curVIPOwnSeat = info.BuildingSeatCount;
            var singleInfo = Config.ConfigManager.Instance.SingleConfig.GetInfo();

            // 弹出窗口
            if (ownSeat == curVIPOwnSeat)
            {
                // Example: 3 seats owned and VIP allowing 3 looks for the VIP level that grants
                // exactly 4. If no level matches, -1 selects the "seats full" message.
                int nextReqVIP = GetNextSeatReqVIP(ownSeat);
                string nextVIPTips = string.Empty;
                if (nextReqVIP == -1)
                {
                    nextVIPTips = singleInfo.seatAlreadyFull;
                }
                else
                {
                    nextVIPTips = string.Format(singleInfo.buySeatVIPNotEnough, nextReqVIP);
                }

                PopupManager.Instance.ComfirmPopup.ShowTips(nextVIPTips);

                return;
            }

            if (ownSeat < curVIPOwnSeat)
            {
                // The price is that of the next seat: with 2 owned, the config entry for seat 3 is
                // used.
                ulong cost = Config.ConfigManager.Instance.BuildPosConfig.GetInfo(ownSeat + 1).Cost;
                ulong ownGold = Data.RoleBaseData.Instance.Gold;

                if (ownGold < cost)
                {
                    string goldNotEnoughTips = string.Format(singleInfo.BuySeatGoldNotEnoughTips, cost, ownGold);

                    // Not enough gold: the confirm button leads to buying gold, and the message
                    // shows both the cost and the gold owned.
                    PopupManager.Instance.TwoButtonPopup.BindingComfirm(Global.PopupComfirmBuyGold);
                    PopupManager.Instance.TwoButtonPopup.ShowTips(goldNotEnoughTips, string.Empty);
                }
                else
                {
                    string costTips = string.Format(singleInfo.buySeatCostTips, cost);

                    // Enough gold: confirming sends the purchase through PopupComfirmBuySeat.
                    PopupManager.Instance.TwoButtonPopup.BindingComfirm(PopupComfirmBuySeat);
                    PopupManager.Instance.TwoButtonPopup.ShowTips(costTips, string.Empty);
                }
            }
            else
            {
                Output.Error( string.Format( "UIMain.PopupCanBuyBuildSeat(), ownBuildSeat={0} > curVIPOwnSeat={1} is error", ownSeat, curVIPOwnSeat ));
            }
        }

        /// <summary>
        /// Replaces the confirm dialog with a wait popup before sending the request;
        /// BuyBuildPosSuccess hides that wait popup when the purchase completes.
        /// </summary>
        private void PopupComfirmBuySeat(GameObject go)
        {
            PopupManager.Instance.HidePopup( PopupType.TwoButton );
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            Network.NetworkClient.Instance.SendMsgBuyBuildingPos();
        }

        /// <summary>
        /// Returns the level of the first VIP entry, in dictionary enumeration order, whose seat
        /// allowance is exactly one more than the seats owned, or -1 when none matches. Only an
        /// exact match counts, so a level that skips that count is not found.
        /// </summary>
        private int GetNextSeatReqVIP(uint ownBuildSeat)
        {
            uint reqSeat = ownBuildSeat + 1;

            Dictionary<uint, Config.VIPInfo> vipInfoDict = Config.ConfigManager.Instance.VIPConfig.GetInfoDict();
            foreach (Config.VIPInfo vipInfo in vipInfoDict.Values)
            {
                if (reqSeat == vipInfo.BuildingSeatCount)
                {
                    return (int)vipInfo.Lvl;
                }
            }

            return -1;
        }

        /// <summary>
        /// Fills the whole header from role data in one pass. Each call below is also used alone
        /// when its own value changes.
        /// </summary>
        public void FillData()
        {
            // The head sprite name is "Head" followed by the head id, e.g. id 3 gives "Head3".
            mHeadSprite.spriteName = "Head" + Data.RoleBaseData.Instance.Head;
            mNameLabel.text = Data.RoleBaseData.Instance.RoleName;

            SetRoleLvl();
            RankChange();
            VIPLvlChanged();
            OwnGoldChange();
            ExpChange();
            EnergyChange();
            PowerChange();

            //主城坐标
            RefurbishThumbnailBasePos();
        }

        /// <summary>
        /// The VIP-0 check comes first and returns early, so JudgeCanBuySeat never runs for VIP 0.
        /// </summary>
        public void BuyBuildingPos()
        {
            if (IsVIP0()) return;   // VIP为 0 时 不能购买造兵基地

            JudgeCanBuySeat();
        }

        /// <summary>
        /// Build-seat visibility depends on the VIP config, so it is recomputed whenever the VIP
        /// level changes.
        /// </summary>
        private void VIPLvlChanged()
        {
            mVipLvlLabel.text = Data.RoleBaseData.Instance.VIP.ToString();
            SetBuildSeatVisible();
        }

        public void OwnGoldChange()
        {
            mGoldCountLabel.text = Data.RoleBaseData.Instance.Gold.ToString();
        }

        private void SetRoleLvl()
        {
            mLevelLabel.text = Data.RoleBaseData.Instance.Level.ToString();
        }

        /// <summary>
        /// Experience bar. When the current level's required experience equals the configured
        /// max-level requirement, the bar is forced full. Otherwise exp divided by required exp is
        /// clamped to 1 and shown with one decimal, e.g. 450 of 1000 is shown as roughly
        /// "EXP:45.0%".
        /// </summary>
        public void ExpChange()
        {
            Dictionary<int,Config.RoleLevelInfo> roleLvlDict = Config.ConfigManager.Instance.RoleLevelConfig.GetInfoDict();
            // The level config is indexed by the role's current level; that level must have an
            // entry.
            int reqExp = roleLvlDict[(int)Data.RoleBaseData.Instance.Level].ReqExp;

            if (reqExp == Config.ConfigManager.Instance.BaseFormulaConfig.GetInfo().MaxLvlReqExp)
            {
                mExpSlider.value = 1.0f;
                mExpLabel.text = "EXP:100%";
            }
            else
            {
                float percent = Global.ValueToPercent<uint>(Data.RoleBaseData.Instance.Exp, (uint)reqExp);

                if (percent > 1.0f) percent = 1.0f;

                mExpSlider.value = percent;
                mExpLabel.text = "EXP:" + Global.SaveNBitDecimal(percent * 100, 1) + "%";
            }
        }

        /// <summary>
        /// Energy bar: current energy over its limit, clamped into 0..1, so energy above the limit
        /// still shows a full bar while the label shows the raw "energy/limit" numbers.
        /// </summary>
        public void EnergyChange()
        {
            float percent = Global.ValueToPercent<uint>(Data.RoleBaseData.Instance.Energy, Data.RoleBaseData.Instance.EnergyTopLimit);

            if (percent > 1.0f) percent = 1.0f;
            else if (percent < 0) percent = 0;

            mEnergySlider.value = percent;

            SetEnegy();
        }

        public void PowerChange()
        {
            mPowerLabel.text = Global.PowerToFormatString<ulong>(Data.RoleBaseData.Instance.FightingCapacity);
        }

        public void RankChange()
        {

        }

        public void FillResInfo()
        {
            mResProgressScript.RefreshResCount();
        }

        /// <summary>
        /// Refreshes the resource bars at once if the main UI is showing; otherwise it only sets
        /// mDataChanged, and Show applies the refresh later.
        /// </summary>
        public void OwnResChanged()
        {
            if (UIManager.Instance.IsShow(UIType.Main))
            {
                mResProgressScript.RefreshResCount();
            }
            else
            {
                mDataChanged = true;
            }
        }

        /// <summary>
        /// Lays the HUD out for the current scene. Base shows the role info ground, the non-world
        /// widgets and a greyed grid button. World shows the map info ground and the world widgets.
        /// The scene button sprite comes from the icon config for either case.
        /// </summary>
        public void SwitchRadarOrRolePanel()
        {
            Scene.SceneType curScene = Scene.SceneManager.Instance.CurrSceneType;
            Config.IconInfo curSceneInfo = Config.ConfigManager.Instance.IconConfig.GetInfo();

            if (curScene == Scene.SceneType.Base)
            {
                // The grid button is greyed when entering the base, but mShowWorldMapGrid itself
                // is left unchanged here.
                SetShowGridButtonState(false);
                
                mWorldUI.SetNotworldUIVisible(true);
                mWorldUI.SetWorldUIVisible(false);

                SetInfoPanelVisible(true);

                mChangeSceneButton.normalSprite = curSceneInfo.InBase;
            }
            else if (curScene == Scene.SceneType.World)
            {
                SetInfoPanelVisible(false);

                mWorldUI.SetWorldUIVisible(true);
                mWorldUI.SetNotworldUIVisible(false);
                
                mChangeSceneButton.normalSprite = curSceneInfo.InWorld;
            }

            //角色信息动画版本不同，可能已经关闭，这里做激活处理
            mRightBottomAniSprite.gameObject.SetActive(true);
        }

        // 显示 Base or World InfoPanel
        private void SetInfoPanelVisible(bool isBaseScene)
        {
            // Exactly one of the two grounds is active at any time: role info in the base, map
            // info in the world.
            mRoleInfoGround.gameObject.SetActiveSelf(isBaseScene);
            mMapInfoGround.gameObject.SetActiveSelf(!isBaseScene);
        }

        /// <summary>
        /// Converts 0-based map coordinates into the 1-based values shown in the inputs, e.g. (0,
        /// 9) shows "1" and "10".
        /// </summary>
        public void SetCoord(uint coordX, uint coordY)
        {
            mCoordXInput.value = string.Empty + (coordX + 1);
            mCoordYInput.value = string.Empty + (coordY + 1);
        }

        // 设置缩略图高亮定位区域坐标
        public void SetLookAtAreaCoord(uint coordX, uint coordY)
        {
            SetCoord(coordX, coordY);

            // Writes the inputs first, then moves the highlight box on the thumbnail to the same
            // cell.
            Vector2 curUICoord = CoordToUICoord(coordX, coordY);
            // 设置缩略图制定坐标
            mLookAtAreaSprite.transform.localPosition = new Vector3(curUICoord.x, curUICoord.y, 0);
        }

        // 设置缩略图上 主城位置信息
        public void RefurbishThumbnailBasePos()
        {
            // Places the base marker on the thumbnail; FillData calls this, so the marker follows
            // the base coordinates in role data.
            uint baseCoordX = Data.RoleBaseData.Instance.BaseCoordX;
            uint baseCoordY = Data.RoleBaseData.Instance.BaseCoordY;
            Vector2 uiBasePos = CoordToUICoord(baseCoordX, baseCoordY);
            mBaseSprite.transform.localPosition = new Vector3(uiBasePos.x, uiBasePos.y, 0);
        }

        // 将地图坐标 转为 UI 坐标 以便在缩略图上显示
        private Vector2 CoordToUICoord(uint coordX, uint coordY)
        {
            // Maps a cell linearly onto the thumbnail with the origin at its centre and Y pointing
            // up. Example: thumbnail 200 wide and map 500 cells wide, x 250 gives 0.4 * 250 - 100
            // = 0 (centre). y 0 gives +100 (top edge).
            Config.WorldMapInfo worldMapInfo = Config.ConfigManager.Instance.WorldMapConfig.GetInfo();
            float uiTotalX = (float)worldMapInfo.thumbnailSizeX;
            float uiTotalY = (float)worldMapInfo.thumbnailSizeY;

            float coordTotalX = Config.ConfigManager.Instance.MapConfig.SizeX;
            float coordTotalY = Config.ConfigManager.Instance.MapConfig.SizeY;

            float curUIPosX = (uiTotalX / coordTotalX) * coordX - uiTotalX / 2;
            float curUIPosY = (uiTotalY / coordTotalY) * coordY * (-1) + uiTotalY / 2;

            return new Vector2(curUIPosX, curUIPosY);
        }

        // 初始化建造快捷状态
        public void InitShortcutState()
        {
            // Each shortcut is hidden through its parent object, so the whole slot and its label
            // leave the grid together.
            mCreatePropSprite.transform.parent.gameObject.SetActive(false);
            mCreatePropLabel.text = "0/1";
            
            mResearchScienceSprite.transform.parent.gameObject.SetActive(false);
            mResearchScienceLabel.text = "0/1";

            // Assumes no building is busy; SetUpBuildingInfo later supplies the real count.
            SetUpBuildingCount( 0, Data.RoleBaseData.Instance.BuildSeatCount);

            SetTankFactState();
            
            mTaskSprite.transform.parent.gameObject.SetActive(false);
            mTaskLabel.gameObject.SetActive(false);
        }
        #region 造物有关
        // 打开造物快捷（有建造时间）
        public void OpenDeviceWorkshopShortcut()
        {
            // The workshop shortcut shows only once the workshop building exists (level not 0).
            bool isOpen = (Data.RoleBuildsData.Instance.GetBuildLvl(Data.EBuildingIndex.DeviceWorkshop) != 0);

            mCreatePropSprite.transform.parent.gameObject.SetActive(isOpen);

            // Changing which slots are active leaves gaps until the grid is repositioned.
            mShortcutGrid.repositionNow = true;
        }

        // 设置造物快捷状态
        public void SetCreatePropInfo()
        {
            // Chooses the shortcut icon. The first queue entry in the Doing state supplies its
            // product's item icon; with no such entry the default art from mShortcutIconDic is
            // restored.
            string icon = string.Empty;

            Data.ProduceState state = Data.ProduceState.Wait;

            List<Data.QueueData> producePropList = Data.RoleQueuesData.Instance.GetCreatePropList();

            foreach (Data.QueueData producePropData in producePropList)
            {
                if (producePropData.State == Data.ProduceState.Doing)
                {
                    // Looks up the icon in two steps: the produce-prop config maps the queue index
                    // to an item id, and the item config gives that item's icon.
                    uint itemId = Config.ConfigManager.Instance.ProducePropConfig.GetInfo(producePropData.Index).ItemID;
                    Config.ItemInfo itemInfo = Config.ConfigManager.Instance.ItemConfig.GetInfo(itemId);
                    icon = itemInfo.icon;

                    state = Data.ProduceState.Doing;

                    break;
                }
            }

            switch (state)
            {
                case Data.ProduceState.Doing:
                    {
                        mCreatePropSprite.atlas = AllAtlas.Instance.GetAtlas(icon);
                        mCreatePropSprite.spriteName = icon;
                    }
                    break;
                default:
                    {
                        string defaultSpriteName = mShortcutIconDic[mCreatePropSprite.name];
                        mCreatePropSprite.atlas = AllAtlas.Instance.GetAtlas(defaultSpriteName);
                        mCreatePropSprite.spriteName = defaultSpriteName;
                    }
                    break;
            }

            // Resets the label to "0/1"; SetCreateItemsState overwrites it with the remaining time
            // while production runs.
            mCreatePropLabel.text = "0/1";
        }

        /// <summary>
        /// Countdown updates are dropped while the main UI is not showing.
        /// </summary>
        public void SetCreateItemsState(long surplusTime)
        {
            if (UIManager.Instance.IsShow(UIType.Main))
            {
                mCreatePropLabel.text = Global.ToFormatTime(surplusTime);
            }
        }
        #endregion

        #region 科技有关
        // 打开科研快捷（有研究时间）
        public void OpenScienceShortcut()
        {
            // The research shortcut shows only once the science center exists (level not 0).
            bool isOpen = (Data.RoleBuildsData.Instance.GetBuildLvl(Data.EBuildingIndex.ScienceCenter) != 0);

            mResearchScienceSprite.transform.parent.gameObject.SetActive(isOpen);
            mShortcutGrid.repositionNow = true;
        }

        // 设置科研快捷状态
        public void SetResearchScienceInfo()
        {
            // Like SetCreatePropInfo, for the science queue. The in-progress icon is also shrunk
            // to cShortcutIconScale, and the default art gets scale one back.
            string icon = string.Empty;

            Data.ScienceState state = Data.ScienceState.Idle;

            List<Data.ScienceQueueData> scienceList = Data.RoleQueuesData.Instance.GetScienceList();

            foreach (Data.ScienceQueueData scienceData in scienceList)
            {
                if (scienceData.State == Data.ScienceState.Doing)
                {
                    // Looks up the icon in two steps: the queue entry's id gives a science type
                    // through the upgrade-requirement config, and that type gives the icon.
                    uint itemId = Config.ConfigManager.Instance.ScienceUpReqConfig.GetInfo(scienceData.Id).ScienceType;
                    Config.ScienceInfo itemInfo = Config.ConfigManager.Instance.ScienceConfig.GetInfo(itemId);

                    icon = itemInfo.icon;

                    state = Data.ScienceState.Doing;

                    break;
                }
            }

            switch (state)
            {
                case Data.ScienceState.Doing:
                    {
                        mResearchScienceSprite.atlas = AllAtlas.Instance.GetAtlas(icon);
                        mResearchScienceSprite.spriteName = icon;
                        mResearchScienceSprite.transform.localScale = new Vector3(cShortcutIconScale, cShortcutIconScale, 1f);
                    }
                    break;
                default:
                    {
                        string defaultSpriteName = mShortcutIconDic[mResearchScienceSprite.name];
                        mResearchScienceSprite.atlas = AllAtlas.Instance.GetAtlas(defaultSpriteName);
                        mResearchScienceSprite.spriteName = defaultSpriteName;
                        mResearchScienceSprite.transform.localScale = Vector3.one;
                    }
                    break;
            }

            mResearchScienceLabel.text = "0/1";
        }

        public void SetResearchScienceState(long surplusTime)
        {
            if (UIManager.Instance.IsShow(UIType.Main))
            {
                mResearchScienceLabel.text = Global.ToFormatTime(surplusTime);
            }
        }
        #endregion

        #region 建筑有关
        /// <summary>
        /// Shows "busy/seats" and passes the free seat count to the tips script, e.g. 1 busy of 3
        /// seats shows "1/3" with 2 free.
        /// </summary>
        private void SetUpBuildingCount(uint busyCount, uint buildSeatCount)
        {
            mUpBuildingLabel.text = string.Format("{0}/{1}", busyCount, buildSeatCount);

            // 检测是否需要提示建造位置不足
            mBuildSeatTipsScript.SetTipsCount(buildSeatCount - busyCount);
        }
        // 设置建筑快捷状态
        public void SetUpBuildingInfo(uint busyCount)
        {
            SetUpBuildingCount(busyCount, Data.RoleBaseData.Instance.BuildSeatCount);
        }

        /// <summary>
        /// Unlike the create, science and tank countdowns, this writes the label even when the main
        /// UI is hidden.
        /// </summary>
        public void RefreshUpBuildingSurplusTime(long surplusTime)
        {
            mUpBuildingLabel.text = Global.ToFormatTime(surplusTime);
        }
        #endregion

        #region 坦克有关
        /// <summary>
        /// Shows the tank shortcut only when at least one tank factory is built, then repositions
        /// the grid and refreshes the "busy/built" label.
        /// </summary>
        public void OpenTankFactShortcut()
        {
            int tankFactCount = Data.RoleBuildsData.Instance.GetBuildTankFactCount();

            if (tankFactCount > 0)
            {
                mProductionTankSprite.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                mProductionTankSprite.transform.parent.gameObject.SetActive(false);
            }

            mShortcutGrid.repositionNow = true;

            SetTankFactState();
        }

        /// <summary>
        /// Label shows busy factories over built factories, e.g. "1/2".
        /// </summary>
        private void SetTankFactState()
        {
            int busyCount = Data.RoleQueuesData.Instance.GetBusyTankFactCount();
            int curFactCount = Data.RoleBuildsData.Instance.GetBuildTankFactCount();

            mProductionTankLabel.text = string.Format("{0}/{1}", busyCount, curFactCount);
        }

        private void SetProductionTankSprite(string icon)
        {
            mProductionTankSprite.atlas = AllAtlas.Instance.GetAtlas(icon);
            mProductionTankSprite.spriteName = icon;
        }

        // 设置造坦克快捷状态
        public void SetProductionTankInfo()
        {
            // Chooses the tank shortcut art. When every built factory is busy and a queue entry
            // with the minimum time exists, that entry is flagged for the main shortcut and its
            // tank icon is used.
            Data.ProductionTankData productionTankData = Data.RoleQueuesData.Instance.GetMinTimeTankData();
            string icon = string.Empty;

            int busyCount = Data.RoleQueuesData.Instance.GetBusyTankFactCount();
            if (busyCount > 0)
            {
                // 忙的个数与当前工厂个数相同
                if (busyCount == Data.RoleBuildsData.Instance.GetBuildTankFactCount() && productionTankData != null)
                {
                    productionTankData.ShowInMainShortcut = true;
                    icon = productionTankData.TankIcon;
                }
            }
            
            int curTankFactCount = Data.RoleBuildsData.Instance.GetBuildTankFactCount();

            // Default art when no factory is busy, or when only one of two factories is busy.
            if (busyCount == 0 || (busyCount == 1 && curTankFactCount == 2))
            {
                SetProductionTankSprite(mShortcutIconDic[mProductionTankSprite.name]);
            }

            // Tank art when the only factory is busy, or when two are busy. Other busy/built
            // combinations leave the sprite as it was.
            if ((busyCount == 1 && curTankFactCount == 1) || busyCount == 2)
            {
                SetProductionTankSprite(icon);
            }

            SetTankFactState();
        }

        // 造坦克进度更新
        public void SetProductionTankState(long surplusTime)
        {
            if (UIManager.Instance.IsShow(UIType.Main))
            {
                mProductionTankLabel.text = Global.ToFormatTime(surplusTime);
            }
        }
        #endregion

        #region 作战任务
        /// <summary>
        /// The count badge appears only for a positive count.
        /// </summary>
        public void SetCanSummitTaskCount( int count )
        {
            if (count > 0)
            {
                mSummitTaskCountLabel.gameObject.SetActiveSelf(true);
                mSummitTaskCountLabel.text = count.ToString();
            }
            else
            {
                mSummitTaskCountLabel.gameObject.SetActiveSelf(false);
            }

        }

        /// <summary>
        /// 分类任务数据
        /// </summary>
        private void AssignPerformTaskData(
            out Data.PerformTaskData go,
            out Data.PerformTaskData back,
            out Data.PerformTaskData gather,
            out Data.PerformTaskData standby,
            out Data.PerformTaskData defend
            )
        {
			// Sets all five outputs to null first, so any category with no matching troop stays
			// null for UpdateTaskShortcut.
			go		= null;
			back	= null;
			gather	= null;
			standby	= null;
			defend	= null;

            // Keeps one representative per category: the soonest-arriving outgoing and returning
            // troops, and the gatherer with the lowest fill ratio. For standby and defend it keeps
            // the first found in dictionary enumeration order. Comparisons are strict, so on a tie
            // the earlier entry stays.
            Dictionary<uint, Data.PerformTaskData> performTaskDataDict = Data.RolePerformTaskData.Instance.GetPerformTaskDataDict();

            foreach (Data.PerformTaskData data in performTaskDataDict.Values)
            {
                switch (data.State)
                {
                    case Data.TroopState.Go:
                        {
                            if (go == null)
                            {
                                go = data;
                            }
                            else
                            {
                                if (data.SurplusTime < go.SurplusTime)
                                {
                                    go = data;
                                }
                            }
                        }
                        break;
                    case Data.TroopState.Back:
                        {
                            if (back == null)
                            {
                                back = data;
                            }
                            else
                            {
                                if (data.SurplusTime < back.SurplusTime )
                                {
                                    back = data;
                                }
                            }
                        }
                        break;
                    case Data.TroopState.Gather:
                        {
                            if (gather == null)
                            {
                                gather = data;
                            }
                            else
                            {
                                // Gatherers are compared by resources carried over load, e.g. 300
                                // of 1000 (0.3) replaces 500 of 1000 (0.5).
                                float percent1 = Global.ValueToPercent(data.Res, data.Load);
                                float percent2 = Global.ValueToPercent(gather.Res, gather.Load);

                                if (percent1 < percent2)
                                {
                                    gather = data;
                                }
                            }
                        }
                        break;
                    case Data.TroopState.Standby:
                        {
                            if (standby == null)
                            {
                                standby = data;
                            }
                        }
                        break;
                    case Data.TroopState.Defend:
					// Defend and legion-fight defend share one slot, and only the first such troop
					// is kept.
					case Data.TroopState.LegionFightDefend:
						{
                            // we allow only one defend task troop
                            if( defend==null )
							    defend = data;
						}
						break;
                }
            }
        }

        /// <summary>
        /// Shows the single most pressing troop task, in this priority order: outgoing, returning,
        /// gathering, standby, defending. Outgoing and returning show a countdown, gathering shows
        /// its fill percent, and standby and defending show only the state sprite. An empty task
        /// dictionary hides the whole slot.
        /// </summary>
        private void UpdateTaskShortcut()
        {
            Dictionary<uint, Data.PerformTaskData> performTaskDataDict = Data.RolePerformTaskData.Instance.GetPerformTaskDataDict();

            if (performTaskDataDict.Count > 0)
            {
				Data.PerformTaskData go;
				Data.PerformTaskData back;
				Data.PerformTaskData gather;
				Data.PerformTaskData standby;
				Data.PerformTaskData defend;
                AssignPerformTaskData(out go, out back, out gather, out standby, out defend);

                // The slot is activated and its scale reset before choosing a case. If no task is
                // in one of the five handled states, the sprite and label keep their previous
                // contents.
                mTaskSprite.transform.parent.gameObject.SetActive(true);
                mTaskSprite.transform.localScale = Vector3.one;
                mTaskLabel.gameObject.SetActive(true);
                mShortcutGrid.repositionNow = true;

                if (go != null)
                {
                    mTaskSprite.spriteName = Config.ConfigManager.Instance.PerformTaskConfig.GetInfo((uint)go.State).stateSprite1;
                    mTaskLabel.text = Global.ToFormatTime(go.SurplusTime);
                }
                else if (back != null)
                {
                    mTaskSprite.spriteName = Config.ConfigManager.Instance.PerformTaskConfig.GetInfo((uint)back.State).stateSprite1;
                    mTaskLabel.text = Global.ToFormatTime(back.SurplusTime);
                }
                else if (gather != null)
                {
                    mTaskSprite.spriteName = Config.ConfigManager.Instance.PerformTaskConfig.GetInfo((uint)gather.State).stateSprite1;

                    float percent = Global.ValueToPercent(gather.Res, gather.Load);
                    // Fill shown with two decimals, e.g. a ratio of 0.3 shows "30.00%".
                    mTaskLabel.text = (percent * 100).ToString("0.00") + "%";
                }
                else if (standby != null)
                {
                    mTaskSprite.spriteName = Config.ConfigManager.Instance.PerformTaskConfig.GetInfo((uint)standby.State).stateSprite1;
                    // Standby uses the reduced icon scale and no label; the scale was reset to one
                    // above, so the other cases keep full size.
                    mTaskSprite.transform.localScale = new Vector3(cShortcutIconScale, cShortcutIconScale, 1f);
                    mTaskLabel.gameObject.SetActive(false);
                }
                else if (defend != null)
                {
                    mTaskSprite.spriteName = Config.ConfigManager.Instance.PerformTaskConfig.GetInfo((uint)defend.State).stateSprite1;
                    mTaskLabel.gameObject.SetActive(false);
                }
            }
            else
            {
                mTaskSprite.transform.parent.gameObject.SetActive(false);
                mTaskLabel.gameObject.SetActive(false);
            }
        }
        #endregion

        #region 建造位置有关
        /// <summary>
        /// The buy-seat shortcut shows when this VIP level's RechargeUp is not -1, or else while
        /// fewer seats are owned than this level allows. So it hides only when RechargeUp is -1 and
        /// the seats are at this level's allowance.
        /// </summary>
        private void SetBuildSeatVisible()
        {
            Config.VIPInfo vipConfig = Config.ConfigManager.Instance.VIPConfig.GetInfo(Data.RoleBaseData.Instance.VIP);

            bool showBuildSeat = !(vipConfig.RechargeUp == -1);

            // 未达造兵基地最大
            if (!showBuildSeat && (Data.RoleBaseData.Instance.BuildSeatCount < vipConfig.BuildingSeatCount))
            {
                showBuildSeat = true;
            }

            mBuyBuildSprite.transform.parent.gameObject.SetActiveSelf(showBuildSeat);

            mShortcutGrid.repositionNow = true;
        }

        /// <summary>
        /// Completes the purchase started by PopupComfirmBuySeat. It removes the wait popup, resets
        /// the build counter to 0 busy over the new seat total, updates the role info UI, shows the
        /// success text with the new seat count, and recomputes whether more seats can be bought.
        /// </summary>
        public void BuyBuildPosSuccess()
        {
            PopupManager.Instance.HidePopup(PopupType.Wait);

            SetUpBuildingCount(0, Data.RoleBaseData.Instance.BuildSeatCount);
            UIManager.Instance.RoleInfoUI.SetUpBuildingInfo();
            string moneyDesc = Config.ConfigManager.Instance.SingleConfig.GetInfo().buySeatSuccess;
            string reTips = string.Format(moneyDesc, Data.RoleBaseData.Instance.BuildSeatCount);
            PopupManager.Instance.ComfirmPopup.ShowTips(reTips);

            SetBuildSeatVisible();
        }
        #endregion

        /// <summary>
        /// Runs from the timer started in Show. It refreshes the task shortcut and the three badges
        /// from live data, then the troop progress list and the march routes.
        /// </summary>
        private void UpdateShow( int deltaSeconds )
        {
            UpdateTaskShortcut();

            SetArmyTipsCount();
            SetMailTipsCount();
            SetChatTipsCount();

            TroopProgressUI.Refresh();

            Logic.WorldMarchRouteManager.Instance.Tick();

        }

        /// <summary>
        /// The army badge counts finished gather tasks plus troops in the repair list, and hides
        /// when the sum is 0.
        /// </summary>
        private void SetArmyTipsCount()
        {
            int gatherCount = Data.RolePerformTaskData.Instance.GetFinishGatherResCount();
            gatherCount += (int)Data.RoleTroopData.Instance.GetTroopList( TroopType.Repair ).Count;
            if (gatherCount > 0)
            {
                mArmyTipsCountLabel.text = gatherCount.ToString();
                mArmyTipsCountLabel.gameObject.SetActive(true);
            }
            else
            {
                mArmyTipsCountLabel.gameObject.SetActive(false);
            }
        }

        public void SetBagTipsCount(int count)
        {
            if (count > 0)
            {
                mBagTipsCountLabel.gameObject.SetActive(true);
                mBagTipsCountLabel.text = count.ToString();
            }
            else
            {
                mBagTipsCountLabel.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Unread mails and unread reports are added into one count, shown on both the base and
        /// world mail buttons.
        /// </summary>
        private void SetMailTipsCount()
        {
            uint unReadCount = Data.RoleMailData.Instance.MailAptNotReadCount + Data.RoleMailData.Instance.ReportNotReadCount;
            if (unReadCount > 0)
            {
                mMailTipsCountLabel.text = unReadCount.ToString();
                mMailTipsCountLabel.gameObject.SetActiveSelf(true);

                mWorldMailTipsCountLabel.text = unReadCount.ToString();
                mWorldMailTipsCountLabel.gameObject.SetActiveSelf(true);
            }
            else
            {
                mMailTipsCountLabel.gameObject.SetActiveSelf(false);

                mWorldMailTipsCountLabel.gameObject.SetActiveSelf(false);
            }
        }

        /// <summary>
        /// The badge is capped for display, e.g. 150 unread shows "99". The stored counter itself
        /// is not changed.
        /// </summary>
        private void SetChatTipsCount()
        {
            uint count = (uint)UIManager.Instance.ChatUI.UnReadMsgCount;
            if (count > 0)
            {
                if (count > 99)
                {
                    count = 99;
                }

                mChatTipsCountLabel.text = count.ToString();
                mChatTipsCountLabel.gameObject.SetActive(true);
            }
            else
            {
                mChatTipsCountLabel.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Shows the latest chat line. World messages get no colour prefix, army-group, private and
        /// system messages get their configured colour prefix, and every text ends with "[-]" to
        /// close the colour tag. System messages show the content without a name, and other chat
        /// types leave the label unchanged.
        /// </summary>
        public void SetChatMsg(EChatType chatType, string name, string content)
        {
            Config.ColorInfo colorInfo = Config.ConfigManager.Instance.ColorConfig.GetInfo();

            switch (chatType)
            {
                case EChatType.World:
                case EChatType.WorldReport:
                case EChatType.WorldArmyWar:
                    {
                        mChatMsgLabel.text = (name + ": " + content + "[-]");
                    }
                    break;
                case EChatType.ArmyGroup:
                case EChatType.ArmyGroupReport:
                case EChatType.ArmyGroupArmyWar:
                    {
                        mChatMsgLabel.text = colorInfo.ArmyGroupMsg + (name + ": " + content + "[-]");
                    }
                    break;
                case EChatType.Priv:
                    {
                        mChatMsgLabel.text = colorInfo.PrivateMsg + (name + ": " + content + "[-]");
                    }
                    break;
                case EChatType.Sys:
                    {
                        mChatMsgLabel.text = colorInfo.SysMsg + (content + "[-]");
                    }
                    break;
            }
        }

        /// <summary>
        /// Sets the badges' starting visibility; the first UpdateShow then sets them from real
        /// counts.
        /// </summary>
        private void SetTipsCountUnShow()
        {
            mArmyTipsCountLabel.gameObject.SetActiveSelf(false);
            mMailTipsCountLabel.gameObject.SetActiveSelf(false);
            mWorldMailTipsCountLabel.gameObject.SetActiveSelf(true);
            mChatTipsCountLabel.gameObject.SetActiveSelf(false);
        }

        public uint GetCurGuideTaskId()
        {
            return mGuideMainLineTaskID;
        }

        // 记录 客户端当前需要引导的任务
        public void SetGuideMainLineTaskInfo(uint mainLineTaskID)
        {
            // 不存在
            if (mainLineTaskID == 0)
            {
                mGuideMainLineTaskID = 0;
                ShowTaskGuid(false);

                return;
            }

            Data.TaskData taskData = Data.RoleTaskData.Instance.GetTaskData( mainLineTaskID );

            // 已完成任务 不显示
            if (taskData.State == Data.TaskState.Submit)
            {
                return;
            }

            // 任务已经变化 更新界面
            if (mainLineTaskID != mGuideMainLineTaskID || 
                (mainLineTaskID == mGuideMainLineTaskID && taskData.State != mGuideMainLineTaskState))
            {
                mGuideMainLineTaskID = mainLineTaskID;
                mGuideMainLineTaskState = taskData.State;

                mMainLineTaskNameLabel.text = Config.ConfigManager.Instance.TaskConfig.GetInfo(mainLineTaskID).name;

                Config.IconInfo taskInfo = Config.ConfigManager.Instance.IconConfig.GetInfo();

                // Only NotAccept and Finish have sprites; in any other state the sprite from the
                // previous task stays.
                if (taskData.State == Data.TaskState.NotAccept)
                {
                    mMainLineTaskStateSprite.atlas = AllAtlas.Instance.GetAtlas(taskInfo.MainLineUnfinished);
                    mMainLineTaskStateSprite.spriteName = taskInfo.MainLineUnfinished;
                }
                else if (taskData.State == Data.TaskState.Finish)
                {
                    mMainLineTaskStateSprite.atlas = AllAtlas.Instance.GetAtlas(taskInfo.MainLineFinished);
                    mMainLineTaskStateSprite.spriteName = taskInfo.MainLineFinished;
                }

				Config.ClientFormulaInfo formulaInfo = Config.ConfigManager.Instance.ClientFormulaConfig.GetInfo();

                ShowTaskGuid(true);
            }
        }

        /// <summary>
        /// Stores the data-driven flag, then shows the guide label only if the panel switch
        /// mIsShowTaskGuide also allows it.
        /// </summary>
        private void ShowTaskGuid(bool isShow)
        {
            mIsTaskGuideShouldVisible = isShow;

            if (mIsShowTaskGuide && mIsTaskGuideShouldVisible)
            {
                mMainLineTaskNameLabel.gameObject.SetActive(true);
            }
            else
            {
                mMainLineTaskNameLabel.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Runs when the scene-change popup finishes switching scenes. It lays out the HUD for the
        /// new scene and shows the main UI. After the popup's animation time it calls
        /// Global.CanGotoWorld again.
        /// </summary>
        private void EnterBaseOrWorldCallback()
        {
            SwitchRadarOrRolePanel();
            UIManager.Instance.ShowUI(UIType.Main);

            float hideTime = PopupManager.Instance.ChangeScenePopup.TotalAnimationTime;
            TimerManager.Instance.CreateTimer(TipsEnterWorldLvlNotEnough, hideTime, 0);
        }

        /// <summary>
        /// Both entry points share EnterBaseOrWorldCallback; the scene type passed in is the only
        /// difference.
        /// </summary>
        public void EnterBaseShowMain()
        {
            PopupManager.Instance.ChangeScenePopup.ShowChange(
                Scene.SceneType.Base, this.EnterBaseOrWorldCallback, true );
        }

        public void EnterWorldShowMain()
        {
            PopupManager.Instance.ChangeScenePopup.ShowChange(
                Scene.SceneType.World, this.EnterBaseOrWorldCallback, true );
        }

        /// <summary>
        /// Only the side effects of Global.CanGotoWorld matter here; its return value is discarded.
        /// </summary>
        private void TipsEnterWorldLvlNotEnough(int deltaSeconds)
        {
            Global.CanGotoWorld();
        }

        /// <summary>
        /// Shows raw "energy/limit" values, e.g. "80/100".
        /// </summary>
        private void SetEnegy()
        {
            mEnergyLabel.text = string.Format("{0}/{1}", Data.RoleBaseData.Instance.Energy, Data.RoleBaseData.Instance.EnergyTopLimit);
        }

        /// <summary>
        /// Help tips run only in the base scene, while StopHelpTipsClock stops them in any scene,
        /// so Hide always stops them.
        /// </summary>
        public void StartHelpTipsClock()
        {
            if (Scene.SceneManager.Instance.CurrSceneType == Scene.SceneType.Base)
            {
                mHelpTipsGO.StartHelpTipsClock();
            }
        }

        private void StopHelpTipsClock()
        {
            mHelpTipsGO.StopHelpTipsClock();
        }

        /// <summary>
        /// A remaining buff time of 0 hides the label; any other value is shown as formatted time.
        /// </summary>
        public void SetBuffTime(long minBuffTime)
        {
            if (!minBuffTime.Equals(0))
            {
                mBuffTimeLabel.gameObject.SetActive(true);

                mBuffTimeLabel.text = Global.ToFormatTime(minBuffTime);
            }
            else
            {
                mBuffTimeLabel.gameObject.SetActive(false);
            }
        }
    }
}
