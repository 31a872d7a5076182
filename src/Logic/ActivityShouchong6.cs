/*
 * Shows or hides the recharge screen's first-recharge double marker with index 3 as server events
 * arrive. Init (1) turns it on, while a state change (2) or close (7) turns it off. Other server
 * codes and all client events are ignored.
 */
using Common;
using UILogic;
using Config;
using Network;
using UnityEngine;
using Logic;

namespace Logic
{
	public class ActivityShouchong6 : IActivityBase
	{
		public ActivityShouchong6() {}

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
			ui.SetFirstRechargeDoubleVisible(3u, true);
		}

		private void OnStateChange(string info)
		{
			var ui = Common.Singleton<UILogic.UIManager>.Instance.RechargeUI;
			// The info string is never parsed here, so any event 2 clears the marker.
			ui.SetFirstRechargeDoubleVisible(3u, false);
		}

		private void OnClose()
		{
			var ui = Common.Singleton<UILogic.UIManager>.Instance.RechargeUI;
			ui.SetFirstRechargeDoubleVisible(3u, false);
		}
	}
}
