/*
 * Shows a part comparison for two sides of a battle: the counts of parts in each of three classes
 * and a total part strength. It also has a tips button that opens a popup with config text.
 * FillData picks which side fills the attacker label set from the battle type, so the caller
 * passes the raw comparison data unchanged.
 */
using UnityEngine;
using Common;
using Config;
using Data;

namespace UILogic
{
    public class UIPartCompInfoItem : UIItemBase
    {
        public UIButton mTipsButton;
        public UILabel mAttackerPart1Label;
        public UILabel mAttackerPart2Label;
        public UILabel mAttackerPart3Label;
        public UILabel mAttackerPartStrengthLabel;
        public UILabel mDefenderPart1Label;
        public UILabel mDefenderPart2Label;
        public UILabel mDefenderPart3Label;
        public UILabel mDefenderPartStrengthLabel;

        #region 重载函数
        public override void CheckWidgets()
        {

        }

        public override void Init()
        {

        }

        public override void BindingEvent()
        {
            // The tips button is the only widget with a handler; the labels are written only
            // through FillData.
            UIEventListenerEx.Get(mTipsButton.gameObject).onClick = OnClickTips;
        }

        public override void Reset()
        {
            
        }
        #endregion

        private void OnClickTips(GameObject go)
        {
            // The tip text comes from the single config each time, so a config change shows on the
            // next click.
            string showStr = ConfigManager.Instance.SingleConfig.GetInfo().partCompInfo;
            PopupManager.Instance.TipsPopup.ShowTips(showStr);
        }

        /// <summary>
        /// Both setters write plain decimal counts and strength into their own four labels and do
        /// no formatting or validation.
        /// </summary>
        private void SetAttackerPartInfo(uint class1Count, uint class2Count, uint class3Count, uint partStrength)
        {
            mAttackerPart1Label.text = class1Count.ToString();
            mAttackerPart2Label.text = class2Count.ToString();
            mAttackerPart3Label.text = class3Count.ToString();
            mAttackerPartStrengthLabel.text = partStrength.ToString();
        }

        private void SetDefenderPartInfo(uint class1Count, uint class2Count, uint class3Count, uint partStrength)
        {
            mDefenderPart1Label.text = class1Count.ToString();
            mDefenderPart2Label.text = class2Count.ToString();
            mDefenderPart3Label.text = class3Count.ToString();
            mDefenderPartStrengthLabel.text = partStrength.ToString();
        }

        /// <summary>
        /// The attacker labels get compInfo.Attacker for expedition, both resource-attack types and
        /// attack practice. Every other case swaps the sides. For example, BTypePractice with a
        /// non-Attack practice type puts the Defender numbers into the attacker labels.
        /// </summary>
        public void FillData(EBattleType bType, EPracticeType practiceType, PartCompInfo compInfo)
        {
            bool isAtk = false;
            if (bType == EBattleType.BTypeExpedition || bType == EBattleType.BTypeAttackRes || bType == EBattleType.BTypeAttackResPlayer
                || (bType == EBattleType.BTypePractice && practiceType == EPracticeType.Attack))
            {
                isAtk = true;
            }

            if (isAtk)
            {
                SetAttackerPartInfo(compInfo.Attacker.Class1Count, compInfo.Attacker.Class2Count, compInfo.Attacker.Class3Count, compInfo.Attacker.Strength);
                SetDefenderPartInfo(compInfo.Defender.Class1Count, compInfo.Defender.Class2Count, compInfo.Defender.Class3Count, compInfo.Defender.Strength);
            }
            else
            {
                SetAttackerPartInfo(compInfo.Defender.Class1Count, compInfo.Defender.Class2Count, compInfo.Defender.Class3Count, compInfo.Defender.Strength);
                SetDefenderPartInfo(compInfo.Attacker.Class1Count, compInfo.Attacker.Class2Count, compInfo.Attacker.Class3Count, compInfo.Attacker.Strength);
            }
        }
    }
}
