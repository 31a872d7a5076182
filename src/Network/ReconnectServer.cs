#region Header

/**
 * 名称：断线重连
 **/

#endregion Header

using System.Collections.Generic;
using UnityEngine;

namespace Network
{
    /// <summary>
    /// After the connection is lost: connects again to the last address, logs in with the stored
    /// session (CSLoginBySession, answered by SCLoginBack ... SCLoginOver) and then gets the base
    /// data again (CSGetBaseData, answered ... SCWelcome). ReconnectState is set while this runs,
    /// so those handlers stay quiet instead of starting a fresh login.
    /// </summary>
    public class ReconnectServer : Common.Singleton<ReconnectServer>
    {
        private bool m_reconnectState = false;

        /** 是否正在断线重连 */
        public bool ReconnectState
        {
            get { return m_reconnectState; }
            set { m_reconnectState = value; }
        }

        /** 连接断开: 开始重连 */
        public void OnDisconnected()
        {
            // Without a session there is nothing to log in again with: the login screen connects
            // anew by itself.
            if (string.IsNullOrEmpty(Data.SessionData.Session))
            {
                return;
            }

            m_reconnectState = true;
            UILogic.FlyTips.ShowWarming(Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo().disconnectTips);
            Common.Singleton<UILogic.PopupManager>.Instance.ShowPopup(UILogic.PopupType.Wait);
            Common.Singleton<NetworkClient>.Instance.Reconnect();
        }

        /** 重连成功: 用session重新登录 */
        public void OnReconnect()
        {
            Common.Singleton<NetworkClient>.Instance.SendMsgLoginBySession();
        }

        /** session登录完成: 重新获取基础数据 */
        public void OnLoginBySessionFinish()
        {
            // The base data fills the queues, the role screen's building rows, the marches, alarms
            // and garrisons again by adding to what they hold, as at login when they are empty: what
            // the last connection left goes first, the marches, alarms and garrisons as their end
            // messages take them (SCActionEnd, SCAlarmEnd, SCBeDefenseEnd).
            Common.Singleton<Data.RoleQueuesData>.Instance.ClearQueuesData();
            Common.Singleton<UILogic.UIManager>.Instance.RoleInfoUI.mBuildGridScript.HideAllItem();
            foreach (uint index in new List<uint>(Common.Singleton<Data.RolePerformTaskData>.Instance.GetPerformTaskDataDict().Keys))
            {
                Common.Singleton<Data.RolePerformTaskData>.Instance.DeletePerformTaskData(index);
                Common.Singleton<UILogic.UIManager>.Instance.EmbattleUI.DeletePerformTaskItem(index);
                Common.Singleton<UILogic.UIManager>.Instance.MainUI.TroopProgressUI.DeletePerformTaskItem(index);
            }
            UILogic.PopupWarning warningPopup = Common.Singleton<UILogic.PopupManager>.Instance.WarningPopup;
            foreach (UILogic.UIWarningItem item in warningPopup.mGrid.GetComponentsInChildren<UILogic.UIWarningItem>(true))
            {
                warningPopup.RemoveWarning(item.WarningIndex);
            }
            UILogic.PopupStationTroops stationTroopsPopup = Common.Singleton<UILogic.PopupManager>.Instance.StationTroopsPopup;
            foreach (UILogic.UIStationTroopsItem item in stationTroopsPopup.m_troopsGrid.GetComponentsInChildren<UILogic.UIStationTroopsItem>(true))
            {
                Common.Singleton<Data.RoleStationTroopsData>.Instance.DeleteData(item.Key);
                stationTroopsPopup.DeleteItem(item.Key);
            }
            Common.Singleton<NetworkClient>.Instance.SendMsgGetBaseData();
        }

        /** 基础数据获取完成: 重连结束 */
        public void OnGetBaseDataFinish()
        {
            m_reconnectState = false;
            Common.Singleton<UILogic.PopupManager>.Instance.HidePopup(UILogic.PopupType.Wait);
            // The main screen stays up over the new queue entries: its tank shortcut follows them.
            Common.Singleton<UILogic.UIManager>.Instance.MainUI.SetProductionTankInfo();
        }
    }
}
