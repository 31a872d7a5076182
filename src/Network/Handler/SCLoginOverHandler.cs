/*
 * Finishes the login sequence. During a reconnect, it hands control back to ReconnectServer;
 * otherwise it records a LOGIN_END analytics event and moves the game state machine to Loading.
 */
using System.IO;
using Common;
using Network;
using packet;

namespace Network.Handler
{
    public class SCLoginOverHandler : HandlerBase
    {
        private packet.SCLoginOver m_packet;

        public SCLoginOverHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLoginOver();
            MessageHandler.Deserialize<packet.SCLoginOver>(stream, m_packet);
        }

        public override void Process()
        {
            // SCLoginBackHandler reads this same reconnect flag, so during a reconnect both
            // replies skip the first-login path.
            if (Singleton<ReconnectServer>.Instance.ReconnectState)
            {
                Singleton<ReconnectServer>.Instance.OnLoginBySessionFinish();
            }
            else
            {
                Singleton<Common.Upload>.Instance.EventAnalytics(Common.EventType.LOGIN_END, string.Empty);
                Singleton<GameState.GameStateManager>.Instance.ChangeGameState(GameState.StateType.Loading);
            }
        }
    }
}
