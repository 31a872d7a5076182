/*
 * Warns the player of an attack. After Deserialize, Process inserts the decoded attacker name into
 * the configured tip text with string.Format and shows it.
 */
using packet;
using System.IO;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCAttackAlarmHandler : HandlerBase
    {
        SCAttackAlarm m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCAttackAlarm();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            string tips = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo().underaAttackTips;
            FlyTips.ShowSingle(string.Format(tips, ConvertEx.UTF8ToStr(m_packet.AtkerName)));
        }
    }
}
