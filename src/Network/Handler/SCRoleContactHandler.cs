/*
 * Decodes the three UTF-8 contact fields into strings and hands them to the edit data popup, and
 * the QQ alone to the award select popup.
 */
using System.IO;
using Common;
using Data;
using UILogic;

namespace Network.Handler
{
    /// <summary>
    /// The contact details the player filled in (name, phone, QQ).
    /// </summary>
    public class SCRoleContactHandler : HandlerBase
    {
        private packet.SCRoleContact m_packet;

        public SCRoleContactHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCRoleContact();
            MessageHandler.Deserialize<packet.SCRoleContact>(stream, m_packet);
        }

        public override void Process()
        {
            string qq = ConvertEx.UTF8ToStr(m_packet.QQ);
            string name = ConvertEx.UTF8ToStr(m_packet.Name);
            string phone = ConvertEx.UTF8ToStr(m_packet.Phone);
            // FillData takes the fields in the order qq, name, phone, which differs from the order
            // they are decoded in.
            Singleton<PopupManager>.Instance.EditDataPopup.FillData(qq, name, phone);
            Singleton<PopupManager>.Instance.AwardSelectPopup.SetQQ(qq);
        }
    }
}
