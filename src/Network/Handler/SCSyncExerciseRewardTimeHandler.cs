/*
 * Stores the exercise reward time sent by the server in the practice base data. No UI call is made
 * here.
 */
using System.IO;
using Network;
using packet;
using Common;

namespace Network.Handler
{
    public class SCSyncExerciseRewardTimeHandler : HandlerBase
    {
        private SCSyncExerciseRewardTime m_packet;

        public SCSyncExerciseRewardTimeHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCSyncExerciseRewardTime();
            MessageHandler.Deserialize<SCSyncExerciseRewardTime>(stream, m_packet);
        }

        public override void Process()
        {
            Singleton<Data.RolePracticeData>.Instance.BaseData.RewardTime = m_packet.RewardTime;
        }
    }
}
