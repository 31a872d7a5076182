/*
 * Handles the server's reply for one legion instance point. On success it refills that point's
 * troop list and opens the point detail screen. On a level error it shows the unlock level. Other
 * codes show a generic error. Every branch ends by hiding the wait popup, so it closes whatever
 * the result. Deserialize must run first.
 */
using System.IO;
using System.Collections.Generic;
using packet;
using Common;

namespace Network.Handler
{
    public class SCGetLegionCpyInfoBackHandler : HandlerBase
    {
        SCGetLegionCpyInfoBack m_packet;
        public SCGetLegionCpyInfoBackHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCGetLegionCpyInfoBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            uint code = (uint)m_packet.Code;
            if (code == (uint)SCGetLegionCpyInfoBack.ErrorCode.Success)
            {
                // The troops go into whichever point the instance data currently marks as current.
                Data.GuildInstancePointsData pointsData = Data.RoleGuildData.Instance.InstanceData.GetCurrentPointsData();
                // If there is no current point, the troop data is not refreshed, but the detail UI
                // is still filled and shown.
                if (pointsData != null)
                {
                    List<Data.TroopData> list = pointsData.GetTroopDataList();
                    // The list is cleared and refilled in place, so old troops never mix with new
                    // ones.
                    list.Clear();
                    foreach (SCGetLegionCpyInfoBack.TroopInfo info in m_packet.Troops)
                    {
                        Data.TroopData data = new Data.TroopData();
                        data.Pos = info.Pos;
                        data.ID = info.ID;
                        data.Count = info.Cnt;
                        list.Add(data);
                    }
                }
                UILogic.UIManager.Instance.InstancePointsDetaileUI.FillData();
                UILogic.UIManager.Instance.ShowUI(UILogic.UIType.InstancePointsDetaile);
            }
            else if ((uint)m_packet.Code == (uint)SCGetLegionCpyInfoBack.ErrorCode.LvlErr)
            {
                // The unlock level comes from the config of the point ID stored locally, not from
                // the packet.
                uint instanceID = Data.RoleGuildData.Instance.InstanceData.CurrentPointsID;
                Config.LegionCopyInfo info = Config.ConfigManager.Instance.LegionCopyConfig.GetInfo(instanceID);
                Config.SingleInfo single = Config.ConfigManager.Instance.SingleConfig.GetInfo();
                UILogic.FlyTips.ShowSingle(string.Format(single.supplyOpenTips, info.unlockLevel));
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCGetLegionCpyInfoBack, code);
            }
            // Runs after all three branches.
            UILogic.PopupManager.Instance.HidePopup(UILogic.PopupType.Wait);
        }
    }
}
