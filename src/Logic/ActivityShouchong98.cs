/*
 * Keeps the recharge screen's first-recharge double marker with index 6 in step with server
 * events. It is shown on init (1) and hidden on a state change (2) or close (7). Unlisted server
 * codes and all client events pass through untouched.
 */
using Common;
using UILogic;
using Config;
using Network;
using UnityEngine;
using Logic;

namespace Logic
{
	public class ActivityShouchong98 : IActivityBase
	{
		public ActivityShouchong98() {}

		public void OnServerEvent(uint ent, string info)
		{
			switch (ent)
			{
			case 1:
				OnInit(info);
				break;
			case 2:
				OnStateChange(info);
				break;
			case 7:
				OnClose();
				break;
			}
		}

		public void OnClientEvent(uint ent, string info)
		{}

		private void OnInit(string info)
		{
			var ui = Common.Singleton<UILogic.UIManager>.Instance.RechargeUI;
			ui.SetFirstRechargeDoubleVisible(6u, true);
		}

		private void OnStateChange(string info)
		{
			var ui = Common.Singleton<UILogic.UIManager>.Instance.RechargeUI;
			// The info string is unused, so every event 2 hides the marker.
			ui.SetFirstRechargeDoubleVisible(6u, false);
		}

		private void OnClose()
		{
			var ui = Common.Singleton<UILogic.UIManager>.Instance.RechargeUI;
			ui.SetFirstRechargeDoubleVisible(6u, false);
		}
	}
}
