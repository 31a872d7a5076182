/*
 * Drives the pre-battle lineup screen, where the player places up to six tank troops against a
 * target and launches the attack. Show methods record the target, restore the saved lineup for
 * that enemy type and set Global.sAfterBattleGotoUI, which the close button later uses to pick the
 * screen to return to. Placing, removing, auto-filling or dragging troops keeps
 * m_attackerEmbattleItemList, the Global selected and not-selected tank pools and the power, load
 * and damage-hint labels in step. Defender data comes from FillDefenserData, FillDefenserTroopData
 * or a stored spy report, and fog covers the defender side until a report is known. The attack
 * button sends the lineup through a network message chosen by enemy type and saves it for next
 * time.
 */
using System;
using System.Collections.Generic;
using Data;
using Common;
using UnityEngine;
using Config;
using Network;

namespace UILogic
{
    public class UINewEmbattle : UIBase
    {
        // -------------------------- Widget Value -------------------------- 
        public UIButton m_closeButton;

        public UILabel m_attackerNameLabel;
        public UILabel m_attackerLvlLabel;
        public UILabel m_attackerPowerLabel;
        public UILabel m_defenserNameLabel;
        public UILabel m_defenserLvlLabel;
        public UILabel m_defenserPowerLabel;
        public UIButton m_attackButton;
        public UIButton m_maxPowerButton;
        public UIButton m_maxLoadButton;
        public UIButton m_spyButton;
        public UISprite m_fogSprite;
        public UILabel m_descLabel;
        public UILabel m_damageLabel;
        public UILabel m_curLoadLabel;
        public UILabel m_targetCoordLabel;
        public UILabel m_reachTimeLabel;

        public UISprite[] m_attackerItemGroundArray;
        public UISprite[] m_defenserItemGroundArray;

        /// <summary>
        /// Attacker items are found by their TroopData.Pos rather than by list order, so each slot
        /// index should appear at most once in this list.
        /// </summary>
        private List<UIEmbattleItem> m_attackerEmbattleItemList = new List<UIEmbattleItem>();
        private List<UIEmbattleItem> m_defenserEmbattleItemList = new List<UIEmbattleItem>();

        /// <summary>
        /// Read-only view of the enemy type set by the last Show or DirectMaxPowerAttack call.
        /// </summary>
        public EEnemyType EnemyType { get { return m_enemyType; } }

        // -------------------------- Logic Value -------------------------- 
        private uint m_selectedIndex;
        /// <summary>
        /// Defender power; zero means unknown, and BattleDamage then uses m_alreadySpy to tell an
        /// unscouted target from one that has no troops.
        /// </summary>
        private ulong m_defencePower;

        private EEnemyType m_enemyType = EEnemyType.Points;
        private uint m_enemyID;
        private uint m_targetCoordX;
        private uint m_targetCoordY;
        private uint m_targetLevel;
        /// <summary>
        /// Set only when a spy report for the target coordinates was found, and cleared by
        /// ResetEmbattleUI.
        /// </summary>
        private bool m_alreadySpy = false;

        /// <summary>
        /// Number of attacker slots the auto-fill buttons try to fill, used as slot indexes 0 to 5.
        /// </summary>
        private const int c_embattleCount = 6;
        /// <summary>
        /// Shared buffer: FillLocalEmbattle replaces it with the saved lineup, and
        /// OnClickAttackButton clears and refills it before sending.
        /// </summary>
        List<TroopData> mTroopsList = new List<TroopData>();

        #region UIBase inheritance

        // ·£CheckWidget×¥È¡ÒÀÀµ¿Ø¼þ
        public override void CheckWidgets()
        {
            foreach (var item in m_attackerItemGroundArray) { }
            foreach (var item in m_defenserItemGroundArray) { }
        }

        // ·£BindingEvent°ó¶¨ÊÂ¼þ·½·¨
        public override void BindingEvent()
        {
            // Only the attacker ground sprites get the slot click handler; defender slots are
            // display-only.
            UIEventListenerEx.Get(m_closeButton.gameObject).onClick = OnClickCloseButton;
            UIEventListenerEx.Get(m_attackButton.gameObject).onClick = OnClickAttackButton;
            UIEventListenerEx.Get(m_maxPowerButton.gameObject).onClick = OnClickMaxPowerButton;
            UIEventListenerEx.Get(m_maxLoadButton.gameObject).onClick = OnClickMaxLoadButton;
            UIEventListenerEx.Get(m_spyButton.gameObject).onClick = OnClickSpyButton;

            foreach (var item in m_attackerItemGroundArray)
            {
                UIEventListenerEx.Get(item.gameObject).onClick = OnClickSetTroop;
            }
        }

        #endregion

