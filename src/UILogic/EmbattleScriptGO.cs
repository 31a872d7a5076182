/*
 * Runs a six-slot troop formation panel. Each slot has an empty sprite that opens the army
 * selection popup and a filled sprite that removes the troop, plus an icon, a name label and a
 * count label. Placing a troop records a TroopData by position in mSelectedTankList, updates the
 * slot's widgets, adds a halo and moves the tank count from the global not-selected pool to the
 * selected pool. Removing a troop reverses this and rebuilds the halos from the remaining list.
 * SetMaxPower clears the formation, refills the pool and greedily fills slots in order with the
 * strongest stack the lead count allows. Init must run first, because it binds the click handlers
 * and resets the halo items.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;
using Config;
using Data;

namespace UILogic
{
    public class EmbattleScriptGO : MonoBehaviour
    {
        /// <summary>
        /// Slot loops index every per-slot array up to this count, so each array needs at least six
        /// elements.
        /// </summary>
        private const int cSumEmbattleTank = 6;

        public UILabel LeadSoldierCountLabel;
        public UIGrid HaloGrild;
        public UIButton MaxPowerButton;
        public UISprite[] ArmySetSpriteArray;
        public UISprite[] RemoveArmySpriteArray;
        public UISprite[] TankIconSpriteArray;
        public UILabel[] TankNameLabelArray;
        public UILabel[] TankCountLabelArray;
        public UIHaloItem[] HaloItemArray;
        /// <summary>
        /// Slot last clicked on an empty sprite; SetSingleArmyInfo fills this position.
        /// </summary>
        private int mCurSelectedTroopsPos = 0;
        /// <summary>
        /// Holds at most one entry per Pos, because AddSelectedTank overwrites an existing entry
        /// for the same position.
        /// </summary>
        private List<TroopData> mSelectedTankList = new List<TroopData>();
        private ESetTroopTarget mSetTroopTarget = ESetTroopTarget.Normal;

        public List<TroopData> SelectedTankList
        {
            get { return mSelectedTankList; }
        }

        public void Init(ESetTroopTarget setTroopTarget)
        {
            // CheckWidgets also runs each halo item through its lifecycle, so calling Init resets
            // all halos.
            CheckWidgets();
            BindingEvent();
            mSetTroopTarget = setTroopTarget;
        }

        private void CheckWidgets()
        {
            foreach (UISprite sprite in ArmySetSpriteArray)
            {
            }

            foreach (UISprite sprite in RemoveArmySpriteArray)
            {
            }

            foreach (UISprite sprite in TankIconSpriteArray)
            {
            }

            foreach (UILabel label in TankNameLabelArray)
            {
            }

            foreach (UILabel label in TankCountLabelArray)
            {
            }

            foreach (UIHaloItem item in HaloItemArray)
            {
                // Each halo item runs CheckWidgets, Init, BindingEvent and then Reset, in that
                // order.
                item.CheckWidgets();
                item.Init();
                item.BindingEvent();
                item.Reset();
            }
        }

        private void BindingEvent()
        {
            UIEventListenerEx.Get(MaxPowerButton.gameObject).onClick = OnClickMaxPower;

            foreach (UISprite sprite in ArmySetSpriteArray)
            {
                // All empty-slot sprites share one handler, which finds the slot by comparing the
                // clicked object.
                UIEventListenerEx.Get(sprite.gameObject).onClick = OnClickArmySetSprite;
            }

            foreach (UISprite sprite in RemoveArmySpriteArray)
            {
                UIEventListenerEx.Get(sprite.gameObject).onClick = OnClickRemoveArmySprite;
            }
        }

        private void OnClickMaxPower(GameObject go)
        {
            SetMaxPower();
        }

        private void OnClickArmySetSprite(GameObject go)
        {
            int i = 0;
            // The slot index is the position of the clicked sprite in the array.
            foreach (UISprite sprite in ArmySetSpriteArray)
            {
                if (go == sprite.gameObject)
                {
                    break;
                }

                i++;
            }

            // The slot is stored before the popup opens, so a later SetSingleArmyInfo call targets
            // it.
            mCurSelectedTroopsPos = i;
            PopupManager.Instance.SelectArmyPopup.ShowSelectArmyData(mSetTroopTarget);
        }

        private void OnClickRemoveArmySprite(GameObject go)
        {
            int i = 0;
            foreach (UISprite sprite in RemoveArmySpriteArray)
            {
                if (go == sprite.gameObject)
                {
                    break;
                }

                i++;
            }

            TroopData troopData = GetSelectedTank(i);
            // Returns this troop's count from the selected pool. RemoveSelectArmy must drop the
            // list entry before RemoveHalo, because RemoveHalo rebuilds halos from that list.
            Global.SubEmbattleSelectedTank(troopData.ID, troopData.Count);
            RemoveSelectArmy(i);
            RemoveHalo(troopData.ID);
        }

        private TroopData GetSelectedTank(int pos)
        {
            // Linear search by slot position; logs an error and returns null when no entry has
            // that position.
            foreach (TroopData selectTank in mSelectedTankList)
            {
                if (pos == selectTank.Pos)
                {
                    return selectTank;
                }
            }

            Output.Error(String.Format("EmbattleScriptGO.GetSelectedTank(), pos={0} is error", pos));
            return null;
        }

        private void AddSelectedTank(TroopData tank)
        {
            foreach (TroopData selectTank in mSelectedTankList)
            {
                // Same position: the existing entry is updated in place with the new ID and count
                // instead of a second entry being added.
                if (tank.Pos == selectTank.Pos)
                {
                    selectTank.ID = tank.ID;
                    selectTank.Count = tank.Count;
                    return;
                }
            }

            mSelectedTankList.Add(tank);
        }

        private void RemoveSelectedTank(int pos)
        {
            foreach (TroopData selectTank in mSelectedTankList)
            {
                if (pos == selectTank.Pos)
                {
                    // Removing during the foreach is followed at once by return, so the
                    // enumeration does not continue after the list changes.
                    mSelectedTankList.Remove(selectTank);
                    return;
                }
            }
        }

        //重置布阵数据
        public void ResetEmbattleData()
        {
            // Clears the global embattle tank data and the local list, then puts every slot back
            // to its empty look.
            Global.ClearEmbattleTankDic();
            mSelectedTankList.Clear();
            for (int i = 0; i < cSumEmbattleTank; i++)
            {
                ArmySetSpriteArray[i].gameObject.SetActive(true);
                RemoveArmySpriteArray[i].gameObject.SetActive(false);
                TankNameLabelArray[i].text = String.Empty;
                TankCountLabelArray[i].text = String.Empty;
            }

            HideAllHalo();
        }

        private void RemoveSelectArmy(int pos)
        {
            // The loop only checks that pos is a slot index from 0 to 5; any other value changes
            // nothing.
            for (int i = 0; i < cSumEmbattleTank; i++)
            {
                if (pos == i)
                {
                    UISprite removeSprite = RemoveArmySpriteArray[i];
                    removeSprite.gameObject.SetActive(false);

                    UISprite setSprite = ArmySetSpriteArray[i];
                    setSprite.gameObject.SetActive(true);

                    RemoveSelectedTank(pos);
                    break;
                }
            }
        }

        //隐藏所有光环
        private void HideAllHalo()
        {
            foreach (UIHaloItem item in HaloItemArray)
            {
                item.HideHalo();
            }

            // Asks the grid to lay out its children again now that halo items were hidden.
            HaloGrild.repositionNow = true;
        }

        private void SetHalo(uint tankID)
        {
            // First tries to merge the tank into an occupied halo (nonzero BuffGroup) that accepts
            // it through SetAlikeHalo.
            foreach (UIHaloItem item in HaloItemArray)
            {
                if ((item.BuffGroup != 0) && item.SetAlikeHalo(tankID))
                {
                    return;
                }
            }

            // Otherwise fills the first free halo item, one whose BuffGroup is 0. If no item is
            // free, an error is logged.
            foreach (UIHaloItem item in HaloItemArray)
            {
                if (item.BuffGroup == 0)
                {
                    item.FillData(tankID);
                    return;
                }
            }

            Output.Error(String.Format("EmbattleScriptGO.SetHalo(), tankID={0} is error", tankID));
        }

        private void AddHalo(uint tankID)
        {
            foreach (UIHaloItem item in HaloItemArray)
            {
                // Skips tanks that already have a halo item with their TankID.
                if (tankID == item.TankID)
                {
                    return;
                }
            }

            SetHalo(tankID);
            HaloGrild.repositionNow = true;
        }

        private void RemoveHalo(uint tankID)
        {
            foreach (UIHaloItem item in HaloItemArray)
            {
                // Hides only the first item whose TankID matches, then calls AddHalo for each
                // remaining selected tank. AddHalo skips tanks that still have an item and adds
                // the rest.
                if (tankID == item.TankID)
                {
                    item.HideHalo();
                    foreach (TroopData selectTank in mSelectedTankList)
                    {
                        AddHalo(selectTank.ID);
                    }

                    HaloGrild.repositionNow = true;
                    return;
                }
            }
        }

        //设置带兵描述
        public void SetLeadCount()
        {
            RoleBaseData roleBaseData = RoleBaseData.Instance;
            // The format receives BaseLeadCount as {0} and RankLeadCount plus CmdLeadCount as {1}.
            int avaliableLeadCount = roleBaseData.BaseLeadCount;
            int selectedLeadCount = roleBaseData.RankLeadCount + roleBaseData.CmdLeadCount;
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            LeadSoldierCountLabel.text = String.Format(singleInfo.EmbattleLeadCount, avaliableLeadCount,
                                                       selectedLeadCount);
        }

        public void SetSingleArmyInfo(uint tankID, uint tankCount)
        {
            SetSingleArmyInfoByPos(mCurSelectedTroopsPos, tankID, tankCount);
        }

        public void SetSingleArmyInfoByPos(int pos, uint tankID, uint tankCount)
        {
            // Accepts only positions 0 to 5; any other position logs an error.
            for (int i = 0; i < cSumEmbattleTank; i++)
            {
                if (pos == i)
                {
                    TroopData troopData = new TroopData();
                    troopData.Pos = (uint) pos;
                    troopData.ID = tankID;
                    troopData.Count = tankCount;
                    // If the slot is already occupied, the existing entry takes this tank's ID and
                    // count.
                    AddSelectedTank(troopData);

                    ArmySetSpriteArray[i].gameObject.SetActive(false);
                    RemoveArmySpriteArray[i].gameObject.SetActive(true);
                    TankAttrInfo tankInfo = ConfigManager.Instance.TankAttrConfig.GetInfo(tankID);
                    TankIconSpriteArray[i].atlas = AllAtlas.Instance.GetAtlas(tankInfo.Icon);
                    TankIconSpriteArray[i].spriteName = tankInfo.Icon;
                    TankNameLabelArray[i].text = tankInfo.Name;
                    TankCountLabelArray[i].text = "x" + tankCount;
                    // The quality background name adds the quality to the prefix, for example
                    // Quality 3 gives "TankQualityGround03".
                    string spriteName = "TankQualityGround0" + tankInfo.Quality;
                    RemoveArmySpriteArray[i].atlas = AllAtlas.Instance.GetAtlas(spriteName);
                    RemoveArmySpriteArray[i].spriteName = spriteName;

                    AddHalo(troopData.ID);

                    // Moves tankCount from the not-selected pool to the selected pool, so later
                    // max-power picks no longer see it.
                    Global.SubEmbattleNotSelectedTank(tankID, tankCount);
                    Global.AddEmbattleSelectedTank(tankID, tankCount);
                    return;
                }
            }

            Output.Error(String.Format("EmbattleScriptGO.SetSingleArmyInfoByPos(), pos={0} is error", pos));
        }

        private void CalculateMaxPower()
        {
            // Greedy fill: each pass places the strongest remaining stack in slot i. Because
            // placing a stack shrinks the pool, the next pass picks from what is left. The loop
            // stops at the first pass that finds nothing.
            for (int i = 0; i < cSumEmbattleTank; i++)
            {
                TroopData tank = GetCurSingleArmyMaxPower();
                if (tank == null)
                {
                    // 没有任何可以被添加的坦克
                    if (0 == i)
                    {
                        // 说明没有任何可选坦克
                        SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                        FlyTips.ShowWarming(singleInfo.withoutSelectableTank);
                    }

                    break;
                }

                SetSingleArmyInfoByPos(i, tank.ID, tank.Count);
            }
        }

        private TroopData GetCurSingleArmyMaxPower()
        {
            // Returns null when the not-selected pool is empty.
            if (Global.sEmbattleNotSelectedTankDic.Count <= 0)
            {
                return null;
            }

            // The cap per slot is BaseLeadCount plus CmdLeadCount. Convert.ToUInt32 throws
            // OverflowException if this sum is negative.
            uint leadCount = Convert.ToUInt32(RoleBaseData.Instance.BaseLeadCount + RoleBaseData.Instance.CmdLeadCount);

            TroopData realData = new TroopData();
            float curMaxPower = 0;
            foreach (KeyValuePair<uint, uint> pair in Global.sEmbattleNotSelectedTankDic)
            {
                uint leadedTankCount = pair.Value;
                // A stack larger than the cap is scored at the cap, for example 30 tanks with a
                // cap of 20 are scored and returned as 20.
                if (pair.Value > leadCount)
                {
                    leadedTankCount = leadCount;
                }

                float curPower = Global.CalculateSelfTankPower(pair.Key, leadedTankCount);

                // The comparison is strict, so on a tie the first stack found wins, and a power of
                // zero or less is never picked.
                if (curPower > curMaxPower)
                {
                    curMaxPower = curPower;
                    realData.ID = pair.Key;
                    realData.Count = leadedTankCount;
                }
            }

            // An ID and count both still zero mean no stack scored above zero.
            if (0 == realData.ID && 0 == realData.Count)
            {
                return null;
            }

            return realData;
        }

        //设置最大出战战力
        public void SetMaxPower()
        {
            // The formation is reset first, because ResetEmbattleData clears global tank data;
            // then the pool is refilled; then the slots are filled.
            ResetEmbattleData();
            Global.FillEmbattleNotSelectedTankDic();
            CalculateMaxPower();
        }
    }
}
