/*
 * Handles the reply to an equip-part request. On success it tells the part info popup the part is
 * equipped and plays the promote sound. Any other code shows an error tip keyed by the message ID
 * and plays no sound. Deserialize must fill m_packet before Process reads it.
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
        public class SCEquipPartBackHandler : HandlerBase
        {
            private packet.SCEquipPartBack m_packet = null;

            public SCEquipPartBackHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCEquipPartBack();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                if (m_packet.Code == packet.SCEquipPartBack.ErrorCode.Success)
                {   // 装备装配成功
                    Singleton<PopupManager>.Instance.PartInfoPopup.EquipPartSuccess();
                    Singleton<SoundManager>.Instance.PlayPromote();
                }
                else
                {   // 其它消息提示
                    FlyTips.ShowErrorCode(MsgID.SCEquipPartBack, (uint)m_packet.Code);
                }
            }
        }
    }
}