        // ----------------Widget Response----------------
        private void OnClickCloseButton(GameObject go)
        {
           // Values are set by the Show methods; zero or any value not listed here leaves the
           // current screen unchanged before the reset below.
           switch (Global.sAfterBattleGotoUI)
            {
               case (uint)EAfterBattleGotoUIType.MinPoints:
                   Singleton<UIManager>.GetInstance().MinPointsUI.ShowCurMinPoints();
                   break;
                case (uint)EAfterBattleGotoUIType.Supply:
                   Singleton<UIManager>.GetInstance().PartUI.ShowTab(EPartTab.SupplyLines);
                    break;
                case (uint)EAfterBattleGotoUIType.GuildInstance:
                    Singleton<UIManager>.GetInstance().ShowUI(UIType.InstancePoints);
                    break;
                case (uint)EAfterBattleGotoUIType.BattleReport:
                    Singleton<UIManager>.GetInstance().ShowUI(UIType.BattleReport);
                    break;
                case (uint)EAfterBattleGotoUIType.Main:
                    Singleton<UIManager>.GetInstance().ShowUI(UIType.Main);
                    break;
            }
            // Cleared so a later close does not navigate again unless a Show method sets a new
            // value.
            Global.sAfterBattleGotoUI = 0;
            // Also clears the Global embattle tank pools, so closing releases every tank picked on
            // this screen.
            ResetEmbattleUI();
        }

        private void OnClickSetTroop(GameObject go)
        {
            UIEmbattleDragDropContainer dragDropItem = go.GetComponent<UIEmbattleDragDropContainer>();
            // The container's m_index is the slot number that SetSingleTroopByIndex and
            // GetDragDropContainer match on.
            m_selectedIndex = (uint)dragDropItem.m_index;

            Singleton<PopupManager>.GetInstance().SelectArmyPopup.ShowSelectArmyData(ESetTroopTarget.Normal);
        }

        /// <summary>
        /// Bound to every attacker item in SetSingleTroopByIndex, so a click on a placed troop
        /// removes it.
        /// </summary>
        private void OnClickRemoveTroop(GameObject go)
        {
            UIEmbattleItem embattleItem = go.GetComponent<UIEmbattleItem>();
            uint index = embattleItem.TroopData.Pos;
            uint tankID = embattleItem.TroopData.ID;
            uint count = embattleItem.TroopData.Count;

            // Matching by Pos removes the list entry for the clicked slot; the break is needed
            // because the list is changed during the foreach.
            foreach (var item in m_attackerEmbattleItemList)
            {
                if (item.TroopData.Pos == index)
                {
                    m_attackerEmbattleItemList.Remove(item);
                    break;
                }
            }

            GameObject.Destroy(embattleItem.gameObject);
            // Returns the removed tank count to the Global selected pool before the load and
            // damage labels are rebuilt from the shortened list.
            Global.SubEmbattleSelectedTank(tankID, count);
            RefurbishEmbattleDesc();
            SetBattleDamageTips();
        }

        private void OnClickAttackButton(GameObject go)
        {
            SingleInfo info;
            // An empty lineup stops here with a tip, which is also where DirectMaxPowerAttack ends
            // when no tank could be picked.
            if (m_attackerEmbattleItemList.Count < 1)
            {
                info = Singleton<ConfigManager>.GetInstance().SingleConfig.GetInfo();
                FlyTips.ShowSingle(info.attackEmbatteEmptyTips);
                return;
            }

            // Guild instance attacks skip the energy check; every other type needs at least one
            // energy or the buy-energy prompt opens instead.
            if (m_enemyType != EEnemyType.GuildInstance && Singleton<RoleBaseData>.GetInstance().Energy < 1)
            {
                Global.AskBuyEnergy(false);
                return;
            }

            // The wait popup is opened before the request, and nothing shown here closes it.
            Singleton<PopupManager>.GetInstance().ShowPopup(PopupType.Wait);

            // The buffer is rebuilt from the on-screen items so the positions changed by drag and
            // drop are the ones sent.
            mTroopsList.Clear();
            foreach (var item in m_attackerEmbattleItemList)
            {
                TroopData troopData = new TroopData();
                troopData = item.TroopData;
                mTroopsList.Add(troopData);
            }

            switch (m_enemyType)
            {
                case EEnemyType.Points:
                    Singleton<NetworkClient>.GetInstance().SendMsgCheckpoint(m_enemyID, mTroopsList);
                    break;
                case EEnemyType.Supply:
                    Singleton<NetworkClient>.GetInstance().SendMsgAttackSupplyLine(m_enemyID, mTroopsList);
                    break;
                case EEnemyType.GuildInstance:
                    Singleton<NetworkClient>.GetInstance().SendMsgAtkLegionCpy(m_enemyID, mTroopsList);
                    break;
                // Plunder and legion fights are sent with the target coordinates, not m_enemyID.
                case EEnemyType.Plunder:
                case EEnemyType.LegionFight:
                    Singleton<NetworkClient>.GetInstance().SendMsgPlunder(m_targetCoordX, m_targetCoordY, mTroopsList);
                    break;
                case EEnemyType.PlunderStrikeBack:
                    Singleton<NetworkClient>.GetInstance().SendMsgPlunderStrikeBack(m_targetCoordX, m_targetCoordY, mTroopsList);
                    break;
                // An enemy type with no attack message only logs an error, but the flags and the
                // lineup save below still run.
                default:
                    Output.Error(string.Format("UINewEmbattle.OnClickAttack(), m_enemyType={0} is error", (uint)m_enemyType));
                    break;
            }
            // Level-up tips and fight-value popups are flagged to wait, so they are not shown over
            // the battle that was just requested.
            Singleton<PopupManager>.GetInstance().FlyTipsPopup.DelayShowLvlUp = true;
            Singleton<PopupManager>.GetInstance().NumChangePopup.SetDelayFighting(true, 0);

            // Stores the sent lineup, which FillLocalEmbattle reads back through
            // GetLocalTroopsList when the screen next opens.
            SaveEmbattle.Instance.FillTroopsList(mTroopsList);
        }

