/*
 * Drives the first-recharge double marker with index 5 on the recharge screen from server activity
 * events. Server event 1 (init) shows the marker, and events 2 (state change) and 7 (close) hide
 * it. Client events and any other server event codes do nothing.
 */
using Common;
using UILogic;
using Config;
using Network;
using UnityEngine;
using Logic;

namespace Logic
{
	public class ActivityShouchong50 : IActivityBase
	{
		public ActivityShouchong50() {}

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
			ui.SetFirstRechargeDoubleVisible(5u, true);
		}

		private void OnStateChange(string info)
		{
			var ui = Common.Singleton<UILogic.UIManager>.Instance.RechargeUI;
			// The payload is not read, so every state change hides the marker.
			ui.SetFirstRechargeDoubleVisible(5u, false);
		}

		private void OnClose()
		{
			var ui = Common.Singleton<UILogic.UIManager>.Instance.RechargeUI;
			ui.SetFirstRechargeDoubleVisible(5u, false);
		}
	}
}
