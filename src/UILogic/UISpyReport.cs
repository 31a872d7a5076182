/*
 * Fills and drives the spy report panel from a PBReport. ShowReport shows the panel, records where
 * closing should return to, checks the report and then fills the target, resource and defender
 * troop widgets. Reports with ResID 0 get the plunder panel and the army name. Any other report is
 * looked up as a world building and gets the output panel, with a computed output figure and a
 * gather line. The target coordinates and report index saved by ShowReport are what the attack and
 * delete handlers use later. Closing shows Main or Mail, hides the panel and runs Reset, which
 * clears the six troop slots for the next report.
 */
using UnityEngine;
using System.Collections.Generic;
using Config;
using Data;
using Common;
using Scene;
using Logic;
using Network;

namespace UILogic
{
    public class UISpyReport : UIBase
    {
        // info panel
        public UISprite m_targetInfoPanel;
        public UILabel m_spySiteLabel;
        public UILabel m_spyCoordLabel;
        public UILabel m_spyTimeLabel;
        public UILabel m_defenderLabel;

        public UISprite m_outputInfoPanel;
        public UILabel m_outputDescLabel;
        public UILabel m_gatherDescLabel;

        public UISprite m_plunderInfoPanel;
        public UILabel m_plunderIronLabel;
        public UILabel m_plunderHeavyOilLabel;
        public UILabel m_plunderNickelLabel;
        public UILabel m_plunderDULabel;
        public UILabel m_plunderAmethystLabel;

        public UISprite m_troopInfoPanel;
        public UISprite[] m_tankIconSpriteArray;
        public UILabel[] m_tankDescLabelArray;
        public UISprite[] m_tankGroundSpriteArray;

		public UIButton m_attackButton;
		public UIButton m_deleteButton;
		public UIButton m_closeButton;

        /// <summary>
        /// Zero-based target coordinates saved by ShowReport; the coordinate label shows them plus
        /// one, while TargetPositioning and OnEnterWorldScene use them as they are.
        /// </summary>
        private uint m_targetCoordX;
        private uint m_targetCoordY;
        /// <summary>
        /// Report index taken from the report header; OnClickDelete sends it to the server and uses
        /// it to remove the matching entry from the mail list.
        /// </summary>
        private uint mIndex;
        /// <summary>
        /// Decides which UI CloseUI opens before hiding this panel; ShowReport overwrites it on
        /// every call, with Main as the default argument.
        /// </summary>
        private ECloseSpyGotoUI mCloseSpyGotoUI = ECloseSpyGotoUI.Main;

        public override void CheckWidgets()
        {

        }

        public override void Init()
        {

        }

        public override void BindingEvent()
        {
            UIEventListenerEx.Get(m_attackButton.gameObject).onClick = OnClickAttack;
            UIEventListenerEx.Get(m_deleteButton.gameObject).onClick = OnClickDelete;
            UIEventListenerEx.Get(m_closeButton.gameObject).onClick = OnClickClose;
        }

        /// <summary>
        /// Hides the icon, label and ground sprite of slots 0 to 5, so each of the three arrays
        /// must hold at least six entries or this throws IndexOutOfRangeException. ShowReport does
        /// not hide icons and labels itself, so it relies on this running through CloseUI between
        /// reports.
        /// </summary>
        public override void Reset()
        {
            for (int i=0; i<6; ++i)
            {
                UISprite iconSprite = m_tankIconSpriteArray[i];
				Common.BitUnity.SetActiveSelf(iconSprite.gameObject, false);

                UILabel descLabel = m_tankDescLabelArray[i];
				Common.BitUnity.SetActiveSelf(descLabel.gameObject, false);

                UISprite groundSprite = m_tankGroundSpriteArray[i];
				Common.BitUnity.SetActiveSelf(groundSprite.gameObject, false);
            }
        }

        public override void RegisterEvent()
        {

        }

