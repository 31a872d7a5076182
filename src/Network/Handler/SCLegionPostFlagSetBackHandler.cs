/*
 * Renames a legion position after the server accepts the change. On success, the position index
 * and its UTF-8 decoded name are written to RoleGuildData, then the guild UI refreshes that index.
 * On failure, a floating error tip is shown.
 */
using System.IO;
using Network;
using Common;
using Common.Utils;
using Config;
using Data;
using Scene;
using UILogic;
using packet;

namespace Network.Handler
{
    public class SCLegionPostFlagSetBackHandler : HandlerBase
    {
        private packet.SCLegionPostFlagSetBack m_packet;

        public SCLegionPostFlagSetBackHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLegionPostFlagSetBack();
            MessageHandler.Deserialize<packet.SCLegionPostFlagSetBack>(stream, m_packet);
        }

        public override void Process()
        {
            if ((uint)m_packet.Code == (uint)Network.ErrorCode.None)
            {
                // Post is cast to int to match the index that both RoleGuildData and the guild UI
                // take.
                int index = (int)m_packet.Post;
                // The data store is changed first; the UI call that follows receives only the
                // index, not the name.
                Singleton<RoleGuildData>.Instance.ChangePosName(index, ConvertEx.UTF8ToStr(m_packet.Flag));
                Singleton<UIManager>.Instance.GuildUI.ChangePosName(index);
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCLegionPostFlagSetBack, (uint)m_packet.Code);
            }
        }
    }
}
