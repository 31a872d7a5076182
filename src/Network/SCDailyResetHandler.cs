/*
 * Applies the server's daily reset signal. Process first resets the supply and practice data
 * singletons, then calls the reset method on each affected UI: supply, sign-in, guild donation,
 * task, military exercise, lottery and decorate. The packet carries nothing Process reads; its
 * arrival alone triggers every reset, and the data singletons are always reset before any UI call.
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
        public class SCDailyResetHandler : HandlerBase
        {
            private packet.SCDailyReset m_packet = null;

            public SCDailyResetHandler()
            {
            }

            public override void Deserialize(MemoryStream stream)
            {
                m_packet = new packet.SCDailyReset();
                MessageHandler.Deserialize(stream, m_packet);
            }

            public override void Process()
            {
                // 资源补充
                Singleton<RoleSupplyData>.Instance.DailyReset();
                Singleton<RolePracticeData>.Instance.DailyReset();

                Singleton<UIManager>.Instance.PartUI.DailyResetSupply();
                Singleton<UIManager>.Instance.SignInUI.DailyReset();
                Singleton<UIManager>.Instance.GuildScienceUI.DailyResetDonation();
                Singleton<UIManager>.Instance.TaskUI.DailyReset();
                Singleton<UIManager>.Instance.MilitaryExerciseUI.DailyReset();

                Singleton<UIManager>.Instance.LotteryUI.DailyReset();
                Singleton<UIManager>.Instance.DecorateUI.DailyReset();
            }
        }
    }
}
