/*
 * Loads the list of legion instances into the instance data and opens the instance list screen. On
 * success it also closes the welcome popup if it is open. Any code hides the wait popup at the
 * end, and a failure shows the error code. Deserialize must run first.
 */
using System.IO;
using UnityEngine;
using packet;
using Common;

namespace Network.Handler
{
    public class SCGetLegionCpysInfoBackHandler : HandlerBase
    {
        SCGetLegionCpysInfoBack m_packet;
        public SCGetLegionCpysInfoBackHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCGetLegionCpysInfoBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == SCGetLegionCpysInfoBack.ErrorCode.Success)
            {
                // The attack count is stored before SetInstanceData and before the UI fill, so
                // FillData sees both.
                Data.RoleGuildData.Instance.InstanceData.AttackNum = m_packet.CpyCnt;
                // OpenInfo, RateInfo and MemRateInfo are cast to int before they are passed on.
                Data.RoleGuildData.Instance.InstanceData.SetInstanceData((int)m_packet.OpenInfo, (int)m_packet.RateInfo, (int)m_packet.MemRateInfo, m_packet.CpyInfo);
                UILogic.UIManager.Instance.InstanceListUI.FillData();
                UILogic.UIManager.Instance.ShowUI(UILogic.UIType.InstanceList);

                // The welcome popup is hidden only when it is showing.
                if (UILogic.PopupManager.Instance.IsShow(UILogic.PopupType.Welcome))
                {
                    UILogic.PopupManager.Instance.HidePopup(UILogic.PopupType.Welcome);
                }
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCGetLegionCpysInfoBack, (uint)m_packet.Code);
            }
            UILogic.PopupManager.Instance.HidePopup(UILogic.PopupType.Wait);
        }
    }
}
