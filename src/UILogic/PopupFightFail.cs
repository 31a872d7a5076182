/*
 * Shows the defeat result after a battle and offers shortcuts to screens for improving the
 * player's forces. Most buttons hide the popup and pass Global.FightEndChangeSceneAndUI a callback
 * that opens a tab on another UI, while close passes none. One-key repair goes through
 * EmbattleUI.OneKeyRepairAllTank with PopupComfirmRepair as the confirm handler, which requests an
 * amethyst repair and then closes. Callers fill the repair line through SetRepairInfo and the
 * battle statistics through SetLossInfo.
 */
using Config;
using Common;
using Data;
using ProtoObject;

using Network;
using NetMsg;


namespace UILogic
{
    public class PopupFightFail : PopupBase
    {
        public UIButton mCloseButton;
        public UIButton mUpgradeSkillButton;
        public UIButton mUpgradeCmdButton;
        public UIButton mScienceButton;
        public UIButton mProduceTankButton;
        public UIButton mReformTankButton;
        public UIButton mRepairButton;
        public UIButton mOneKeyRepairButton;
        public UILabel mOenKeyRepairLabel;

        public UILabel mOurTankCountLabel;
        public UILabel mEnemyTankCountLabel;

        public UILabel mOurTankLossLabel;
        public UILabel mEnemyTankLossLabel;

        public UISprite mLeftWingSprite;
        public UISprite mRightWingSprite;

        public override void CheckWidgets()
        {
            
        }

        public override void Init()
        {
            // Swaps each wing's atlas for the gray atlas looked up by the sprite's current name,
            // so the sprite name stays the same but is drawn from the gray atlas.
            mLeftWingSprite.atlas = AllAtlas.Instance.GetGrayAtlas(mLeftWingSprite.spriteName);
            mRightWingSprite.atlas = AllAtlas.Instance.GetGrayAtlas(mRightWingSprite.spriteName);

            FillTipsConfigData();
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(mCloseButton.gameObject).onClick       = OnClickClose;
            UIEventListenerEx.Get(mUpgradeSkillButton.gameObject).onClick   = OnClickUpgradeSkill;
            UIEventListenerEx.Get(mUpgradeCmdButton.gameObject).onClick = OnClickUpgradeCmd;
            UIEventListenerEx.Get(mScienceButton.gameObject).onClick = OnClickScience;
            UIEventListenerEx.Get(mProduceTankButton.gameObject).onClick = OnClickProduceTank;
            UIEventListenerEx.Get(mReformTankButton.gameObject).onClick = OnClickReformTank;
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
            // After the base show, the level-up tip is triggered, and battle voices and background
            // music are stopped before the lose sound starts; Hide stops that sound again.
            base.Show();
            FlyTips.ShowRoleLvlUp();

            SoundManager.Instance.StopFightingRandomVoice();
            SoundManager.Instance.StopBKMusic();
            SoundManager.Instance.PlayFightLose();
        }

        public override void Hide()
        {
            gameObject.SetActive(false);
            base.Hide();

            SoundManager.Instance.StopFightLose();
        }

        private void OnClickClose(UnityEngine.GameObject go)
        {
            ClosePopup();
        }

        private void OnClickUpgradeSkill(UnityEngine.GameObject go)
        {
            // Hides first, then hands ShowSkill to the scene change, so the skill tab is opened
            // through it rather than directly from here; the other shortcut buttons follow the
            // same pattern.
            Hide();
            Global.FightEndChangeSceneAndUI(ShowSkill);
        }

        private void OnClickUpgradeCmd(UnityEngine.GameObject go)
        {
            Hide();
            Global.FightEndChangeSceneAndUI(ShowUpgradeCmd);
        }

        private void OnClickScience(UnityEngine.GameObject go)
        {
            Hide();
            Global.FightEndChangeSceneAndUI(ShowScienceResearch);
        }

        private void OnClickRepair(UnityEngine.GameObject go)
        {
            Hide();
            Global.FightEndChangeSceneAndUI(UIManager.Instance.EmbattleUI.ShowRepairTankInFightEnd);
        }