        /// <summary>
        /// Auto-fills the slots with the strongest troops: clears the current lineup and the tank
        /// pools, refills the not-selected pool, then places one best pick per slot.
        /// </summary>
        private void OnClickMaxPowerButton(GameObject go)
        {
            ResetAttackerData();
            Global.ClearEmbattleTankDic();
            Global.FillEmbattleNotSelectedTankDic();
            // Each pick goes through SetSingleTroopByIndex, which passes that tank ID and count to
            // Global.SubEmbattleNotSelectedTank, so the next search runs against the pool after
            // that call.
            for (uint i = 0; i < c_embattleCount; i++)
            {
                TroopData troopData = GetCurSingleArmyMaxPower();
                if (null == troopData)
                {
                    // No pick for the first slot means no tank could be used at all, so a warning
                    // is shown; a failure later simply ends the fill with the slots placed so far.
                    if (i == 0)
                    {
                        SingleInfo info = Singleton<ConfigManager>.GetInstance().SingleConfig.GetInfo();
                        FlyTips.ShowWarming(info.withoutSelectableTank);
                        return;
                    }
                    break;
                }

                SetSingleTroopByIndex(i, troopData.ID, troopData.Count);
            }
        }

        /// <summary>
        /// Same fill as the max-power button, but each slot gets the troop with the highest total
        /// load.
        /// </summary>
        private void OnClickMaxLoadButton(GameObject go)
        {
            ResetAttackerData();
            Global.ClearEmbattleTankDic();
            Global.FillEmbattleNotSelectedTankDic();
            for (uint i = 0; i < c_embattleCount; i++)
            {
                TroopData troopData = GetCurSingleArmyMaxLoad();
                if (null == troopData)
                {
                    if (i == 0)
                    {
                        SingleInfo info = Singleton<ConfigManager>.GetInstance().SingleConfig.GetInfo();
                        FlyTips.ShowWarming(info.withoutSelectableTank);
                        return;
                    }
                    break;
                }

                SetSingleTroopByIndex(i, troopData.ID, troopData.Count);
            }
        }

        private void OnClickRepairButton(GameObject go)
        {
        }

        private void OnClickSpyButton(GameObject go)
        {
            // Legion fight targets are scouted by asking the server for the defenders of the
            // building on the target cell; other targets use the paid spy below.
            if (m_enemyType == EEnemyType.LegionFight)
            {
                CellStaticData cellStaticData = Singleton<ConfigManager>.Instance.MapConfig.GetCellStaticData(m_targetCoordX, m_targetCoordY);
                Singleton<PopupManager>.GetInstance().ShowPopup(PopupType.Wait);
                Singleton<NetworkClient>.GetInstance().SendMsgGetLegionFightPointDefs(cellStaticData.BuildingID);
            }
            else
            {
                // The amethyst cost is looked up by the target level that ShowGoOutEmbattle
                // stored.
                ulong needAmethyst = Singleton<ConfigManager>.GetInstance().SpySpendConfig.GetInfo(m_targetLevel).spend;
                if (Singleton<RoleResData>.GetInstance().ResData.Amethyst >= needAmethyst)
                {
                    // The confirm handler is bound before the popup is shown, and the cost is
                    // formatted into the confirmation text.
                    Singleton<PopupManager>.GetInstance().TwoButtonPopup.BindingComfirm(OnClickComfirmSpy);
                    string tips = Singleton<ConfigManager>.GetInstance().SingleConfig.GetInfo().spyComfirmTips;
                    Singleton<PopupManager>.GetInstance().TwoButtonPopup.ShowTips(string.Format(tips, needAmethyst), string.Empty);
                }
                else
                {
                    string tips = Singleton<ConfigManager>.GetInstance().SingleConfig.GetInfo().amethystNotEnoughTips;
                    Singleton<PopupManager>.GetInstance().ComfirmPopup.ShowTips(tips);
                }
            }
        }

        private void OnClickComfirmSpy(GameObject go)
        {
            // The spy request is sent for the stored coordinates; SpyReportBack is the refresh
            // that reads the stored report afterwards.
            Singleton<PopupManager>.GetInstance().HidePopup(PopupType.TwoButton);
            Singleton<NetworkClient>.GetInstance().SendMsgSpy(m_targetCoordX, m_targetCoordY);
        }

