/*
 * Stores the player's troop lineup for each enemy type in PlayerPrefs and restores it later. Six
 * slots, one per lineup position, live in mSavedTroopsList. FillTroopsList copies a lineup into
 * them, and SaveTroopsDataToLocal writes each slot as ID=Count under a key built from role name,
 * enemy type and position. GetLocalTroopsList reads the slots back and trims their counts to the
 * tanks not already selected. The instance registered in Awake is exposed as Instance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
using Message;
using Config;
using Common;
using Data;
using Model;

namespace UILogic
{
    /// <summary>
    /// 存储部队编组信息到本地
    /// </summary>
    public class SaveEmbattle : MonoBehaviour
    {
        private static SaveEmbattle mInstance;
        /// <summary>
        /// Also the number of PlayerPrefs keys written and read per enemy type.
        /// </summary>
        private const int cMaxTroopCount = 6;           //部队编组个数
        private const char cSplitChar = '=';            //分隔符

        private List<TroopData> mSavedTroopsList = new List<TroopData>();
        private List<TroopData> mUsableTroopsList = new List<TroopData>();

        public static SaveEmbattle Instance
        {
            get { return mInstance; }
        }

        private void Awake()
        {
            // Only the first instance is registered, but every instance still builds its own
            // slots.
            if (mInstance == null)
            {
                mInstance = this;
            }
            Init();
        }

        private void Init()
        {
            // Builds six empty slots with positions 0 to 5, and only when the list is empty. Slot
            // i always has position i, which FillUsableTroopsList relies on when it indexes by i.
            if (mSavedTroopsList.Count <= 0)
            {
                for (uint i = 0; i < cMaxTroopCount; ++i)
                {
                    TroopData troopData = new TroopData();
                    troopData.Pos = i;
                    troopData.ID = 0;
                    troopData.Count = 0;
                    mSavedTroopsList.Add(troopData);
                }
            }
        }

        private void ResetTroopsList()
        {
            // TroopData is a reference type (list elements are edited in place below), so clearing
            // the local variable clears the stored slot.
            for (int i = 0; i < mSavedTroopsList.Count; i++)
            {
                TroopData data = mSavedTroopsList[i];
                data.ID = 0;
                data.Count = 0;
            }
        }

        private string MakeKeyString(EEnemyType enemyType, uint troopPos)
        {
            // Plain concatenation of role name, enemy type name and position, so each role and
            // enemy type gets its own six keys.
            return RoleBaseData.Instance.RoleName + enemyType + troopPos;
        }

        private string MakeTroopsString(uint troopID, uint troopCount)
        {
            // The stored value is the ID and count joined by '=', so troop 12 with 30 units
            // becomes 12=30.
            return Convert.ToString(troopID) + cSplitChar + troopCount;
        }

        /// <summary>
        /// 添加编组内容
        /// </summary>
        /// <param name="troopsList"></param>
        public void FillTroopsList(List<TroopData> troopsList)
        {
            // Clears every slot first so that positions missing from troopsList end up empty.
            ResetTroopsList();
            for (int i = 0; i < cMaxTroopCount; i++)
            {
                TroopData savedTroopData = mSavedTroopsList[i];
                for (int j = 0; j < troopsList.Count; j++)
                {
                    TroopData td = troopsList[j];
                    // The first troop with a matching position wins; troops with position 6 or
                    // more match no slot and are dropped.
                    if (savedTroopData.Pos == td.Pos)
                    {
                        savedTroopData.ID = td.ID;
                        savedTroopData.Count = td.Count;
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// 保存部队信息到本地
        /// </summary>
        public void SaveTroopsDataToLocal()
        {
            // Keys start with the role name, so nothing is written until a role name is known.
            if (string.IsNullOrEmpty(RoleBaseData.Instance.RoleName))
            {
                return;
            }

            // The enemy type is read from the embattle UI at save time, so that UI must already
            // hold the battle being saved.
            EEnemyType enemyType = UIManager.Instance.NewEmbattleUI.EnemyType;
            foreach (TroopData td in mSavedTroopsList)
            {
                string keyStr = MakeKeyString(enemyType, td.Pos);
                string troopsStr = MakeTroopsString(td.ID, td.Count);

                PlayerPrefs.SetString(keyStr, troopsStr);
            }
            PlayerPrefs.Save();
        }

        private void FillUsableTroopsList(EEnemyType enemyType)
        {
            mUsableTroopsList.Clear();

            for (int i = 0; i < cMaxTroopCount; i++)
            {
                string keyStr = MakeKeyString(enemyType, (uint)i);
                string trrops = PlayerPrefs.GetString(keyStr, string.Empty);
                if (!string.IsNullOrEmpty(trrops))
                {
                    string[] strArray = trrops.Split(cSplitChar);
                    // Expects the ID=Count form; Convert.ToUInt32 throws on text that is not a
                    // number.
                    mSavedTroopsList[i].ID = Convert.ToUInt32(strArray[0]);
                    mSavedTroopsList[i].Count = Convert.ToUInt32(strArray[1]);
                    // Only slots with both a tank and a count are offered, so a saved empty slot
                    // (0=0) is skipped.
                    if (mSavedTroopsList[i].ID > 0 && mSavedTroopsList[i].Count > 0)
                    {
                        // The slot object itself is added, so the count clamping in
                        // GetLocalTroopsList also changes the slot.
                        mUsableTroopsList.Add(mSavedTroopsList[i]);
                    }
                }
            }
        }

        public List<TroopData> GetLocalTroopsList(EEnemyType enemyType)
        {
            FillUsableTroopsList(enemyType);

            // 获取未使用的部队数量表
            Global.ClearEmbattleTankDic();
            Global.FillEmbattleNotSelectedTankDic();

            // Walks backward so removing the current entry does not shift entries not yet visited.
            // Each troop draws its count from a shared pool of unselected tanks. With 6 of a tank
            // free and slots wanting 3 and 5 (later slot first), they get 3 and 3, and the tank
            // leaves the pool at zero.
            for (int index = mUsableTroopsList.Count - 1; index >= 0; --index)
            {
                TroopData troopData = mUsableTroopsList[index];
                if (Global.sEmbattleNotSelectedTankDic.ContainsKey(troopData.ID))
                {
                    uint notSeletedCount = Global.sEmbattleNotSelectedTankDic[troopData.ID];
                    if (troopData.Count <= notSeletedCount)
                    {
                        Global.sEmbattleNotSelectedTankDic[troopData.ID] = Global.sEmbattleNotSelectedTankDic[troopData.ID] - troopData.Count;
                    }
                    else
                    {
                        troopData.Count = notSeletedCount;
                        Global.sEmbattleNotSelectedTankDic[troopData.ID] = 0;
                    }

                    if (Global.sEmbattleNotSelectedTankDic[troopData.ID] <= 0)
                    {
                        Global.sEmbattleNotSelectedTankDic.Remove(troopData.ID);
                    }
                }
                else
                {
                    // Troops whose tank has no unselected units left, or never had any, are
                    // dropped.
                    mUsableTroopsList.Remove(troopData);
                }
            }
            // Clears the global tank table again so the counts used here are not left behind in
            // Global.
            Global.ClearEmbattleTankDic();
            return mUsableTroopsList;
        }

    }
}
