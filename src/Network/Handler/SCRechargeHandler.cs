/*
 * Handles the server's answer to a recharge. A nonzero Code causes no action at all.
 */
using System;
using System.IO;
using UnityEngine;
using Common;
using UILogic;
using Config;

namespace Network.Handler
{
    public class SCRechargeHandler : HandlerBase 
    {
        private packet.SCRecharge m_packet;
        
        public SCRechargeHandler ()
        {}

        public override void Deserialize (MemoryStream stream) 
        {
            m_packet = new packet.SCRecharge ();
            MessageHandler.Deserialize<packet.SCRecharge> (stream, m_packet);
        }

        public override void Process () 
        {
            if (m_packet.Code.Equals(0)) 
            {
                // For this one channel ID, which is compared as a string, a successful payment
                // passes OrderId and SubmitTime to the Android "Pay" method. A null or empty order
                // ID does nothing. Every other channel shows the recharge success screen directly.
                if (m_packet.ChannelId.Equals("1000004"))
                {
                    if (!string.IsNullOrEmpty(m_packet.OrderId))
                    {
                        CallAndroidMethod.CallMethod("Pay", m_packet.OrderId,m_packet.SubmitTime);
                    }
                }
                else
                {
                    Singleton<UIManager>.Instance.RechargeUI.RechargeSuccess();
                }
            }
        }
    }
}
