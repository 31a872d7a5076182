using System.IO;
using Common;
using Data;
using UILogic;

namespace Network.Handler
{
    /// <summary>
    /// Login snapshot of the system notices (summaries; a body is asked for when one is opened).
    /// </summary>
    public class SCRoleNoticeHandler : HandlerBase
    {
        private packet.SCRoleNotice m_packet;

        public SCRoleNoticeHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCRoleNotice();
            MessageHandler.Deserialize<packet.SCRoleNotice>(stream, m_packet);
        }

        public override void Process()
        {
            RoleNoticeData roleNotice = Singleton<RoleNoticeData>.Instance;
            roleNotice.ClearNoticeData();
            foreach (packet.PBNotice notice in m_packet.Notices)
            {
                NoticeBaseData data = new NoticeBaseData();
                data.Index = notice.Idx;
                data.Title = ConvertEx.UTF8ToStr(notice.Title);
                data.Time = ConvertEx.UTF8ToStr(notice.Time);
                data.Readed = notice.Readed;
                roleNotice.AddNoticeBaseData(data);
            }
            Singleton<UIManager>.Instance.ActivityNoticeUI.RefillNoticeInfo();
            // The tip floats over base building 19, which exists only in the base scene; entering
            // the base scene shows it (SceneBase).
            if (Singleton<Scene.SceneManager>.Instance.CurrSceneType == Scene.SceneType.Base)
            {
                roleNotice.ShowNoticeTips();
            }
        }
    }
}
