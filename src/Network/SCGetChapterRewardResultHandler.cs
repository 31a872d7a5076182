/*
 * Handles the reply to a chapter reward box claim. A Code of 0 means success: the box at
 * RewardIndex in that chapter is marked in RoleCheckpointData and the chapter UI is told. Any
 * other code is passed to the error tip without a cast, keyed by the message ID.
 */
using System.IO;
using Common;
using Data;
using Scene;
using DataTable;
using UILogic;

namespace Network
{
    namespace Handler
    {
        public class SCGetChapterRewardResultHandler : HandlerBase
        {
            private packet.SCGetChapterRewardResult m_packet = null;

            public SCGetChapterRewardResultHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCGetChapterRewardResult();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                if (m_packet.Code == 0)
                {
                    Singleton<RoleCheckpointData>.Instance.SetBoxAwardState(m_packet.ChapterID, m_packet.RewardIndex);
                    Singleton<UIManager>.Instance.MinPointsUI.AwardBoxSuccess();
                }
                else
                {   // 其它消息提示
                    FlyTips.ShowErrorCode(MsgID.SCGetChapterRewardResult, m_packet.Code);
                }
            }
        }
    }
}
