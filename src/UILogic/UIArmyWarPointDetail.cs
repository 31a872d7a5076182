/*
 * Shows the detail panel for one contested map point. Show starts a repeating timer that asks the
 * server for the defence info of the cell under the world click tip. FillDefenceData then displays
 * this UI and fills, in order, the owner and occupier names, the score bar and the defence list.
 * While defence entries exist, a RefreshScore timer moves the shared ArmyWarData.PointScore by a
 * configured amount and clamps it to the range 0 to ScoreMax. SetDefenceTroops fills the troop
 * slots for one defence entry, and Hide stops both timers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Common;
using Data;
using Config;
using Network;

namespace UILogic
{
    public class UIArmyWarPointDetail : UIBase
    {
        public GameObject CloseGO;
        public UILabel OwnerArmyNameLabel;
        public UILabel OccupierArmyNameLabel;
        public UISlider ScoreSlider;
        public UISprite ScoreForegroundSprite;
        public UILabel CurScoreLabel;
        public UILabel TopLimitScoreLabel;
        public HUDText AddScoreHUDText;
        public HUDText SubScoreHUDText;

        public UILabel TroopsPowerLabel;
        public ArmyWarDefenceItemGrid GridScript;
        public ArmyWarDefenceTroopItem[] TroopItemArray;
        /// <summary>
        /// Score change applied on each RefreshScore tick. SetScoreProgress sets it to ScoreAdd
        /// when the occupier and owner names match, and to ScoreSub otherwise. Its sign then picks
        /// the bar colour and which HUD text shows the change.
        /// </summary>
        private int mChangedScore;

        public override void CheckWidgets()
        {
            foreach (var troopItem in TroopItemArray)
            {
            }
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(CloseGO).onClick = OnClickClose;
        }

        public override void Show()
        {
            base.Show();
            ArmyWarFormulaInfo formulaInfo = ConfigManager.Instance.ArmyWarFormulaConfig.GetInfo();
            float timerInterval = formulaInfo.askPointDefenceInfoInterval;
            // The same method is passed to KillTimer in Hide, so polling runs from Show until
            // Hide.
            TimerManager.Instance.CreateTimer(AskPointDefenceInfo, timerInterval, timerInterval);
        }

        public override void Hide()
        {
            base.Hide();
            TimerManager.Instance.KillTimer(AskPointDefenceInfo);
            // A RefreshScore timer exists only if SetScoreProgress found defence entries; stopping
            // it here ends the local score changes when the panel hides.
            TimerManager.Instance.KillTimer(RefreshScore);
        }

        private void OnClickClose(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.Main);
        }

        private void AskPointDefenceInfo(int deltaSeconds)
        {
            // The cell comes from the world click tip's coordinates, so the request concerns the
            // last cell clicked on the map. Its static data supplies the BuildingID that is sent.
            uint x = (uint)MapGroundManager.Instance.WorldClickTip.CoordX;
            uint z = (uint)MapGroundManager.Instance.WorldClickTip.CoordY;
            CellStaticData cellData = ConfigManager.Instance.MapConfig.GetCellStaticData(x, z);
            NetworkClient.Instance.SendMsgGetLegionFightPointDefs(cellData.BuildingID);
        }
        private void SetOccupierInfo()
        {
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            ArmyWarData armyWarData = ArmyWarData.Instance;
            // A null or empty name falls back to the configured nil string, and the occupier label
            // follows the same rule.
            OwnerArmyNameLabel.text = !string.IsNullOrEmpty(armyWarData.PointOwnerName) ? armyWarData.PointOwnerName : singleInfo.nilStr;
            OccupierArmyNameLabel.text = !string.IsNullOrEmpty(armyWarData.PointOccupierName) ? armyWarData.PointOccupierName : singleInfo.nilStr;
            
            ArmyWarFormulaInfo formulaInfo = ConfigManager.Instance.ArmyWarFormulaConfig.GetInfo();
            TopLimitScoreLabel.text = formulaInfo.ScoreMax.ToString();
        }

        private void SetScoreProgress()
        {
            ArmyWarFormulaInfo formulaInfo = ConfigManager.Instance.ArmyWarFormulaConfig.GetInfo();
            ArmyWarData armyWarData = ArmyWarData.Instance;

            // Two null names, or two empty names, also compare equal here, so that case picks the
            // add amount.
            bool isSameLegionName = armyWarData.PointOccupierName == armyWarData.PointOwnerName;
            if (isSameLegionName)
            {
                mChangedScore = formulaInfo.ScoreAdd;
            }
            else
            {
                mChangedScore = formulaInfo.ScoreSub;
            }

            CurScoreLabel.text = armyWarData.PointScore.ToString();
            // Converting to float keeps the quotient fractional: a score of 250 with ScoreMax 1000
            // sets the slider to 0.25.
            ScoreSlider.value = Convert.ToSingle(armyWarData.PointScore) / formulaInfo.ScoreMax;
            SetScoreProgressbarColor();

            List<PointDefenceData> dataList = ArmyWarData.Instance.GetDefenceDataList();
            if (dataList.Count > 0)
            {
                // Killing the previous RefreshScore before creating a new one keeps repeated
                // replies from leaving extra timers, each of which would add the change again.
                TimerManager.Instance.KillTimer(RefreshScore);
                TimerManager.Instance.CreateTimer(RefreshScore, 0, 1f);
            }
            else
            {
                TimerManager.Instance.KillTimer(RefreshScore);
            }
        }

        private void SetScoreProgressbarColor()
        {
            IconInfo iconInfo = ConfigManager.Instance.IconConfig.GetInfo();
            // A change of zero counts as not positive, so it shows the red sprite.
            if (mChangedScore > 0)
            {
                ScoreForegroundSprite.atlas = AllAtlas.Instance.GetAtlas(iconInfo.BlueBlood);
                ScoreForegroundSprite.spriteName = iconInfo.BlueBlood;
            }
            else
            {
                ScoreForegroundSprite.atlas = AllAtlas.Instance.GetAtlas(iconInfo.RedBlood);
                ScoreForegroundSprite.spriteName = iconInfo.RedBlood;
            }
        }

        private void RefreshScore(int deltaSeconds)
        {
            ArmyWarFormulaInfo formulaInfo = ConfigManager.Instance.ArmyWarFormulaConfig.GetInfo();
            ArmyWarData armyWarData = ArmyWarData.Instance;
            bool hudIsOpen = true;
            // The result is written back to the shared data and clamped. With ScoreMax 1000, a
            // score of 990 plus 20 gives 1010, which is clamped to 1000. A score of 10 minus 30
            // gives 0. A clamped tick shows no floating text and skips the colour update.
            armyWarData.PointScore += mChangedScore;
            if (armyWarData.PointScore < 0)
            {
                armyWarData.PointScore = 0;
                hudIsOpen = false;
            }
            else if (armyWarData.PointScore > formulaInfo.ScoreMax)
            {
                armyWarData.PointScore = formulaInfo.ScoreMax;
                hudIsOpen = false;
            }

            CurScoreLabel.text = armyWarData.PointScore.ToString();
            ScoreSlider.value = Convert.ToSingle(armyWarData.PointScore) / formulaInfo.ScoreMax;

            // HUD text appears only when the score moved without reaching a bound. A positive
            // change goes to the add text, and anything else goes to the subtract text.
            if (hudIsOpen)
            {
                if (mChangedScore > 0)
                {
                    AddScoreHUDText.Add(mChangedScore, 0f);
                }
                else
                {
                    SubScoreHUDText.Add(mChangedScore, 0f);
                }
                SetScoreProgressbarColor();
            }
        }

        private void SetDefenceTroopsInfo()
        {
            List<PointDefenceData> dataList = ArmyWarData.Instance.GetDefenceDataList();
            // isExistData is true when the list is empty. In that case defenceCount becomes 1 and
            // that single item is filled with null, so the grid always has an item at index 0 for
            // the selection below.
            bool isExistData = dataList.Count <= 0;

            int defenceCount = !isExistData ? dataList.Count : 1;

            UIItemPrefabInfo itemPrefabInfo = ConfigManager.Instance.UIItemPrefabConfig.GetInfo();
            GridScript.InitItemPrefabPath(itemPrefabInfo.ArmyWarDefenceItem);
            GridScript.ExpandCreateItem(defenceCount);
            GridScript.HideAllItem();

            for (int index = 0; index < defenceCount; ++index)
            {
                UIArmyWarDefenceItem item = GridScript.ItemList[index] as UIArmyWarDefenceItem;
                if (isExistData)
                {
                    item.FillData(null);
                }
                else
                {
                    PointDefenceData data = dataList[index];
                    item.FillData(data);
                }
            }

            UIArmyWarDefenceItem firstItem = GridScript.ItemList[0] as UIArmyWarDefenceItem;
            firstItem.SelectItem();
            // With no entries, the selected data is null, so SetDefenceTroops shows "--" and hides
            // every troop slot.
            PointDefenceData selectedData = !isExistData ? dataList[0] : null;
            SetDefenceTroops(selectedData);

            GridScript.RepositionList();
            GridScript.ScrollToEdge(EListEdge.Top, 0.01f);
        }

        /// <summary>
        /// Closes the wait popup and shows this UI, then fills it in order. SetScoreProgress runs
        /// before the list because it sets mChangedScore and the RefreshScore timer from the same
        /// defence data.
        /// </summary>
        public void FillDefenceData()
        {
            PopupManager.Instance.HidePopup(PopupType.Wait);
            UIManager.Instance.ShowUI(UIType.ArmyWarPointDetail);

            SetOccupierInfo();
            SetScoreProgress();
            SetDefenceTroopsInfo();
        }

        public void SetDefenceTroops(PointDefenceData data)
        {
            // Counts the slots filled from data.TroopList; the loop at the end hides every slot
            // from that index on. Example: 3 troops and 5 slots fill slots 0 to 2 and hide slots 3
            // and 4.
            int troopItemIndex = 0;

            if (data != null)
            {
                TroopsPowerLabel.text = Global.PowerToFormatString(data.TroopsPower);

                for (int index = 0; index < data.TroopList.Count; ++index)
                {
                    TroopData troopData = data.TroopList[index];
                    ArmyWarDefenceTroopItem troopItem = TroopItemArray[troopItemIndex++];
                    troopItem.FillData(troopData);
                }
            }
            else
            {
                TroopsPowerLabel.text = "--";
            }

            for (int index = troopItemIndex; index < TroopItemArray.Length; ++index)
            {
                TroopItemArray[index].HideItem();
            }
        }
    }
}
