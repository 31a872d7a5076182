/*
 * Stores the new VIP experience in RoleBaseData, then refreshes the recharge screen's VIP tips and
 * the VIP screen's progress. The value is written before either refresh runs.
 */
using System.IO;
using Common;
using Data;
using LuaScript;
using ProtoBuf;

namespace Network.Handler
{
    public class SCVipExpChangeHandler : HandlerBase
    {
        private packet.SCVipExpChange m_packet;

        public SCVipExpChangeHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCVipExpChange();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
           Singleton<RoleBaseData>.Instance.VipExp = m_packet.VipExp;
           Singleton<UILogic.UIManager>.Instance.RechargeUI.SetRechargeVIPTips();
           Singleton<UILogic.UIManager>.Instance.VIPUI.SetVIPProgress();
        }
    }
}