        // ----------------FillData-----------------------
        public void FillDefenserData(string name, uint lvl, ulong power)
        {
            m_defenserNameLabel.text = name;
            // Level zero is treated as unknown and shown as a placeholder.
            if (lvl == 0)
            {
                m_defenserLvlLabel.text = "Lv.??";
            }
            else
            {
                m_defenserLvlLabel.text = "Lv." + lvl;
            }
            // Power zero is kept as zero, which BattleDamage reads as unknown defence rather than
            // an empty army.
            if (power == 0)
            {
                m_defenserPowerLabel.text = "???";
                m_defencePower = 0;
            }
            else
            {
                m_defenserPowerLabel.text = Global.PowerToFormatString(power);
                m_defencePower = power;
            }
            SetBattleDamageTips();
        }

        public void FillDefenserTroopData(List<TroopData> troopDataList)
        {
            // Lifting the fog hides the spy button; it runs before the old defender items are
            // destroyed and rebuilt.
            SetFogVisible(false);
            foreach (var item in m_defenserEmbattleItemList)
            {
                GameObject.Destroy(item.gameObject);
            }
            m_defenserEmbattleItemList.Clear();
            foreach (var troopData in troopDataList)
            {
                // Troops with a count of zero are skipped, so no empty item is drawn.
                if (troopData.Count <= 0)
                {
                    continue;
                }
                // Pos is used directly as an index into the defender ground array, so every
                // defender position must lie within that array.
                UISprite groud = m_defenserItemGroundArray[troopData.Pos];
                UIItemPrefabInfo resPath = Singleton<ConfigManager>.GetInstance().UIItemPrefabConfig.GetInfo();
                GameObject item = NGUITools.AddChild(groud.gameObject, ResourcesManager.LoadPrefab(resPath.EmbattleItem));
                UIEmbattleItem embattleItem = item.GetComponent<UIEmbattleItem>();
                embattleItem.CheckWidgets();
                embattleItem.FillData(troopData);
                // Defender items stay unflipped while attacker items are flipped horizontally, so
                // the two sides are drawn mirrored.
                embattleItem.SetTankFlip(UIBasicSprite.Flip.Nothing);
                m_defenserEmbattleItemList.Add(embattleItem);
            }
        }

        /// <summary>
        /// Rebuilds the saved lineup for the current enemy type, so m_enemyType must be set before
        /// this runs.
        /// </summary>
        private void FillLocalEmbattle()
        {
            mTroopsList = SaveEmbattle.Instance.GetLocalTroopsList(m_enemyType);
            for (int i = 0; i < mTroopsList.Count; i++)
            {
                var troopData = mTroopsList[i];
                // Each saved troop goes back to its saved slot through SetSingleTroopByIndex,
                // which also takes its tanks out of the not-selected pool.
                SetSingleTroopByIndex(troopData.Pos, (uint)troopData.ID, (uint)troopData.Count);
            }

        }

        // ----------------Show Attack Embattle--------------
        public void ShowAttackEmbattle(uint enemyID, EEnemyType enemyType)
        {
            // The enemy type is stored before ResetAttackerData because RefurbishEmbattleDesc and
            // FillLocalEmbattle both branch or look up by it.
            m_enemyID = enemyID;
            m_enemyType = enemyType;
            ResetAttackerData();
            FillLocalEmbattle();
            SetBattleDamageTips();

            // Only these three types set the return target; any other type leaves the previous
            // Global.sAfterBattleGotoUI value in place.
            switch (m_enemyType)
            {
                case EEnemyType.Points:
                    Global.sAfterBattleGotoUI = (uint)EAfterBattleGotoUIType.MinPoints;
                    break;
                case EEnemyType.Supply:
                    Global.sAfterBattleGotoUI = (uint)EAfterBattleGotoUIType.Supply;
                    break;
                case EEnemyType.GuildInstance:
                    Global.sAfterBattleGotoUI = (uint)EAfterBattleGotoUIType.GuildInstance;
                    break;
            }

            Singleton<UIManager>.GetInstance().ShowUI(UIType.NewEmbattle);
        }

        // ----------------ShowGoOutEmbattle--------------
        public void ShowGoOutEmbattle(EEnemyType enemyType, uint coordX, uint coordY, uint targetLevel)
        {

            // The coordinates are stored before ResetAttackerData because, for plunder types,
            // RefurbishEmbattleDesc shows the target coordinates and the reach time computed from
            // them.
            m_enemyType = enemyType;
            m_targetCoordX = coordX;
            m_targetCoordY = coordY;
            m_targetLevel = targetLevel;
            ResetAttackerData();

            FillLocalEmbattle();

            // Both calls read the stored spy report for these coordinates: the first sets the
            // defender power, the second draws the defender troops or shows the fog when no report
            // exists.
            CalculateDefenserTroopPower();
            FillDefenserTroopDataBySpyReport();

            switch (m_enemyType)
            {
                case EEnemyType.Plunder:
                    Global.sAfterBattleGotoUI = (uint)EAfterBattleGotoUIType.Main;
                    break;
                case EEnemyType.PlunderStrikeBack:
                    Global.sAfterBattleGotoUI = (uint)EAfterBattleGotoUIType.BattleReport;
                    break;
            }
            Singleton<UIManager>.GetInstance().ShowUI(UIType.NewEmbattle);
        }

