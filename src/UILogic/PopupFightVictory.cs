/*
 * Victory popup after a battle, showing a star rating, rewards, loss statistics and optional
 * repair shortcuts. FillData, SetAssessStar, SetRepairTipsVisible and SetLossInfo are called from
 * outside to fill it. Once the newbie guide is finished, closing changes scene through
 * Global.FightEndChangeSceneAndUI. Before that, closing clears the after-battle target and lets a
 * Lua method close the popup instead.
 */
using Config;
using Common;
using ProtoObject;
using Data;

using System;
using System.Collections.Generic;
using Network;
using NetMsg;

namespace UILogic
{
    public class PopupFightVictory : PopupBase
    {
        // 总星星数,现固定3颗
        private const int cStarCount = 3; 
        // 每行显示的装备个数
        private const int cPerLineRewardMaxCount = 3;
        // 显示行数
        private const int cItemLine = 2;

        public UnityEngine.GameObject NewbieHighlightClose;
        public UnityEngine.GameObject NewbieClickClose;

        public UIButton mCloseButton;
        public UIButton mRepairButton;
        public UIButton mOneKeyRepairButton;

        public UISprite[] mStarSpriteArray;
        public UIAwardItem[] mAwardItemArray;

        public UISprite mRepairSprite;

        public UILabel mOurTankCountLabel;
        public UILabel mEnemyTankCountLabel;

        public UILabel mOurTankLossLabel;
        public UILabel mEnemyTankLossLabel;

        public UnityEngine.Transform mStarGroundTF;

        public override void CheckWidgets()
        {
            for (int index = 0; index < mStarSpriteArray.Length; ++index )
            {
            }
            // Each award slot runs CheckWidgets, Init, BindingEvent and Reset in that order before
            // FillData fills it.
            foreach (UIAwardItem awardItem in mAwardItemArray)
            {
                awardItem.CheckWidgets();
                awardItem.Init();
                awardItem.BindingEvent();
                awardItem.Reset();
            }
        }

        public override void Init()
        {
            // The repair buttons and their sprite start hidden; a caller must pass true to
            // SetRepairTipsVisible to show them.
            SetRepairTipsVisible(false);
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(mRepairButton.gameObject).onClick = OnClickRepair;
            UIEventListenerEx.Get(mOneKeyRepairButton.gameObject).onClick = OnClickOneKeyRepair;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        public override void Show()
        {
            // Triggers the level-up tip and stops battle voices and music before the win sound
            // starts; Hide stops that sound after deactivating the object.
            base.Show();
            FlyTips.ShowRoleLvlUp();

            SoundManager.Instance.StopFightingRandomVoice();
            SoundManager.Instance.StopBKMusic();
            SoundManager.Instance.PlayFightWin();
        }

        public override void Hide()
        {
            gameObject.SetActive(false);
            base.Hide();

            SoundManager.Instance.StopFightWin();
        }

        private void OnClickClose(UnityEngine.GameObject go)
        {
            ClosePopup();   
        }

        private void OnClickRepair(UnityEngine.GameObject go)
        {
            Hide();
            Global.FightEndChangeSceneAndUI(UIManager.Instance.EmbattleUI.ShowRepairTankInFightEnd);
        }

        private void OnClickOneKeyRepair(UnityEngine.GameObject go)
        {
            UIManager.Instance.EmbattleUI.OneKeyRepairAllTank(PopupComfirmRepair);
        }

        private void PopupComfirmRepair(UnityEngine.GameObject go)
        {
            PopupManager.Instance.TwoButtonPopup.gameObject.SetActive(false);
            // This popup is deactivated before the repair request is sent, and ClosePopup below
            // hides it again before the scene change or the Lua close.
            base.gameObject.SetActive(false);
            UIManager.Instance.EmbattleUI.AskRepairAllTank(RepairType.Amethyst);
            ClosePopup();
        }
        
        private void ClosePopup()
        {
            Hide();

            // With the guide unfinished there is no scene change: sAfterBattleGotoUI is set to
            // AGU_None and CloseFightVictoryPopup in the Lua script handles the closing.
            if (RoleBaseData.Instance.NewbieGuideFinish())
            {
                Global.FightEndChangeSceneAndUI();
            }
            else
            {
                Global.sAfterBattleGotoUI = (uint)EAfterBattleGotoUI.AGU_None;
                LuaScript.CallLuaMethod.Instance.CloseFightVictoryPopup();
            }
        }

        public void FillData(List<FightRewardGoods> fightRewardList, bool isShowStar = true)
        {
            // isShowStar shows or hides the whole star ground. The slots are then filled as in
            // PopupFightFailReward, in list order with the rest deactivated, and a list longer
            // than mAwardItemArray makes the indexing throw.
            mStarGroundTF.gameObject.SetActive(isShowStar);
            int index = 0;
            foreach (FightRewardGoods rewardGoods in fightRewardList)
            {
                UIAwardItem awardItem = mAwardItemArray[index++];
                awardItem.FillAwardData(rewardGoods);
            }

            for (int count = index; count < mAwardItemArray.Length; ++count)
            {
                UIAwardItem awardItem = mAwardItemArray[count];
                awardItem.gameObject.SetActive(false);
            }
        }

        public void SetRepairTipsVisible(bool flag)
        {
            mRepairButton.gameObject.SetActive(flag);
            mOneKeyRepairButton.gameObject.SetActive(flag);

            mRepairSprite.gameObject.SetActive(flag);
        }

        public void SetAssessStar(uint starCount)
        {
            // starCount is unsigned, so the first test only catches 0. A count of 0, or more stars
            // than sprites, is logged as an error and leaves the stars unchanged.
            if (0 >= starCount || starCount > mStarSpriteArray.Length)
            {
                Output.Error(string.Format("PopopFightVictory.SetAssessStar(), starCount={0} is error", starCount));
                return;
            }
            // All stars are turned off first, then the first starCount are turned on; e.g. 2 with
            // 3 sprites leaves indices 0 and 1 shown and 2 hidden.
            for (int index = 0; index < mStarSpriteArray.Length; ++index)
            {
                UISprite starSprite = mStarSpriteArray[index];
                BitUnity.SetActiveSelf(starSprite.gameObject, false);
            }

            for (int index = 0; index < starCount; ++index)
            {
                UISprite starSprite = mStarSpriteArray[index];
                BitUnity.SetActiveSelf(starSprite.gameObject, true);
            }
        }

        public void SetLossInfo(float ourTankCount, float enemyTankCount, float ourTankLoss, float enemyTankLoss)
        {
            mOurTankCountLabel.text = System.String.Empty+ourTankCount;
            mEnemyTankCountLabel.text = System.String.Empty+enemyTankCount;

            // The loss percentage is loss divided by count times 100, rounded up, e.g. 5 lost of
            // 20 gives 25%.
            uint ourTankLossPercent = (uint)System.Math.Ceiling(ourTankLoss / ourTankCount * 100);
            mOurTankLossLabel.text = System.String.Format("{0}%", ourTankLossPercent);

            uint enemyTankLossPercent = (uint)System.Math.Ceiling(enemyTankLoss / enemyTankCount * 100);
            mEnemyTankLossLabel.text = System.String.Format("{0}%", enemyTankLossPercent);
        }
    }
}
