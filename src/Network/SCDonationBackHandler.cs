/*
 * Handles the reply to a guild donation. On success it writes the server's DonationCnt for the
 * donated resource into the count dictionary obtained from RoleGuildScienceData. It then tells the
 * donate popup which resource type succeeded. Other codes become an error tip keyed by the message
 * ID.
 */
using System.IO;
using System.Collections.Generic;
using Common;
using Data;
using Scene;
using DataTable;
using UILogic;

namespace Network
{
    namespace Handler
    {
        public class SCDonationBackHandler : HandlerBase
        {
            private packet.SCDonationBack m_packet = null;

            public SCDonationBackHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCDonationBack();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                if (m_packet.Code == packet.SCDonationBack.ErrorCode.Success)
                {   // 捐献成功
                    // Writes go into whatever dictionary GetDonateCountDic returns. The indexer
                    // adds a missing key instead of throwing.
                    Dictionary<uint, uint> donateDic = Singleton<RoleGuildScienceData>.Instance.GetDonateCountDic();

                    // Each handled resource type maps to a fixed key from 2 to 6. For example,
                    // ResTypeIron with a DonationCnt of 7 stores donateDic[3] = 7.
                    switch (m_packet.ResType)
                    {
                        case packet.PBResType.ResTypeAmethyst:  // 晶能
                            donateDic[2] = m_packet.DonationCnt;
                            break;
                        case packet.PBResType.ResTypeIron:      // 钢材
                            donateDic[3] = m_packet.DonationCnt;
                            break;
                        case packet.PBResType.ResTypeHeavyOil:  // 重油
                            donateDic[4] = m_packet.DonationCnt;
                            break;
                        case packet.PBResType.ResTypeNickel:    // 镍矿
                            donateDic[5] = m_packet.DonationCnt;
                            break;
                        case packet.PBResType.ResTypeDU:
                            donateDic[6] = m_packet.DonationCnt;
                            break;
                        // An unlisted type only logs an error and leaves the dictionary untouched,
                        // and DonateSuccess below is still called.
                        default:
                            Output.Error(string.Format("SCDonationBackHandler.Process(), m_packet.ResType={0} is error", (uint)m_packet.ResType));
                            break;
                    }

                    Singleton<PopupManager>.Instance.DonatePopup.DonateSuccess((uint)m_packet.ResType);
                }
                else
                {   // 其它消息提示
                    FlyTips.ShowErrorCode(MsgID.SCDonationBack, (uint)m_packet.Code);
                }
            }
        }
    }
}
