/*
 * One supply line entry. FillConfigData loads its id, required role level, tip text, name and icon
 * from a SupplyLineInfo, and locks the entry when the role level is too low. SetUnlockInfo and
 * SetStar then set the star toggles and the state that decides which tip text is shown.
 * IsUnlockPoints unlocks the entry after a level-up and adds its record to RoleSupplyData. The
 * attack button builds the defender troops from the line's six tank fields and passes them to
 * NewEmbattleUI.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Data;
using Logic;
using Config;
using Common;

namespace UILogic
{
    public class UISupplyItem : UIItemBase
    {
        /// <summary>
        /// Number of stars for a full clear; SetStar compares against it to set FullStarBeat.
        /// </summary>
        private const int cStarCount = 3;

        public UISprite mIconSprite;

        public UISprite mLockSprite;    // 锁
        public UILabel mNameLabel;      // 补给线名称
        public UIButton mTipsButton;    // 补给线提示
        public UIButtonEx mAttackButton;    // 进攻
        public UIToggle[] mStarToggleArray;     // 三星制

        private uint mID;               // 补给线ID
        private uint mReqRoleLvl;       // 需要人物等级    
        private string mTips = string.Empty;

        /// <summary>
        /// Starts as NotUnlock; only SetStar and IsUnlockPoints change it, and FillConfigData does
        /// not.
        /// </summary>
        private ESupplyState mState = ESupplyState.NotUnlock;

        public uint ID
        {
            get
            {
                return mID;
            }
        }

        public ESupplyState State
        { 
            get 
            {
                return mState;
            }
        }

        public override void CheckWidgets()
        {
            foreach (UIToggle toggle in mStarToggleArray)
            {
            }
        }

        public override void Init()
        {
            ResetStar();
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mTipsButton.gameObject).onClick = OnClickTips;
            UIEventListenerEx.Get(mAttackButton.gameObject).onClick = OnClickAttack;
        }

        public override void Reset()
        {
            
        }

        /// <summary>
        /// For NotUnlock, the open tips, mop-up tips and the line's own text are joined into one
        /// format string, with the required level as {0}; a required level of 12 puts 12 wherever
        /// {0} appears. Any state other than the three listed shows an empty tip.
        /// </summary>
        private void OnClickTips(GameObject go)
        {
            string tips = string.Empty;
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            switch (mState)
            {
                case ESupplyState.NotUnlock:
                    {
                        tips = string.Format(singleInfo.supplyOpenTips + singleInfo.supplyMopUpTips + mTips, mReqRoleLvl);
                        break;
                    }
                case ESupplyState.NotFullStarBeat:
                    {
                        tips = singleInfo.supplyMopUpTips + mTips;
                        break;
                    }
                case ESupplyState.FullStarBeat:
                    {
                        tips = singleInfo.alreadyBeat + mTips;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            Singleton<PopupManager>.Instance.TipsPopup.ShowTips(tips);
        }

        private void OnClickAttack(GameObject go)
        {
            ShowEmbattleUI();
        }

        /// <summary>
        /// Reads Tank0 to Tank5 as slots 0 to 5.
        /// </summary>
        private void ShowEmbattleUI()
        {
            SupplyLineInfo supplyLineInfo = ConfigManager.Instance.SupplyLineConfig.GetInfo(mID);

            List<string> list = new List<string>();
            list.Add(supplyLineInfo.Tank0);
            list.Add(supplyLineInfo.Tank1);
            list.Add(supplyLineInfo.Tank2);
            list.Add(supplyLineInfo.Tank3);
            list.Add(supplyLineInfo.Tank4);
            list.Add(supplyLineInfo.Tank5);

            List<TroopData> troopDataList = new List<TroopData>();
            uint troopPos  = 0;
            float troopPower = 0;
            foreach (string troopInfo in list)
            {
                // pos is taken before the skips below, so a troop keeps its slot index even when
                // earlier slots are empty or malformed.
                uint pos = troopPos++;
                if(null == troopInfo)
                {
                    continue;
                }

                // Each entry is a type and a count joined by '*'. For example, "101*5" in Tank2
                // becomes type 101, count 5 at Pos 2. Entries that do not split into two parts are
                // skipped, and non-numeric parts make Convert.ToUInt32 throw.
                List<string> typeAndCount = Global.AnalyzeStr(troopInfo, '*');
                if(typeAndCount.Count !=2)
                {
                    continue;
                }

                uint type = Convert.ToUInt32(typeAndCount[0]);
                uint count = Convert.ToUInt32(typeAndCount[1]);

                // Total power sums CalculateTankPower over the valid slots and is truncated to
                // ulong when passed on.
                troopPower += Global.CalculateTankPower(type, count);

                TroopData troopData = new TroopData();
                troopData.Pos = pos;
                troopData.ID = type;
                troopData.Count = count;

                troopDataList.Add(troopData);
            }

            // The defender name, level and power, then the troop list, are filled before
            // ShowAttackEmbattle opens the panel for this id.
            Singleton<UIManager>.Instance.NewEmbattleUI.FillDefenserData(supplyLineInfo.name, supplyLineInfo.TroopLvl, (ulong)troopPower);
            Singleton<UIManager>.Instance.NewEmbattleUI.FillDefenserTroopData(troopDataList);
            Singleton<UIManager>.Instance.NewEmbattleUI.ShowAttackEmbattle(mID, EEnemyType.Supply);
        }

        private void ResetStar()
        {
            foreach (UIToggle toggle in mStarToggleArray)
            {
                toggle.value = false;
            }
        }

        public void FillConfigData(SupplyLineInfo info)
        {
            mID = info.ID;
            mReqRoleLvl = info.ReqRoleLvl;
            mTips = info.des;

            mNameLabel.text = info.name;
            mIconSprite.atlas = AllAtlas.Instance.GetAtlas(info.icon);
            mIconSprite.spriteName = info.icon;

            // Below the required level the lock shows and the attack button is disabled; otherwise
            // the lock is hidden and the button enabled. The star state is left to SetUnlockInfo.
            if (RoleBaseData.Instance.Level < mReqRoleLvl)
            {
                mLockSprite.gameObject.SetActive(true);
                SetCanAttack(false);
            }
            else
            {
                mLockSprite.gameObject.SetActive(false);
                SetCanAttack(true);
            }
        }

        // 设置解锁时候的信息
        public void SetUnlockInfo(uint starCount, bool canAttack)
        {
            SetStar(starCount);
            SetCanAttack(canAttack);
        }

        /// <summary>
        /// A count above the toggle array length logs an error and changes nothing. Toggles from
        /// starCount upward are left as they were, so showing fewer stars than before relies on
        /// ResetStar from Init. Exactly cStarCount gives FullStarBeat; any smaller count, including
        /// 0, gives NotFullStarBeat.
        /// </summary>
        public void SetStar(uint starCount)
        {
            if (starCount > mStarToggleArray.Length)
            {
                Output.Error(string.Format("UISupplyItem.SetStar(), starCount={0} is error", starCount));
                return;
            }

            for (int i = 0; i < starCount; ++i)
            {
                mStarToggleArray[i].value = true;
            }

            if (cStarCount == starCount)
            {
                mState = ESupplyState.FullStarBeat;
            }
            else
            {
                mState = ESupplyState.NotFullStarBeat;
            }
        }

		/// <summary>
		/// 如果玩家升级后解锁补给线
		/// </summary>
		public void IsUnlockPoints()
		{
            // Adds a new record with Assess 0. Dictionary.Add throws ArgumentException if mID is
            // already a key, so this must only run for a line not yet in RoleSupplyData.
            if (RoleBaseData.Instance.Level >= mReqRoleLvl)
            {
                mState = ESupplyState.NotFullStarBeat;
                mLockSprite.gameObject.SetActive(false);
                SetCanAttack(true);
                SupplyData supplyData = new SupplyData();
                supplyData.ID = mID;
                supplyData.CanAttack = true;
                supplyData.Assess = 0;
                Dictionary<uint, SupplyData> pointsDic = RoleSupplyData.Instance.GetSupplyDataDic();
                pointsDic.Add(mID, supplyData);
            }
		}

        public void SetCanAttack(bool flag)
        {
            mAttackButton.isEnabled = flag;
        }

        /// <summary>
        /// FillConfigData and SetUnlockInfo can both disable the button, so this can return false
        /// even when the level is high enough.
        /// </summary>
        public bool GetCanAttack()
        {
            // 开启补给线条件为玩家等级达到开启要求 且 进攻按钮可用
            if (RoleBaseData.Instance.Level >= mReqRoleLvl
                && mAttackButton.isEnabled)
            {
                return true;
            }

            return false;
        }
    }
}
