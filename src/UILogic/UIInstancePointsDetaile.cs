/*
 * Shows the detail panel for one guild instance point and lets the player start a battle on it.
 * FillData reads the point in RoleGuildData.InstanceData.CurrentPointsID. It fills the title,
 * reward and troop slots from LegionCopyConfig and the point's troop data, then stores the id in
 * m_pointsID. The challenge button later uses that stored id in ShowEmbattleUI to sum the
 * defenders' power and hand them to NewEmbattleUI, so FillData must run before the button is
 * clicked. Closing returns to the InstancePoints view.
 */
namespace UILogic
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class UIInstancePointsDetaile : UIBase
    {
        public UILabel m_titleLabel;
        public UIButton m_closeButton;
        public UIButtonEx m_challengeButton;
        public UILabel m_attackNumLabel;
        public UILabel m_item1NumLabel;
        public UILabel m_item2NumLabel;
        public UIButtonEx m_useItem1Button;
        public UIButtonEx m_useItem2Button;
        public UILabel m_expLabel;
        public UILabel m_boxLevelLabel;
        public UIScrollView m_scrollView;
        /// <summary>
        /// The five per-slot widget arrays are all indexed by a troop's Pos, so each must hold an
        /// entry for every position used by the point's troops.
        /// </summary>
        public UISprite[] m_tankIconSpriteArray;
        public UILabel[] m_tankNameLabelArray;
        public UILabel[] m_tankCountLabelArray;
        public UILabel[] m_tankATKLabelArray;
        public UILabel[] m_tankHPLabelArray;
        /// <summary>
        /// Point id captured at the end of FillData and read by ShowEmbattleUI; it stays 0 until
        /// FillData has run.
        /// </summary>
        private uint m_pointsID;
        /// <summary>
        /// Holds the config's six Tank0..Tank5 strings in order, so a troop's Pos also picks its
        /// slot's required count here.
        /// </summary>
        private List<string> mCopyTankList = new List<string>();

        public UIInstancePointsDetaile()
        {
        }

        /// <summary>
        /// Wires click handlers for the close, challenge and both item buttons.
        /// </summary>
        public override void BindingEvent()
        {
            UIEventListenerEx.Get(this.m_closeButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickClose);
            UIEventListenerEx.Get(this.m_challengeButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickChallenge);
            UIEventListenerEx.Get(this.m_useItem1Button.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickUseItem1);
            UIEventListenerEx.Get(this.m_useItem2Button.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickUseItem2);
        }

        public override void CheckWidgets()
        {
        }

        private void FillCopyTankList(Config.LegionCopyInfo info)
        {
            // Cleared first so repeated FillData calls keep exactly six entries, matching
            // positions 0 to 5.
            this.mCopyTankList.Clear();
            this.mCopyTankList.Add(info.Tank0);
            this.mCopyTankList.Add(info.Tank1);
            this.mCopyTankList.Add(info.Tank2);
            this.mCopyTankList.Add(info.Tank3);
            this.mCopyTankList.Add(info.Tank4);
            this.mCopyTankList.Add(info.Tank5);
        }

        public void FillData()
        {
            // UIInstancePointsItem.OnClickItem sets this before it requests the point's info, so
            // this reads the point last clicked in the list.
            uint currentPointsID = Common.Singleton<Data.RoleGuildData>.Instance.InstanceData.CurrentPointsID;
            Config.LegionCopyInfo info = Common.Singleton<Config.ConfigManager>.Instance.LegionCopyConfig.GetInfo((uint) currentPointsID);
            this.m_titleLabel.text = info.Name;
            Global.SetAttackCopyCount(this.m_attackNumLabel);
            this.m_useItem1Button.isEnabled = false;
            this.m_useItem2Button.isEnabled = false;
            this.m_expLabel.text = $"{info.legionEXP}";
            this.m_boxLevelLabel.text = info.rewardName;
            Data.GuildInstancePointsData pointsData = Common.Singleton<Data.RoleGuildData>.Instance.InstanceData.GetPointsData((uint) currentPointsID);
            this.FillCopyTankList(info);
            // With no point data the troop widgets keep whatever they showed before; otherwise
            // every slot is hidden first and only slots that hold a troop are shown again.
            if (pointsData != null)
            {
                for (int i = 0; i < this.m_tankIconSpriteArray.Length; i++) Common.BitUnity.SetActiveSelf(this.m_tankIconSpriteArray[i].gameObject, false);
                for (int i = 0; i < this.m_tankNameLabelArray.Length; i++) Common.BitUnity.SetActiveSelf(this.m_tankNameLabelArray[i].gameObject, false);
                for (int i = 0; i < this.m_tankCountLabelArray.Length; i++) Common.BitUnity.SetActiveSelf(this.m_tankCountLabelArray[i].gameObject, false);
                for (int i = 0; i < this.m_tankATKLabelArray.Length; i++) Common.BitUnity.SetActiveSelf(this.m_tankATKLabelArray[i].gameObject, false);
                for (int i = 0; i < this.m_tankHPLabelArray.Length; i++) Common.BitUnity.SetActiveSelf(this.m_tankHPLabelArray[i].gameObject, false);
                List<Data.TroopData> troopDataList = pointsData.GetTroopDataList();
                using (List<Data.TroopData>.Enumerator enumerator = troopDataList.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        Data.TroopData current = enumerator.Current;
                        Config.TankAttrInfo tankAttrInfo = Common.Singleton<Config.ConfigManager>.Instance.TankAttrConfig.GetInfo(current.ID);
                        // Pos selects the slot in every widget array and in mCopyTankList, so two
                        // troops with the same Pos leave only the last one visible.
                        UISprite sprite = this.m_tankIconSpriteArray[(int) current.Pos];
                        sprite.atlas = AllAtlas.Instance.GetAtlas(tankAttrInfo.Icon);
                        sprite.spriteName = tankAttrInfo.Icon;
                        Common.BitUnity.SetActiveSelf(sprite.gameObject, true);
                        UILabel nameLabel = this.m_tankNameLabelArray[(int) current.Pos];
                        nameLabel.text = $"{tankAttrInfo.Name}";
                        Common.BitUnity.SetActiveSelf(nameLabel.gameObject, true);
                        UILabel countLabel = this.m_tankCountLabelArray[(int) current.Pos];
                        // The config string is split on '*' and its second piece is shown as the
                        // target count; e.g. pieces [X, 5] with Count 3 give "(3/5)".
                        List<string> tankParts = Global.AnalyzeStr(this.mCopyTankList[(int) current.Pos], '*');
                        countLabel.text = $"({current.Count}/{tankParts[1]})";
                        Common.BitUnity.SetActiveSelf(countLabel.gameObject, true);
                        UILabel atkLabel = this.m_tankATKLabelArray[(int) current.Pos];
                        atkLabel.text = $"{tankAttrInfo.Atk}";
                        Common.BitUnity.SetActiveSelf(atkLabel.gameObject, true);
                        UILabel hpLabel = this.m_tankHPLabelArray[(int) current.Pos];
                        hpLabel.text = $"{tankAttrInfo.MaxHp}";
                        Common.BitUnity.SetActiveSelf(hpLabel.gameObject, true);
                    }
                }
            }
            // Disables the challenge button once AttackNum reaches the shared cap
            // s_maxAttackCopyCount; e.g. with a cap of 3, AttackNum 3 disables it and 2 leaves it
            // enabled.
            if (Common.Singleton<Data.RoleGuildData>.Instance.InstanceData.AttackNum >= Data.GuildInstanceData.s_maxAttackCopyCount)
            {
                this.m_challengeButton.isEnabled = false;
            }
            else
            {
                this.m_challengeButton.isEnabled = true;
            }
            // Stored last so ShowEmbattleUI acts on the point whose data is on screen.
            this.m_pointsID = currentPointsID;
        }

        public override void Init()
        {
        }

        private void OnClickChallenge(GameObject go)
        {
            this.ShowEmbattleUI();
        }

        private void OnClickClose(GameObject go)
        {
            // Goes back to the instance point list view.
            Common.Singleton<UIManager>.Instance.ShowUI(UIType.InstancePoints);
        }

        private void OnClickUseItem1(GameObject go)
        {
        }

        private void OnClickUseItem2(GameObject go)
        {
        }

        public override void RegisterEvent()
        {
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Builds the enemy side of the battle setup screen from the stored point's troops; nothing
        /// happens if that point has no data.
        /// </summary>
        private void ShowEmbattleUI()
        {
            Data.GuildInstancePointsData pointsData = Common.Singleton<Data.RoleGuildData>.Instance.InstanceData.GetPointsData(this.m_pointsID);
            if (pointsData != null)
            {
                float factor = 0f;
                List<Data.TroopData> troopDataList = pointsData.GetTroopDataList();
                using (List<Data.TroopData>.Enumerator enumerator = troopDataList.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        Data.TroopData current = enumerator.Current;
                        // Power accumulates as a float over all troops; e.g. troops worth 1200 and
                        // 800.5 give 2000.5, which the ulong cast below truncates to 2000.
                        factor += Global.CalculateTankPower(current.ID, current.Count);
                    }
                }
                Config.LegionCopyInfo info = Common.Singleton<Config.ConfigManager>.Instance.LegionCopyConfig.GetInfo(this.m_pointsID);
                // Defender name, power and troops are filled before ShowAttackEmbattle opens the
                // screen, so it shows this point's data when it appears.
                Common.Singleton<UIManager>.Instance.NewEmbattleUI.FillDefenserData(info.Name, 1u, (ulong) factor);
                Common.Singleton<UIManager>.Instance.NewEmbattleUI.FillDefenserTroopData(troopDataList);
                Common.Singleton<UIManager>.Instance.NewEmbattleUI.ShowAttackEmbattle(this.m_pointsID, EEnemyType.GuildInstance);
            }
        }

        public override void Show()
        {
            base.Show();
            // Resets the troop scroll bar to 0 on every show so the panel does not keep the
            // previous scroll position.
            this.m_scrollView.verticalScrollBar.value = 0f;
        }
    }
}
