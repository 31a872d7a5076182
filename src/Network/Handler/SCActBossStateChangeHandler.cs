/*
 * Applies a boss-war state change. After Deserialize, Process stores the new state and its end
 * time in BossWarData and then updates the boss-war screens.
 */
using packet;
using System.IO;
using Data;
using UILogic;

namespace Network.Handler
{
    public class SCActBossStateChangeHandler : HandlerBase
    {
        SCActBossStateChange m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCActBossStateChange();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            Common.Singleton<BossWarData>.Instance.SetStateAndTime((BossWarState)m_packet.State, m_packet.StateEndTime);

            // The state change reaches the boss-war screen only if that screen has been created.
            // The boss level below is set on it either way.
            if (Common.Singleton<UIManager>.Instance.IsCreate(UIType.BossWar))
            {
                Common.Singleton<UIManager>.Instance.BossWarUI.ActivityStateChange((BossWarState)m_packet.State);
            }

            Common.Singleton<UIManager>.Instance.BossWarUI.SetBossLv(m_packet.BossLvl);

            // The reward popup is refilled with the new boss level only when it exists.
            if (Common.Singleton<PopupManager>.Instance.IsCreate(PopupType.BossWarReward))
            {
                Common.Singleton<PopupManager>.Instance.BossWarRewardPopup.FillRewardData(m_packet.BossLvl);
            }
        }
    }
}
