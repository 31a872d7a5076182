/*
 * Edits the boss-war troop: Init sets up the embattle widget for the Boss target, and each Show
 * clears the widget, refills the tank dictionary and places the saved troop entries by position
 * before updating the lead count. Saving shows the wait popup and sends the selected tank list;
 * closing returns to the boss-war screen.
 */
using System.Collections.Generic;
using Data;
using System;
using UnityEngine;
using Common;
using Network;
using Config;

namespace UILogic
{
    public class UIBossWarSetTroop : UIBase
    {
        public UIButton CloseButton;            // 关闭按钮
        public UIButton SaveSetButton;          // 保存设置按钮
        public EmbattleScriptGO EmbattleGO;     // 编队信息

        public override void CheckWidgets()
        {
          
        }

        public override void Init()
        {
            EmbattleGO.Init(ESetTroopTarget.Boss);
        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(CloseButton.gameObject).onClick = OnClickClose;
            UIEventListenerEx.Get(SaveSetButton.gameObject).onClick = OnClickSaveSet;
        }

        public override void Show()
        {
            base.Show();

            SetRoleTroopData();
            EmbattleGO.SetLeadCount();
        }



        #region
        private void OnClickClose(GameObject go)
        {
            UIManager.Instance.ShowUI(UIType.BossWar);
        }

        private void OnClickSaveSet(GameObject go)
        {
            PopupManager.Instance.ShowPopup(PopupType.Wait);
            NetworkClient.Instance.SendMsgBossSetTroop(EmbattleGO.SelectedTankList);           
        }
        #endregion


        #region private

        private void SetRoleTroopData()
        {
            // The reset and dictionary refill come before the troops are placed, so earlier edits
            // do not carry over into the saved layout.
            EmbattleGO.ResetEmbattleData();
            Global.FillEmbattleNotSelectedTankDic();

            List<TroopData> troopDataList = BossWarData.Instance.GetSavedTroopList();
            foreach (TroopData troopData in troopDataList)
            {
                EmbattleGO.SetSingleArmyInfoByPos((int)troopData.Pos, troopData.ID, troopData.Count);
            }
        }
        #endregion
    }
}
