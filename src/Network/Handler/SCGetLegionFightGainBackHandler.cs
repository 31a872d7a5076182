/*
 * Adds each legion fight buff in the reply to the army war data by index and level, then tells the
 * army war UI. It does not check a result code, and an empty list only triggers the UI call.
 */
using System.IO;
using packet;
using Common;

namespace Network.Handler
{
    public class SCGetLegionFightGainBackHandler : HandlerBase
    {
        SCGetLegionFightGainBack m_packet;
        public SCGetLegionFightGainBackHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCGetLegionFightGainBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            foreach (SCGetLegionFightGainBack.GainParam param in m_packet.Gains)
            {
                // Each gain is added one at a time; how a repeated index is treated depends on
                // AddBuffData.
                Data.ArmyWarData.Instance.AddBuffData(param.Idx, param.Lvl);
            }
            UILogic.UIManager.Instance.ArmyWarUI.AskArmyWarBuffSuccess();
        }
    }
}
