/*
 * Passes the seven-day levelling event's state, completion, claimed rewards and time left straight
 * to its screen, without storing them in a data singleton.
 */
using System.IO;
using Common;
using Data;
using UILogic;

namespace Network.Handler
{
    /// <summary>
    /// Login snapshot of the seven-day levelling event: state, completion, claimed rewards and time
    /// left.
    /// </summary>
    public class SCRoleLvlingInfoHandler : HandlerBase
    {
        private packet.SCRoleLvlingInfo m_packet;

        public SCRoleLvlingInfoHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCRoleLvlingInfo();
            MessageHandler.Deserialize<packet.SCRoleLvlingInfo>(stream, m_packet);
        }

        public override void Process()
        {
            // The packet's State is cast to uint for FillData.
            Singleton<UIManager>.Instance.SevenDaysAwardUI.FillData((uint)m_packet.State, m_packet.CompleteRate, m_packet.RewardRate, m_packet.SurplusTime);
            // Runs after FillData, so the icon effect reflects the state that was just filled in.
            Singleton<UIManager>.Instance.SevenDaysAwardUI.RefreshIconEffect();
        }
    }
}
