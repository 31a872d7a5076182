/*
 * Handles the reply to saving a boss-fight troop setup. The wait popup is hidden for every code;
 * success then shows the configured SaveSetTroopSuccess text, and any other code shows an error
 * tip for this message.
 */
using System.IO;

using packet;
using Common;
using Config;
using Data;
using UILogic;

namespace Network.Handler
{
    public class SCBossSetTroopBackHandler : HandlerBase
    {
        private SCBossSetTroopBack m_packet = null;

        public SCBossSetTroopBackHandler()
            : base()
        { }

        /// <summary>
        /// 反序列化
        /// </summary>
        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBossSetTroopBack();

            MessageHandler.Deserialize<SCBossSetTroopBack>(stream, m_packet);
        }

        /// <summary>
        /// 处理协议 
        /// </summary>
        public override void Process()
        {
            // Because this runs before the code check, the wait popup closes on both success and
            // failure.
            Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait);

            if (ProtoErrorCode.SUCCESS == m_packet.Code)
            {
                SingleInfo info = Singleton<ConfigManager>.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(info.SaveSetTroopSuccess);
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCBossSetTroopBack, (uint)m_packet.Code);
            }
        }
    }
}
