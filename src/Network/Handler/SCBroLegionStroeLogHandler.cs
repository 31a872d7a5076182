/*
 * Adds one guild depot log entry from a broadcast. The date and log type are copied, each
 * parameter is decoded from UTF-8 into the entry's parameter list, and the entry is stored before
 * the depot UI refills its log view.
 */
using System.IO;
using System.Collections.Generic;

using packet;
using Common;
using UILogic;
using Config;
using Data;

namespace Network.Handler
{
    public class SCBroLegionStroeLogHandler : HandlerBase
    {
        private SCBroLegionStroeLog m_packet = null;
        public SCBroLegionStroeLogHandler() : base() { ;}

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBroLegionStroeLog();
            MessageHandler.Deserialize<SCBroLegionStroeLog>(stream, m_packet);
        }

        public override void Process()
        {
            DepotLogData data = new DepotLogData();
            data.Date = m_packet.Log.Date;
            data.LogType = (EDepotLogType)m_packet.Log.Typ;
            List<string> dataList = data.GetParamList();
            // Parameters keep the packet's order, and an empty Param list gives an entry with no
            // parameters.
            foreach (byte[] itemData in m_packet.Log.Param)
            {
                string tmpStr = ConvertEx.UTF8ToStr(itemData);
                dataList.Add(tmpStr);
            }
            // 增加日志记录
            Singleton<RoleGuildDepotData>.Instance.AddLogData(data);
            // 通知仓库界面
            Singleton<UIManager>.Instance.GuildDepotUI.ReFillLogData();
        }
    }
}
