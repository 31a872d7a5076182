/*
 * On a successful building-slot purchase, adds one to the role's BuildSeatCount and tells the main
 * UI; failures show an error tip.
 */
using UnityEngine;
using System.IO;
using packet;
using Common;
using Config;
using Data;
using Logic;
using UILogic;
using Network;
 
namespace Network.Handler
{
    public class SCBuyBuildingPosBackHandler : HandlerBase
    {
         private SCBuyBuildingPosBack m_packet;
 
        public override void Deserialize(MemoryStream stream)
        {
                m_packet = new SCBuyBuildingPosBack();
                MessageHandler.Deserialize(stream, m_packet);
        }
 
        public override void Process()
        {
            if (m_packet.Code == SCBuyBuildingPosBack.ErrorCode.NoError)
            {
                // The count is raised locally, so each success reply adds exactly one slot.
                Singleton<RoleBaseData>.Instance.BuildSeatCount += 1;
                Singleton<UIManager>.Instance.MainUI.BuyBuildPosSuccess();
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCBuyBuildingPosBack, (uint)m_packet.Code);
            }
        }
    }
}
