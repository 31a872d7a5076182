/*
 * Shows one chapter's stages and star boxes, and starts an attack on the chosen stage.
 * ShowMinPoints stores the chapter, clears the selection and calls FillPointsInfo. That method
 * lays the chapter's stages, sorted by ID, onto the fixed slot array, fills the opened ones from
 * RoleCheckpointData and the others as locked, then fills the boxes and selects the last opened
 * slot. mSelectedMinPointsID is shared by the slot clicks, the detail labels and the attack
 * button, and 0 means nothing is selected. OnClickAttack turns the stage's six tank entries into
 * troop data and hands them, with their summed power, to the embattle screen.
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
    /// 小关卡界面: the stages of one chapter (MinPointsInfo rows of that ChapterID, in ID order) on
    /// MinPointsItemArray, locked until the server has opened them; the chapter's star boxes; and
    /// the chosen stage with its attack button, which opens the attack formation against the
    /// stage's troops.
    /// </summary>
    public class UIMinPoints : UIBase
    {
        public GameObject NewbieHighlightAttack;
        public GameObject NewbieClickAttack;

        public UIButton CloseButton;
        public UILabel TitleLabel;
        public UILabel SumStarLabel;
        public MinPointsItemScript[] MinPointsItemArray;
        public MinPointsBoxScript[] BoxArray;
        /// <summary>
        /// The star bar the boxes sit on; its half width places them.
        /// </summary>
        public UISprite StarBarSprite;

        public UILabel NameLabel;
        public UILabel DescLabel;
        public UILabel LevelLabel;
        public UILabel ExpLabel;
        public UILabel PrestigeLabel;
        public UIButton AttackButton;

        private uint mPointsID;                 // 当前章节
        private uint mSelectedMinPointsID;      // 选中的小关卡
        /// <summary>
        /// Keyed by each slot's PointsSprite object, because that object is what the click callback
        /// receives; Init fills it, so Init must run before any click.
        /// </summary>
        private Dictionary<GameObject, MinPointsItemScript> mItemDic = new Dictionary<GameObject, MinPointsItemScript>();

        #region override function
        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
            for (int i = 0; i < MinPointsItemArray.Length; ++i)
            {
                MinPointsItemScript item = MinPointsItemArray[i];
                // Index is one-based, so slot 0 gets Index 1.
                item.Index = i + 1;
                item.CheckWidgets();
                item.Init();
                item.BindingEvent();
                item.Reset();
                mItemDic[item.PointsSprite.gameObject] = item;
            }
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(CloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(AttackButton.gameObject).onClick = OnClickAttack;
            foreach (MinPointsItemScript item in MinPointsItemArray)
            {
                UIEventListenerEx.Get(item.PointsSprite.gameObject).onClick = OnClickMinPoints;
            }
        }

        public override void Reset()
        {
        }
        #endregion

        #region event
        private void OnClickClose(GameObject go)
        {
            Singleton<UIManager>.Instance.ShowUI(UIType.Points);
        }

        private void OnClickMinPoints(GameObject go)
        {
            MinPointsItemScript item;
            // A click on a sprite that is not a slot, or on a locked slot, leaves the selection as
            // it is.
            if (mItemDic.TryGetValue(go, out item) && !item.IsLock)
            {
                SelectMinPoints(item.MinPointsID);
            }
        }

        private void OnClickAttack(GameObject go)
        {
            if (mSelectedMinPointsID == 0)
            {
                return;
            }

            MinPointsInfo info = Singleton<ConfigManager>.Instance.MinPointsConfig.GetInfo(mSelectedMinPointsID);
            // The array position is the troop position, so the Tank3 entry always lands at Pos 3
            // even when the earlier entries are empty.
            string[] tankArray = new string[] { info.Tank0, info.Tank1, info.Tank2, info.Tank3, info.Tank4, info.Tank5 };
            List<TroopData> troopDataList = new List<TroopData>();
            float troopPower = 0;
            for (int pos = 0; pos < tankArray.Length; ++pos)
            {
                // Entries are "tankID*count"; an empty slot keeps its position.
                List<string> typeAndCount = Global.AnalyzeStr(tankArray[pos], '*');
                // An entry that does not split into exactly two parts is skipped, and no troop is
                // placed at that position.
                if (typeAndCount == null || typeAndCount.Count != 2)
                {
                    continue;
                }

                TroopData troopData = new TroopData();
                troopData.Pos = (uint)pos;
                troopData.ID = Convert.ToUInt32(typeAndCount[0]);
                troopData.Count = Convert.ToUInt32(typeAndCount[1]);
                // The power is summed as a float and cut to a whole number by the ulong cast
                // below, so a total of 1234.9 is passed on as 1234.
                troopPower += Global.CalculateTankPower(troopData.ID, troopData.Count);
                troopDataList.Add(troopData);
            }

            Singleton<UIManager>.Instance.NewEmbattleUI.FillDefenserData(info.Name, info.Level, (ulong)troopPower);
            Singleton<UIManager>.Instance.NewEmbattleUI.FillDefenserTroopData(troopDataList);
            Singleton<UIManager>.Instance.NewEmbattleUI.ShowAttackEmbattle(mSelectedMinPointsID, EEnemyType.Points);
        }
        #endregion

        #region public
        /// <summary>
        /// Opens the chapter pointsID on its highest opened stage.
        /// </summary>
        public void ShowMinPoints(uint pointsID)
        {
            mPointsID = pointsID;
            // Cleared before FillPointsInfo, which then selects the highest opened stage of the
            // new chapter.
            mSelectedMinPointsID = 0;
            Singleton<UIManager>.Instance.ShowUI(UIType.MinPoints);
            FillPointsInfo();
        }

        /// <summary>
        /// Back to the chapter last shown (after a fight), else the current one.
        /// </summary>
        public void ShowCurMinPoints()
        {
            uint pointsID = (mPointsID != 0) ? mPointsID : Singleton<RoleCheckpointData>.Instance.GetCurrentPointsID();
            // Saved first because ShowMinPoints zeroes the selection. Reselecting afterwards
            // overrides the default highest-stage choice.
            uint selectedID = mSelectedMinPointsID;
            ShowMinPoints(pointsID);
            if (selectedID != 0)
            {
                SelectMinPoints(selectedID);
            }
        }

        /// <summary>
        /// The highest chapter with an opened stage.
        /// </summary>
        public void ShowHighestMinPoints()
        {
            ShowMinPoints(Singleton<RoleCheckpointData>.Instance.GetCurrentPointsID());
        }

        /// <summary>
        /// A chapter box was claimed.
        /// </summary>
        public void AwardBoxSuccess()
        {
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
            FillBoxInfo();
        }
        #endregion

        #region private
        private List<MinPointsInfo> GetChapterMinPointsList(uint pointsID)
        {
            List<MinPointsInfo> list = new List<MinPointsInfo>();
            foreach (MinPointsInfo info in Singleton<ConfigManager>.Instance.MinPointsConfig.GetInfoDict().Values)
            {
                if (info.ChapterID == pointsID)
                {
                    list.Add(info);
                }
            }
            // The sort by ID fixes the order, so slot i always shows the i-th stage of the
            // chapter, whatever order the dictionary yields.
            list.Sort(delegate(MinPointsInfo x, MinPointsInfo y)
            {
                return x.ID.CompareTo(y.ID);
            });
            return list;
        }

        private void FillPointsInfo()
        {
            if (mPointsID == 0)
            {
                return;
            }

            PointsInfo pointsInfo = Singleton<ConfigManager>.Instance.PointsConfig.GetInfo(mPointsID);
            TitleLabel.text = pointsInfo.Name;
            SumStarLabel.text = string.Format("{0}/{1}", Singleton<RoleCheckpointData>.Instance.GetPointsOwnStar(mPointsID), pointsInfo.StarNumber);

            List<CheckpointData> openList;
            // If the chapter has no entry, openList stays null and every slot is filled as locked.
            Singleton<RoleCheckpointData>.Instance.GetCheckpointDataDic().TryGetValue(mPointsID, out openList);

            List<MinPointsInfo> minPointsList = GetChapterMinPointsList(mPointsID);
            uint highestOpenID = 0;
            // Stages beyond the array length are not shown, and spare slots are hidden. For
            // example, with stages 1001 to 1005 and entries only for 1001 and 1002, slots 0 and 1
            // are filled with data, slots 2 to 4 are filled as locked, and 1002 ends up selected.
            for (int i = 0; i < MinPointsItemArray.Length; ++i)
            {
                MinPointsItemScript item = MinPointsItemArray[i];
                if (i >= minPointsList.Count)
                {
                    item.gameObject.SetActive(false);
                    continue;
                }

                item.gameObject.SetActive(true);
                uint minPointsID = minPointsList[i].ID;
                CheckpointData data = null;
                if (openList != null)
                {
                    data = openList.Find(delegate(CheckpointData d) { return d.ID == minPointsID; });
                }
                if (data != null)
                {
                    item.FillData(mPointsID, minPointsID, data.Assess, data.IsLock);
                    // Overwritten on each match in ID order, so the last slot with an entry wins.
                    // If there is no match it stays 0, and the selection and attack button are
                    // cleared.
                    highestOpenID = minPointsID;
                }
                else
                {
                    item.FillLockData(mPointsID, minPointsID);
                }
            }

            FillBoxInfo();
            // Runs after FillBoxInfo and after the slots are filled, so that SelectMinPoints marks
            // a slot that already holds its stage ID.
            SelectMinPoints(highestOpenID);
        }

        private void FillBoxInfo()
        {
            uint awardState = Singleton<RoleCheckpointData>.Instance.GetBoxAwardState(mPointsID);
            // Integer division, so a width of 301 gives 150.
            int halfWidth = StarBarSprite.width / 2;
            int boxIndex = 0;
            foreach (MinPointsRewardInfo info in Singleton<ConfigManager>.Instance.MinPointsRewardConfig.GetInfoList())
            {
                // Rewards of other chapters are skipped. Once every box is used, further rewards
                // of this chapter are skipped too, so boxes follow the config list order.
                if (info.ChapterID != mPointsID || boxIndex >= BoxArray.Length)
                {
                    continue;
                }
                MinPointsBoxScript box = BoxArray[boxIndex++];
                box.gameObject.SetActive(true);
                box.FillBoxInfo(mPointsID, info.RewardIndex, info.NeedStars, awardState, halfWidth);
            }
            // Boxes left over from a chapter with more rewards are hidden here.
            for (; boxIndex < BoxArray.Length; ++boxIndex)
            {
                BoxArray[boxIndex].gameObject.SetActive(false);
            }
        }

        private void SelectMinPoints(uint minPointsID)
        {
            mSelectedMinPointsID = minPointsID;
            foreach (MinPointsItemScript item in MinPointsItemArray)
            {
                // The 0 check keeps a slot whose MinPointsID is 0 from being marked when the
                // selection is cleared.
                item.SetSelectedState(minPointsID != 0 && item.MinPointsID == minPointsID);
            }

            AttackButton.isEnabled = minPointsID != 0;
            // With nothing selected, the detail labels are blanked instead of being read from
            // config.
            if (minPointsID == 0)
            {
                NameLabel.text = string.Empty;
                DescLabel.text = string.Empty;
                LevelLabel.text = string.Empty;
                ExpLabel.text = string.Empty;
                PrestigeLabel.text = string.Empty;
                return;
            }

            MinPointsInfo info = Singleton<ConfigManager>.Instance.MinPointsConfig.GetInfo(minPointsID);
            NameLabel.text = info.Name;
            DescLabel.text = info.desc;
            LevelLabel.text = "Lv." + info.Level;
            ExpLabel.text = info.Exp.ToString();
            PrestigeLabel.text = info.Prestige.ToString();
        }
        #endregion
    }
}
