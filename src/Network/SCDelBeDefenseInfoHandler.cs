/*
 * Removes a garrison entry that the server reports as gone. The UTF-8 key is decoded once and used
 * for both the data store and the garrison popup, so the two are keyed identically. After removal,
 * a count of zero hides the station troops icon; this handler only hides that icon and never shows
 * it. Deserialize must run before Process.
 */
using System.IO;
using Common;
using Data;
using Scene;
using DataTable;
using UILogic;

namespace Network
{
    namespace Handler
    {
        public class SCDelBeDefenseInfoHandler : HandlerBase
        {
            private packet.SCDelBeDefenseInfo m_packet = null;

            public SCDelBeDefenseInfoHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCDelBeDefenseInfo();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);
                string key = ConvertEx.UTF8ToStr(m_packet.Key);
                Singleton<RoleStationTroopsData>.Instance.DeleteData(key);
                Singleton<PopupManager>.Instance.StationTroopsPopup.DeleteItem(key);

                // 删除驻防部队成功
                if (Singleton<RoleStationTroopsData>.Instance.GetCount() == 0)
                {   // 已经没有驻防部队了
                    Singleton<UIManager>.Instance.MainUI.FuncIconScript.SetStationTroopsVisible(false);
                }
            }
        }
    }
}