        public void ShowReport(PBReport pBReport, ECloseSpyGotoUI ui = ECloseSpyGotoUI.Main)
        {
            // The panel is shown and the close target stored before the data check below, so on
            // bad data the method only logs and returns without filling anything.
            Common.Singleton<UIManager>.Instance.ShowUI(UIType.SpyReport);

            mCloseSpyGotoUI = ui;

            Data.SpyReport spyReport = pBReport.Spy;

            if (null == pBReport.Base || null == spyReport || null == spyReport.Info || null == spyReport.Res)
            {
                Output.Error("UISpyReport.FillData() data error!");
                return;
            }

			mIndex = pBReport.Base.Index;

			// A ResID of 0 takes the plunder branch: the site label comes from the target name
			// plus the army name, the attack button depends on the army, and the five plunder
			// amounts are filled. Any other ResID is looked up in WorldBuildingConfig and takes
			// the output branch.
			if (spyReport.Res.ResID == 0)
            {
                string armyName = spyReport.Info.TargetArmy;
                if (armyName == string.Empty)
                {
                    m_spySiteLabel.text = spyReport.Info.TargetName;
                }
                else
                {
					m_spySiteLabel.text = string.Format("{0}({1})", spyReport.Info.TargetName, armyName);
                }

                // 如果是自己的军团, 就不显示进攻按钮
				if ((spyReport.Info.TargetArmyID == RoleBaseData.Instance.ArmyID)
                    &&(spyReport.Info.TargetArmyID > 0))
                {
					// The extra TargetArmyID > 0 check means an army ID of 0 never counts as the
					// player's own army, so in that case the button stays visible.
					BitUnity.SetActiveSelf(m_attackButton.gameObject, false);
                }
                else
                {
					BitUnity.SetActiveSelf(m_attackButton.gameObject, true);
                }

				m_plunderIronLabel.text = string.Format("{0}", spyReport.Res.Res.Iron);
				m_plunderHeavyOilLabel.text = string.Format("{0}", spyReport.Res.Res.HeavyOil);
				m_plunderNickelLabel.text = string.Format("{0}", spyReport.Res.Res.Nickel);
				m_plunderDULabel.text = string.Format("{0}", spyReport.Res.Res.DU);
				m_plunderAmethystLabel.text = string.Format("{0}", spyReport.Res.Res.Amethyst);

				BitUnity.SetActiveSelf(m_plunderInfoPanel.gameObject, true);
				BitUnity.SetActiveSelf(m_outputInfoPanel.gameObject, false);
			} 
			else
			{
				// The result is used without a null check, so ResID must exist in
				// WorldBuildingConfig.
				WorldBuildingInfo worldBuildingInfo = ConfigManager.Instance.WorldBuildingConfig.GetInfo((uint)spyReport.Res.ResID);
                m_spySiteLabel.text = string.Format("{0}Lv.{1}", spyReport.Info.TargetName, worldBuildingInfo.level);
				BitUnity.SetActiveSelf(m_attackButton.gameObject, true);

				SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
				string outputDesc = singleInfo.spyOutputDesc;
				VIPInfo vliInfo = ConfigManager.Instance.VIPConfig.GetInfo(RoleBaseData.Instance.VIP);
				// The figure is output times (1 + VIP WorldResCollectSpeedUp) times 3600. For
				// example, output 2 with a speed-up of 0.5 gives 2 * 1.5 * 3600 = 10800.
				// spyOutputDesc takes the resource name as {0} and this figure as {1}.
				m_outputDescLabel.text = string.Format(outputDesc, worldBuildingInfo.resName, worldBuildingInfo.output * (1 + vliInfo.WorldResCollectSpeedUp)*3600);

				string gatherDesc = singleInfo.spyGatherDesc;
				// Only the first resource above zero is shown, checked in the order iron, heavy
				// oil, nickel, DU, amethyst; if all are zero the gather line is hidden.
				if (spyReport.Res.Res.Iron > 0)
				{
					m_gatherDescLabel.text = string.Format(gatherDesc, worldBuildingInfo.resName, spyReport.Res.Res.Iron);
					BitUnity.SetActiveSelf(m_gatherDescLabel.gameObject, true);
				}
				else if (spyReport.Res.Res.HeavyOil > 0)
				{
					m_gatherDescLabel.text = string.Format(gatherDesc, worldBuildingInfo.resName, spyReport.Res.Res.HeavyOil);
					BitUnity.SetActiveSelf(m_gatherDescLabel.gameObject, true);
				}
				else if (spyReport.Res.Res.Nickel > 0)
				{
					m_gatherDescLabel.text = string.Format(gatherDesc, worldBuildingInfo.resName, spyReport.Res.Res.Nickel);
					BitUnity.SetActiveSelf(m_gatherDescLabel.gameObject, true);
				}
				else if (spyReport.Res.Res.DU > 0)
				{
					m_gatherDescLabel.text = string.Format(gatherDesc, worldBuildingInfo.resName, spyReport.Res.Res.DU);
					BitUnity.SetActiveSelf(m_gatherDescLabel.gameObject, true);
				}
				else if (spyReport.Res.Res.Amethyst > 0)
				{
					m_gatherDescLabel.text = string.Format(gatherDesc, worldBuildingInfo.resName, spyReport.Res.Res.Amethyst);
					BitUnity.SetActiveSelf(m_gatherDescLabel.gameObject, true);
				}
				else
				{
					BitUnity.SetActiveSelf(m_gatherDescLabel.gameObject, false);
				}

				BitUnity.SetActiveSelf(m_outputInfoPanel.gameObject, true);
				BitUnity.SetActiveSelf(m_plunderInfoPanel.gameObject, false);
			}
				
			m_targetCoordX = spyReport.Info.X;
			m_targetCoordY = spyReport.Info.Y;

			// Shown one-based: stored X 9 and Y 4 appear as "10,5".
			m_spyCoordLabel.text = string.Format("{0},{1}", m_targetCoordX + 1, m_targetCoordY + 1);
			m_spyTimeLabel.text = pBReport.Base.Time;

			// An empty defender name shows the configured nilStr in brackets instead.
			if (spyReport.Info.Defender == string.Empty)
			{
				SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
				m_defenderLabel.text = string.Format("({0})", singleInfo.nilStr);
			}
			else
			{
				m_defenderLabel.text = spyReport.Info.Defender;
			}

            // All ground sprites are hidden before the defense troops are placed; icons and labels
            // are only cleared by Reset.
            foreach (UISprite sprite in m_tankGroundSpriteArray)
            {
				BitUnity.SetActiveSelf(sprite.gameObject, false);
            }

            List<PBTroopInfo> list = spyReport.GetDefenseTroopInfoList();

            // Each troop's Pos indexes the three slot arrays directly, so it must be below their
            // length. Slots with no troop keep the hidden state set above and by Reset.
            foreach (PBTroopInfo pbTroopInfo in list)
            {
				TankAttrInfo tankAttrInfo = ConfigManager.Instance.TankAttrConfig.GetInfo(pbTroopInfo.ID);

                UISprite iconSprite = m_tankIconSpriteArray[pbTroopInfo.Pos];
                iconSprite.gameObject.SetActive(true);
                iconSprite.spriteName = tankAttrInfo.Icon;

                UISprite groundSprite = m_tankGroundSpriteArray[pbTroopInfo.Pos];
                groundSprite.gameObject.SetActive(true);
				groundSprite.atlas = AllAtlas.Instance.GetAtlas(tankAttrInfo.BgIcon);
				groundSprite.spriteName = tankAttrInfo.BgIcon;
				BitUnity.SetActiveSelf(groundSprite.gameObject, true);

                UILabel tankDescLabel = m_tankDescLabelArray[pbTroopInfo.Pos];
                tankDescLabel.text = string.Format("{0}({1})", tankAttrInfo.Name, pbTroopInfo.Count);

				BitUnity.SetActiveSelf(tankDescLabel.gameObject, true);
            }
        }

