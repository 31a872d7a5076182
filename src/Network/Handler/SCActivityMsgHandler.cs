/*
 * Forwards an activity message from the server. After Deserialize, Process decodes the UTF-8 info
 * text and passes the activity ID, message ID and text to ActivityManager first and then to Lua
 * through CallLuaMethod.
 */
using packet;
using System.IO;
using Data;
using Common;
using Logic;

namespace Network.Handler
{
    public class SCActivityMsgHandler : HandlerBase
    {
        SCActivityMessage m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCActivityMessage();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            uint actID = m_packet.ID;
            uint msgid = m_packet.MsgID;
            string info = ConvertEx.UTF8ToStr(m_packet.Info);
            Common.Singleton<ActivityManager>.Instance.OnServerEvent(actID, msgid, info);
            Common.Singleton<LuaScript.CallLuaMethod>.Instance.OnServerMessage(actID, msgid, info);
        }
    }
}
