/*
 * Handles the reply to claiming a legion instance point's reward. On success it marks the
 * requested point as received and refreshes both instance UIs. A donation error shows the
 * not-enough tip, and other codes show a generic error. The wait popup is hidden after every
 * branch. Deserialize must run first.
 */
using System.IO;
using packet;
using Common;

namespace Network.Handler
{
    public class SCGetLegionCpyRewardBackHandler : HandlerBase
    {
        SCGetLegionCpyRewardBack m_packet;
        public SCGetLegionCpyRewardBackHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCGetLegionCpyRewardBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            uint code = (uint)m_packet.Code;
            if (code == (uint)SCGetLegionCpyRewardBack.ErrorCode.Success)
            {
                // The packet does not name the point; the id was stored locally when the request
                // was sent.
                uint pointid = Data.RoleGuildData.Instance.InstanceData.RequestRewardPointsID;

                Data.GuildInstancePointsData pointsData = Data.RoleGuildData.Instance.InstanceData.GetPointsData(pointid);
                if (pointsData != null)
                {
                    // Marked received before the UIs refresh, so both redraw with the new state.
                    pointsData.Receive = true;
                    UILogic.UIManager.Instance.InstanceListUI.InstanceDataChange();
                    UILogic.UIManager.Instance.InstancePointsUI.PointsDataChange(pointid);
                    // The pending id is cleared only when the point was found. If it was not
                    // found, the id stays set.
                    Data.RoleGuildData.Instance.InstanceData.RequestRewardPointsID = 0;
                }
            }
            else if ((uint)m_packet.Code == (uint)SCGetLegionCpyRewardBack.ErrorCode.DonationErr)
            {
                // A donation error reuses the single-config ExchangeNotEnoughTips text.
                Config.SingleInfo single = Config.ConfigManager.Instance.SingleConfig.GetInfo();
                UILogic.FlyTips.ShowSingle(single.ExchangeNotEnoughTips);
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCGetLegionCpyRewardBack, code);
            }
            UILogic.PopupManager.Instance.HidePopup(UILogic.PopupType.Wait);
        }
    }
}
