/*
 * Adds one new notice from the server to the role's notice data, then has the activity notice UI
 * refill its notice list.
 */
using Common;
using Data;
using packet;
using System.IO;
using Utility;

namespace Network.Handler
{
    //逻辑处理
    public class SCNewNonticeHandler : HandlerBase
    {
        SCNewNontice m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCNewNontice();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            // Index and read flag are copied as they are. Title and time arrive as UTF-8 bytes and
            // are decoded, and the time is kept as a string rather than parsed.
            NoticeBaseData data = new NoticeBaseData();
            data.Index = m_packet.Notice.Idx;
            data.Title = ConvertEx.UTF8ToStr(m_packet.Notice.Title);
            data.Time = ConvertEx.UTF8ToStr(m_packet.Notice.Time);//时间
            data.Readed = m_packet.Notice.Readed;

            //添加数据
            Common.Singleton<RoleNoticeData>.Instance.AddNoticeBaseData(data);

            Common.Singleton<UILogic.UIManager>.Instance.ActivityNoticeUI.RefillNoticeInfo();
        }
    }
}