        /// <summary>
        /// Legion fights do not read spy reports here, so the defender side stays as it was until
        /// the spy button's server request is answered.
        /// </summary>
        public void ShowLegionFightEmbattle(uint coordX, uint coordY)
        {
            m_enemyType = EEnemyType.LegionFight;
            m_targetCoordX = coordX;
            m_targetCoordY = coordY;
            ResetAttackerData();
            FillLocalEmbattle();

            Global.sAfterBattleGotoUI = (uint)EAfterBattleGotoUIType.Main;
            Singleton<UIManager>.GetInstance().ShowUI(UIType.NewEmbattle);
        }

        /// <summary>
        /// Public entry that places a troop into the slot last chosen by OnClickSetTroop.
        /// </summary>
        public void SetSingleTroop(uint tankID, uint tankCount)
        {
            SetSingleTroopByIndex(m_selectedIndex, tankID, tankCount);
        }

        /// <summary>
        /// Builds a draggable item under the slot's reparent target, registers it, moves its tanks
        /// from the not-selected pool to the selected pool and refreshes the labels.
        /// </summary>
        private void SetSingleTroopByIndex(uint pos, uint tankID, uint tankCount)
        {
            TroopData troopData = new TroopData();
            troopData.Pos = pos;
            troopData.ID = tankID;
            troopData.Count = tankCount;

            UIEmbattleDragDropContainer light = GetDragDropContainer(pos);
            UIItemPrefabInfo resPath = Singleton<ConfigManager>.GetInstance().UIItemPrefabConfig.GetInfo();
            GameObject item = NGUITools.AddChild(light.reparentTarget.gameObject, ResourcesManager.LoadPrefab(resPath.EmbattleDragDropItem));
            UIEmbattleItem embattleItem = item.GetComponent<UIEmbattleItem>();
            embattleItem.CheckWidgets();
            embattleItem.FillData(troopData);
            embattleItem.SetTankFlip(UIBasicSprite.Flip.Horizontally);
            m_attackerEmbattleItemList.Add(embattleItem);
            // Clicking a placed item removes it again, through OnClickRemoveTroop.
            UIEventListenerEx.Get(item).onClick = OnClickRemoveTroop;
            Global.SubEmbattleNotSelectedTank(tankID, tankCount);
            Global.AddEmbattleSelectedTank(tankID, tankCount);
            RefurbishEmbattleDesc();
            SetBattleDamageTips();
            
        }

        public void AttackBack()
        {
            ResetEmbattleUI();
        }

        /// <summary>
        /// Swaps the troops in two attacker slots, or moves the dragged troop when the target slot
        /// is empty.
        /// </summary>
        public void OnDragDropRelease(uint originalIndex, uint targetIndex)
        {
            UIEmbattleItem originalEmbattleItem = GetEmbattleItem(originalIndex);
            UIEmbattleItem targetEmbattleItem = GetEmbattleItem(targetIndex);

            // Both lookups are done before any Pos changes, so the second lookup still finds the
            // item that was in the target slot.
            if (null != targetEmbattleItem)
            {
                SetDragDropContainer(targetEmbattleItem, originalIndex);
                // Pos is updated together with the container because GetEmbattleItem,
                // OnClickRemoveTroop and the sent attack all locate troops by Pos.
                targetEmbattleItem.TroopData.Pos = originalIndex;
            }
            SetDragDropContainer(originalEmbattleItem, targetIndex);
            originalEmbattleItem.TroopData.Pos = targetIndex;
        }

        private void SetDragDropContainer(UIEmbattleItem item, uint containerIndex)
        {
            UIEmbattleDragDropItem dragDropItem = item.gameObject.GetComponent<UIEmbattleDragDropItem>();
            UIEmbattleDragDropContainer container = GetDragDropContainer(containerIndex);
            dragDropItem.SetContainer(container);
        }