        private void OnClickAttack(GameObject go)
        {
            TargetPositioning();
        }

		/// <summary>
		/// If the world scene is already current, the map jumps straight to the target. Otherwise
		/// the coordinates are first written to RoleBaseData, and the scene change popup is given
		/// OnEnterWorldScene as its callback.
		/// </summary>
		private void TargetPositioning()
		{
			if (Singleton<SceneManager>.Instance.CurrSceneType == SceneType.World)
			{
				OnEnterWorldScene();
			}
			else
			{
                RoleBaseData.Instance.CurrentCoordX = m_targetCoordX;
                RoleBaseData.Instance.CurrentCoordY = m_targetCoordY;
				Common.Singleton<PopupManager>.Instance.ChangeScenePopup.ShowChange(SceneType.World, OnEnterWorldScene, true);
			}
		}

		/// <summary>
		/// Shows Main, then asks both MapAreaManager and WorldMap to position on the saved target;
		/// the coordinates are cast to int for MapAreaManager.
		/// </summary>
		private void OnEnterWorldScene()
		{
			Common.Singleton<UIManager>.Instance.ShowUI(UIType.Main);
			Common.Singleton<MapAreaManager>.Instance.ViewCoord ((int)m_targetCoordX, (int)m_targetCoordY);
			Common.Singleton<WorldMap>.Instance.Positioning(m_targetCoordX, m_targetCoordY);
		}

        /// <summary>
        /// Sends the delete request and removes the same index from the mail list without waiting
        /// for a reply, then closes.
        /// </summary>
        private void OnClickDelete(GameObject go)
        {
			Common.Singleton<NetworkClient>.Instance.SendMsgReportDel(mIndex);
			Common.Singleton<UIManager>.Instance.MailUI.RemoveReportItem(mIndex);
            CloseUI();
        }

        private void OnClickClose(GameObject go)
        {
            CloseUI();
        }

        /// <summary>
        /// Any close target other than Main or Mail opens no UI. Hide runs before Reset, so the
        /// slots are cleared after the panel is gone.
        /// </summary>
        private void CloseUI()
        {
            switch (mCloseSpyGotoUI)
            {
                case ECloseSpyGotoUI.Main:
                    Common.Singleton<UIManager>.Instance.ShowUI(UIType.Main);
                    break;
                case ECloseSpyGotoUI.Mail:
                    Common.Singleton<UIManager>.Instance.ShowUI(UIType.Mail);
                    break;
                default:
                    break;
            }

            Hide();
            Reset();
        }
    }
}
