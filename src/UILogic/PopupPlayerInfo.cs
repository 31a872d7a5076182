/*
 * Shows another player's card for a map cell. FillData reads the cell's dynamic data at the given
 * coordinates and fills in the head, name, level with rank name, power and army name. Write mail
 * opens the mail composer addressed to the shown name and hides all popups.
 */
using System;
using Common;
using Data;
using UnityEngine;

namespace UILogic
{
    public class PopupPlayerInfo : PopupBase
    {
        public UISprite m_headSprite;
        public UILabel m_nameLabel;
        public UILabel m_levelLabel;
        public UILabel m_powerLabel;
        public UILabel m_armyNameLabel;
        public UIButton m_writeMailButton;
        public UIButton m_closeButton;

        public override void CheckWidgets()
        {
        }

        public override void Init()
        {
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(m_writeMailButton.gameObject).onClick = OnClickWriteMail;
            UIEventListenerEx.Get(m_closeButton.gameObject).onClick = OnClickClose;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
        }

        public void FillData(UInt32 coordX, UInt32 coordY)
        {
            CellDynamicData cellDynamicData = Common.Singleton<MapAreaData>.Instance.GetCellDynamicData(coordX, coordY);
            // Only cells of type 2 that carry player data are shown; otherwise an error is logged
            // and the widgets keep their previous contents.
            if (cellDynamicData.CellType != 2u)
            {
                Common.Output.Error("PopupPlayerInfo.FillData() data error!");
                return;
            }

            PlayerData playerData = cellDynamicData.PlayerData;
            if (playerData == null)
            {
                Common.Output.Error("PopupPlayerInfo.FillData() data error!");
                return;
            }

            string headName = Global.GetHeadSpriteName(playerData.Head);
            // The head atlas is picked by sprite name before the sprite name is set, so the sprite
            // resolves in that atlas.
            m_headSprite.atlas = AllAtlas.Instance.GetAtlas(headName);
            m_headSprite.spriteName = headName;
            m_nameLabel.text = playerData.Name;
            Config.RankInfo rankInfo = Common.Singleton<Config.ConfigManager>.Instance.RankConfig.GetInfo(playerData.Rank);
            // The level line combines the player's level with the name of the configured rank.
            m_levelLabel.text = string.Format("Lv.{0} {1}", playerData.Level, rankInfo.Name);
            m_powerLabel.text = string.Format("{0}{1}", string.Empty, playerData.Power);
            // An empty army name shows the configured placeholder in parentheses instead of a
            // blank.
            if (playerData.ArmyName == string.Empty)
            {
                Config.SingleInfo singleInfo = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
                m_armyNameLabel.text = string.Format("({0})", singleInfo.nilStr);
            }
            else
            {
                m_armyNameLabel.text = playerData.ArmyName;
            }
        }

        private void OnClickWriteMail(GameObject go)
        {
            // The recipient is taken from the name label, so FillData must have run first.
            Singleton<UIManager>.Instance.ReadWriteMailUI.WriteMail(ECloseRWGoto.PlayerInfo, m_nameLabel.text, null);
            Singleton<PopupManager>.Instance.HideAllPopup();
        }

        private void OnClickClose(GameObject go)
        {
            Hide();
            Reset();
        }
    }
}