        /// <summary>
        /// Linear search of the attacker items by slot; returns null for an empty slot.
        /// </summary>
        private UIEmbattleItem GetEmbattleItem(uint pos)
        {
            foreach (var item in m_attackerEmbattleItemList)
            {
                if (item.TroopData.Pos == pos)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds a slot by the container's m_index, not by its place in the array; returns null
        /// when no slot has that index.
        /// </summary>
        private UIEmbattleDragDropContainer GetDragDropContainer(uint pos)
        {
            foreach (var item in m_attackerItemGroundArray)
            {
                UIEmbattleDragDropContainer dragDropContainder = item.gameObject.GetComponent<UIEmbattleDragDropContainer>();
                if (dragDropContainder.m_index == pos)
                {
                    return dragDropContainder;
                }
            }
            return null;
        }

        /// <summary>
        /// Full teardown used on close and on AttackBack: clears both sides, the spy flag, the
        /// defence power and the Global tank pools.
        /// </summary>
        private void ResetEmbattleUI()
        {
            m_attackerNameLabel.text = string.Empty;
            m_attackerLvlLabel.text = string.Empty;
            m_attackerPowerLabel.text = string.Empty;
            m_defenserNameLabel.text = string.Empty;
            m_defenserLvlLabel.text = string.Empty;
            m_defenserPowerLabel.text = string.Empty;
            m_defencePower = 0;
            m_alreadySpy = false;

            foreach (var item in m_attackerEmbattleItemList)
            {
                GameObject.Destroy(item.gameObject);
            }
            m_attackerEmbattleItemList.Clear();

            foreach (var item in m_defenserEmbattleItemList)
            {
                GameObject.Destroy(item.gameObject);
            }
            m_defenserEmbattleItemList.Clear();

            Global.ClearEmbattleTankDic();
        }

        /// <summary>
        /// Resets only the attacker side for a new opening, keeping the defender side and the
        /// Global pools, and refills the player's name and level.
        /// </summary>
        private void ResetAttackerData()
        {
            m_attackerNameLabel.text = Singleton<RoleBaseData>.GetInstance().RoleName;
            m_attackerLvlLabel.text = "Lv." + Singleton<RoleBaseData>.Instance.Level;
            foreach (var item in m_attackerEmbattleItemList)
            {
                GameObject.Destroy(item.gameObject);
            }
            m_attackerEmbattleItemList.Clear();
            // Refreshed here so the load label and the coordinate and reach-time labels match the
            // now-empty lineup and the current enemy type.
            RefurbishEmbattleDesc();
        }

        // ----------------Refurbish------------
        private void RefurbishEmbattleDesc()
        {
            m_curLoadLabel.text = GetTroopLoad();
            // Coordinates and reach time only matter for plunder targets; types not listed here
            // keep their previous label visibility.
            switch (m_enemyType)
            {
                case EEnemyType.Points:
                case EEnemyType.Supply:
                case EEnemyType.GuildInstance:
                case EEnemyType.LegionFight:
                    BitUnity.SetActiveSelf(m_targetCoordLabel.gameObject, false);
                    BitUnity.SetActiveSelf(m_reachTimeLabel.gameObject, false);
                    break;
                case EEnemyType.Plunder:
                case EEnemyType.PlunderStrikeBack:
                    BitUnity.SetActiveSelf(m_targetCoordLabel.gameObject, true);
                    m_targetCoordLabel.text = GetCoord();
                    BitUnity.SetActiveSelf(m_reachTimeLabel.gameObject, true);
                    m_reachTimeLabel.text = GetWalkTime();
                    break;
            }
        }

        private string GetCoord()
        {
            SingleInfo info = Singleton<ConfigManager>.GetInstance().SingleConfig.GetInfo();
            // Stored coordinates are shown plus one, so a stored (0, 4) is displayed as (1, 5).
            return string.Format(info.TargetPosition, m_targetCoordX + 1, m_targetCoordY + 1);
        }

        private string GetLeadCount()
        {
            RoleBaseData roleData = Singleton<RoleBaseData>.GetInstance();
            int baseLeadCount = roleData.BaseLeadCount;
            int cmdAddLeadCount = roleData.RankLeadCount + roleData.CmdLeadCount;
            SingleInfo info = Singleton<ConfigManager>.GetInstance().SingleConfig.GetInfo();
            return string.Format(info.EmbattleLeadCount, baseLeadCount, cmdAddLeadCount);
        }

        private string GetWalkTime()
        {
            CalculateInfo info = Singleton<ConfigManager>.GetInstance().CalculateInfoConfig.GetInfo();
            int departureX = (int)Singleton<RoleBaseData>.GetInstance().BaseCoordX;
            int departureY = (int)Singleton<RoleBaseData>.GetInstance().BaseCoordY;
            int targetX = (int)m_targetCoordX;
            int targetY = (int)m_targetCoordY;
            // This is the squared distance; the square root below gives the straight-line distance
            // between base and target.
            float distance = Mathf.Pow(departureX - targetX, 2) + Mathf.Pow(departureY - targetY, 2);
            // Example: base (10, 10) and target (13, 14) give 9 + 16 = 25, a distance of 5, so
            // seconds = (DisBaseTime + 5 * DisRateTime) / (1 + TroopSpeedAdd).
            float seconds = (info.DisBaseTime + info.DisRateTime * Mathf.Sqrt(distance)) / (1 + Singleton<RoleBaseData>.GetInstance().TroopSpeedAdd);
            SingleInfo singleInfo = Singleton<ConfigManager>.GetInstance().SingleConfig.GetInfo();
            string time = Global.ToFormatTime(seconds);
            return string.Format(singleInfo.WarningAttackReachTime, time);
        }

        /// <summary>
        /// Total load is the sum of each troop's per-tank load times its count; for example loads
        /// of 10 with 30 tanks and 5 with 100 tanks give 300 + 500 = 800.
        /// </summary>
        private string GetTroopLoad()
        {
            ulong curLoad = 0;
            foreach (var item in m_attackerEmbattleItemList)
            {
                uint tankID = item.TroopData.ID;
                uint tankCount = item.TroopData.Count;
                TankAttrInfo tankInfo = Singleton<ConfigManager>.GetInstance().TankAttrConfig.GetInfo(tankID);
                curLoad = curLoad + tankInfo.Load * tankCount;
            }
            SingleInfo singleInfo = Singleton<ConfigManager>.GetInstance().SingleConfig.GetInfo();
            string load = Global.LoadToDownString(curLoad);
            return string.Format(singleInfo.curTankLoadVal, load);
        }

        /// <summary>
        /// Picks the single not-selected tank type whose power is highest when capped at the lead
        /// count; returns null when the pool is empty or nothing has power above zero.
        /// </summary>
        private TroopData GetCurSingleArmyMaxPower()
        {
            if (Global.sEmbattleNotSelectedTankDic.Count <= 0)
                return null;

            // The lead count caps how many tanks one slot may take; with a cap of 50, a type with
            // 80 available is scored and placed as 50.
            uint leadCount = Convert.ToUInt32(Singleton<RoleBaseData>.GetInstance().BaseLeadCount
                + Singleton<RoleBaseData>.GetInstance().CmdLeadCount);
            TroopData maxPowerTroopData = new TroopData();
            float maxPower = 0;
            foreach (var item in Global.sEmbattleNotSelectedTankDic)
            {
                uint count = item.Value;
                if (item.Value > leadCount)
                {
                    count = leadCount;
                }
                float power = Global.CalculateSelfTankPower(item.Key, count);
                // The strict comparison keeps the first of several equal powers, in dictionary
                // order.
                if (power > maxPower)
                {
                    maxPower = power;
                    maxPowerTroopData.ID = item.Key;
                    maxPowerTroopData.Count = count;
                }
            }

            // The ID and count are only set when a candidate beats zero, so both still being zero
            // stands for no candidate.
            if (maxPowerTroopData.ID == 0 && maxPowerTroopData.Count == 0)
                return null;

            return maxPowerTroopData;
        }

        /// <summary>
        /// Same selection as GetCurSingleArmyMaxPower, but scores each type by its per-tank load
        /// times the capped count.
        /// </summary>
        private TroopData GetCurSingleArmyMaxLoad()
        {
            if (Global.sEmbattleNotSelectedTankDic.Count <= 0)
                return null;

            uint leadCount = Convert.ToUInt32(Singleton<RoleBaseData>.GetInstance().BaseLeadCount
                + Singleton<RoleBaseData>.GetInstance().CmdLeadCount);
            TroopData maxPowerTroopData = new TroopData();
            uint maxLoad = 0;
            foreach (var item in Global.sEmbattleNotSelectedTankDic)
            {
                uint tankID = item.Key;
                uint count = item.Value;
                if (item.Value > leadCount)
                {
                    count = leadCount;
                }
                TankAttrInfo tankInfo = Singleton<ConfigManager>.Instance.TankAttrConfig.GetInfo(tankID);
                uint load = tankInfo.Load * count;
                if (load > maxLoad)
                {
                    maxLoad = load;
                    maxPowerTroopData.ID = tankID;
                    maxPowerTroopData.Count = count;
                }
            }

            if (maxPowerTroopData.ID == 0 && maxPowerTroopData.Count == 0)
                return null;

            return maxPowerTroopData;
        }

        /// <summary>
        /// The spy button and the fog sprite are always shown or hidden together; showing them also
        /// removes any drawn defender troops.
        /// </summary>
        private void SetFogVisible(bool visible)
        {
            BitUnity.SetActiveSelf(m_spyButton.gameObject, visible);
            BitUnity.SetActiveSelf(m_fogSprite.gameObject, visible);

            if (visible)
            {
                foreach (var item in m_defenserEmbattleItemList)
                {
                    GameObject.Destroy(item.gameObject);
                }
                m_defenserEmbattleItemList.Clear();
            }
            else
            {
                if (m_defencePower == 0)
                {
                    m_defenserPowerLabel.text = m_defencePower.ToString();
                }
            }
        }

        /// <summary>
        /// Auto-fills with max power and attacks at once for the given enemy, using the same
        /// handlers as the two buttons.
        /// </summary>
        public void DirectMaxPowerAttack(uint enemyID, EEnemyType enemyType)
        {
            m_enemyID = enemyID;
            m_enemyType = enemyType;
            OnClickMaxPowerButton(m_maxPowerButton.gameObject);
            OnClickAttackButton(m_attackButton.gameObject);
        }

        private void CalculateDefenserTroopPower()
        {
            // Without a stored report for these coordinates the defender power and label are left
            // as they were.
            SpyReportData spyReportData = Singleton<RoleSpyReportData>.GetInstance().GetSpyReportData(m_targetCoordX, m_targetCoordY);
            if (spyReportData == null)
                return;

            // A zero fight value is shown as unknown, matching FillDefenserData.
            if (spyReportData.Fight == 0)
            {
                m_defenserPowerLabel.text = "???";
                m_defencePower = 0;
            }
            else
            {
                m_defenserPowerLabel.text = Global.PowerToFormatString(spyReportData.Fight);
                m_defencePower = spyReportData.Fight;
            }
            SetBattleDamageTips();
        }

        /// <summary>
        /// No report means the target is unscouted, so the fog and spy button are shown; otherwise
        /// the reported troops are drawn and the fog is removed.
        /// </summary>
        private void FillDefenserTroopDataBySpyReport()
        {
            SpyReportData spyReportData = Singleton<RoleSpyReportData>.GetInstance().GetSpyReportData(m_targetCoordX, m_targetCoordY);
            if (spyReportData == null)
            {
                SetFogVisible(true);
                return;
            }
            m_alreadySpy = true;
            FillDefenserTroopData(spyReportData.GetTroopDataList());
            SetFogVisible(false);
        }

        /// <summary>
        /// Re-reads the stored spy report for the current coordinates, refreshing the defender
        /// power and troops.
        /// </summary>
        public void SpyReportBack()
        {
            CalculateDefenserTroopPower();
            FillDefenserTroopDataBySpyReport();
        }

        // ------------------------------»ùÓÚ½øÐÐ¹¥»÷Ê±ÊÇ·ñÓÐÉËº¦---------------------------

        private void SetBattleDamageTips()
        {
            // Attacker power is summed as a float and cast to uint for both the label and the
            // damage comparison.
            float power = 0;
            foreach (var item in m_attackerEmbattleItemList)
            {
                power += Global.CalculateSelfTankPower(item.TroopData.ID, item.TroopData.Count);
            }
            m_attackerPowerLabel.text = Global.PowerToFormatString((uint)power);
            m_curLoadLabel.text = GetTroopLoad();
            // Supply, guild instance and legion fight attacks get the no-damage hints; the listed
            // combat types compare powers, and any other type leaves the hint unchanged.
            switch (m_enemyType)
            {
                case EEnemyType.Supply:
                case EEnemyType.GuildInstance:
                case EEnemyType.LegionFight:
                    NoBattleDamage();
                    break;
                case EEnemyType.Defense:
                case EEnemyType.Points:
                case EEnemyType.Plunder:
                case EEnemyType.PlunderStrikeBack:
                case EEnemyType.StationTroops:
                    BattleDamage((uint)power);
                    break;
            }
        }

        /// <summary>
        /// Has Battle Damage, To Set Text
        /// Power : Sefl Power
        /// m_defencePower : Enemy Power
        /// </summary>
        private void BattleDamage(uint power)
        {
            string tips = string.Empty;
            // The checks run in order: empty lineup first, then unknown defence split by whether
            // the target was scouted, and only then the power comparison.
            if (m_attackerEmbattleItemList.Count.Equals(0))
            {
                tips = GetSingleInfo().ArmySelectTips;
            }
            else if (m_defencePower.Equals(0) && !m_alreadySpy)
            {
                tips = GetSingleInfo().NoCheckDefenceTips;
            }
            else if (m_defencePower.Equals(0) && m_alreadySpy)
            {
                tips = GetSingleInfo().EnemyWithoutSetTroopsTips;
            }
            else
            {
               tips = PowerTips(power, m_defencePower);
            }

            SetDamageTips(tips);
        }

        private void NoBattleDamage()
        {
            string tips = string.Empty;
            if (m_attackerEmbattleItemList.Count.Equals(0))
            {
                tips = GetSingleInfo().ArmySelectTips;
            }
            else
            {
                tips = GetSingleInfo().ArmyNoDamageTips;
            }
            SetDamageTips(tips);
        }

        /// <summary>
        /// Rates the defence against the attacker's power: at or below 20% gives the minimum-damage
        /// hint, at or above 70% the maximum-damage hint, anything between the even hint.
        /// </summary>
        private string PowerTips(uint power, ulong m_defencePower)
        {
            string tips = string.Empty;
            // Example: power 1000 gives limits 200 and 700, so defence 150 gives the minimum hint,
            // 800 the maximum hint and 500 the even hint.
            uint lowerLimit = (uint)(power * 0.2f);
            uint upperLimit = (uint)(power * 0.7f);
            uint defencePower = (uint)m_defencePower;
            if (lowerLimit >= defencePower)
            {
                tips = GetSingleInfo().ArmyMinDamageTips;
            }
            else if (defencePower >= upperLimit)
            {
                tips = GetSingleInfo().ArmyMaxDamageTips;
            }
            else
            {
                tips = GetSingleInfo().ArmyPowerEqualDamageTips;
            }
            return tips;
        }

        private void SetDamageTips(string tips)
        {
            // The damage label is always made visible when a hint is set; nothing here hides it
            // again.
            BitUnity.SetActiveSelf(m_damageLabel.gameObject, true);
            m_damageLabel.text = tips;
        }

        // ------------- Logic

        private SingleInfo singleInfo;
        /// <summary>
        /// The config entry is fetched on the first call and the cached instance is reused after
        /// that.
        /// </summary>
        private SingleInfo GetSingleInfo()
        {
            if(singleInfo == null)
            {
                singleInfo = Singleton<ConfigManager>.GetInstance().SingleConfig.GetInfo();
            }
            return singleInfo;
        }
    }
}
