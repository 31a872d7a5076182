/*
 * On a successful checkpoint attack reply, notifies the embattle UI and then saves the current
 * troop layout locally; failures show an error tip and save nothing.
 */
using UnityEngine;
using System.IO;
using packet;
using Common;
using Config;
using Data;
using UILogic;
 
namespace Network.Handler
{
    public class SCCheckpointBackHandler : HandlerBase
    {
        private SCCheckpointBack m_packet;
 
        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCCheckpointBack();
            MessageHandler.Deserialize(stream, m_packet);
        }
 
        public override void Process()
        {
            if (m_packet.Code == SCCheckpointBack.ErrorCode.NoError)
            {
                Singleton<UIManager>.Instance.NewEmbattleUI.AttackBack();
                // Saving runs only after the server accepts the attack, so a rejected attempt
                // leaves the stored layout unchanged.
                SaveEmbattle.Instance.SaveTroopsDataToLocal();
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCCheckpointBack, (uint)m_packet.Code);
            }
        }
    }
}
