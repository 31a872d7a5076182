/*
 * Applies a legion-fight state change from the server. The raw state is cast to EArmyWarState and
 * stored with its time in ArmyWarData. The activity notice list gains or loses entry 1001
 * depending on whether the state is Close, and world-scene map helpers are then refreshed.
 */
using System.IO;
using Network;
using Common;
using Common.Utils;
using Config;
using Data;
using Scene;
using UILogic;
using Logic;
using packet;

namespace Network.Handler
{
    public class SCLegionFightStateChangeHandler : HandlerBase
    {
        private packet.SCLegionFightStateChange m_packet;

        public SCLegionFightStateChangeHandler()
        {

        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCLegionFightStateChange();
            MessageHandler.Deserialize<packet.SCLegionFightStateChange>(stream, m_packet);
        }

        public override void Process()
        {
            EArmyWarState state = (EArmyWarState)m_packet.state;
            Singleton<ArmyWarData>.Instance.SetStateAndTime(state, m_packet.Time);
            // Any state other than Close adds the notice, so repeated non-Close updates call
            // AddActivityItem each time.
            if (state != EArmyWarState.Close)
            {
                Singleton<UIManager>.Instance.ActivityNoticeUI.AddActivityItem(1001u, 37u);
            }
            else
            {
                Singleton<UIManager>.Instance.ActivityNoticeUI.RemoveActivityItem(1001u);
            }

            // The world map helpers are refreshed only when the world scene is current; in other
            // scenes, only the data and notice list change.
            if (Singleton<SceneManager>.Instance.CurrSceneType == SceneType.World)
            {
                Singleton<MapGroundManager>.Instance.WorldClickTip.ListerLegionEventChange();
                Singleton<WorldBuildingManager>.Instance.RefreshLegionPointScoreProgressVisible();
            }
        }
    }
}