        private void OnClickProduceTank(UnityEngine.GameObject go)
        {
            Hide();
            Global.FightEndChangeSceneAndUI(ShowProduceTank);
        }

        private void OnClickReformTank(UnityEngine.GameObject go)
        {
            Hide();
            Global.FightEndChangeSceneAndUI(ShowReformTank);
        }

        private void OnClickOneKeyRepair(UnityEngine.GameObject go)
        {
            // This popup stays open here; it is closed by PopupComfirmRepair when that confirm
            // handler runs.
            UIManager.Instance.EmbattleUI.OneKeyRepairAllTank(PopupComfirmRepair);
        }

        private void PopupComfirmRepair(UnityEngine.GameObject go)
        {
            // Hides the two-button confirm popup, asks EmbattleUI for an amethyst repair of all
            // tanks, then closes this popup and changes scene with no follow-up UI.
            PopupManager.Instance.TwoButtonPopup.gameObject.SetActive(false);
            UIManager.Instance.EmbattleUI.AskRepairAllTank(RepairType.Amethyst);
            ClosePopup();
        }
        
        private void ClosePopup()
        {
            Hide();
            Global.FightEndChangeSceneAndUI();
        }

        public void FillTipsConfigData()
        {
        }

        public void SetRepairInfo(bool flag)
        {
            // The flag enables or disables both repair buttons together, but the cost text below
            // is rebuilt either way.
            mRepairButton.isEnabled = flag;
            mOneKeyRepairButton.isEnabled = flag;

            uint needAmethyst = RoleTroopData.Instance.GetSumRepairCostAmethyst();
            string textColor = Global.ResToUpString(needAmethyst);

            // When owned amethyst is below the total repair cost, the cost is wrapped in NGUI's
            // [ff0000]...[-] tag so it draws red. The label reads: config prefix, cost, "/", owned
            // amount, with the cost formatted by ResToUpString and the owned amount by
            // ResToDownString.
            if (RoleResData.Instance.ResData.Amethyst < needAmethyst)
            {
                textColor = "[ff0000]" + textColor + "[-]";
            }
            SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
            string ownAmethyst = Global.ResToDownString(RoleResData.Instance.ResData.Amethyst);
            mOenKeyRepairLabel.text = singleInfo.OneKeyRepairNeedAmetyhst + textColor + "/" + ownAmethyst;

            RefurbishReformTankButton();
        }

        // 战斗后显示tips
        public void SetLossInfo(float ourTankCount, float enemyTankCount, float ourTankLoss, float enemyTankLoss)
        {
            // Counts are shown with default float formatting, by concatenating with an empty
            // string.
            mOurTankCountLabel.text = System.String.Empty + ourTankCount;
            mEnemyTankCountLabel.text = System.String.Empty + enemyTankCount;

            // Loss is a percentage rounded up, e.g. 3 lost of 7 gives 42.86, shown as 43%.
            uint ourTankLossPercent = (uint)System.Math.Ceiling(ourTankLoss / ourTankCount * 100);
            mOurTankLossLabel.text = System.String.Format("{0}%", ourTankLossPercent);

            uint enemyTankLossPercent = (uint)System.Math.Ceiling(enemyTankLoss / enemyTankCount * 100);
            mEnemyTankLossLabel.text = System.String.Format("{0}%", enemyTankLossPercent);
        }

        private void ShowSkill()
        {
            UIManager.Instance.RoleInfoUI.ShowTab(ERoleInfoTab.Skill);
        }

        private void ShowUpgradeCmd()
        {
            UIManager.Instance.RoleInfoUI.ShowTab(ERoleInfoTab.Details);
        }

        private void ShowScienceResearch()
        {
            UIManager.Instance.ScienceCenterUI.ShowTab(EScienceCenterTab.Research);
        }

        private void ShowProduceTank()
        {
            UIManager.Instance.ProduceTanksUI.ShowFact1Tab(ETankFactTab.Produce);
        }

        private void ShowReformTank()
        {
            UIManager.Instance.ProduceTanksUI.ShowRefitTab(ETankFactTab.Produce);
        }

        private void RefurbishReformTankButton()
        {

        }
    }
}
