/*
 * Toggles the first-purchase double marker for its own activity id on the recharge panel: shown on
 * Init and hidden on StateChange or Close, without reading any payload.
 */
using Common;
using UILogic;

namespace Logic
{
    public class ActivityShouchong18 : IActivityBase
    {
        public ActivityShouchong18( )
        {
        }

        /// <summary>
        /// Any StateChange hides the marker whatever its content; only another Init shows it again.
        /// </summary>
        public void OnServerEvent( uint ent, string info )
        {
            ActivitySC msg_id = ( ActivitySC )ent;
            switch ( msg_id )
            {
                case ActivitySC.Init:
                {
                    OnInit( info );
                    break;
                }
                case ActivitySC.StateChange:
                {
                    OnStateChange( info );
                    break;
                }
                case ActivitySC.Close:
                {
                    OnClose();
                    break;
                }
            }
        }

        /// <summary>
        /// Client events for this activity are accepted and ignored.
        /// </summary>
        public void OnClientEvent( uint ent, string info )
        {

        }

        private void OnInit( string info )
        {
            Singleton<UIManager>.Instance.RechargeUI.SetFirstRechargeDoubleVisible( (uint) ActivityMsgId.Shouchong18, true );
        }

        private void OnStateChange( string info )
        {
            Singleton<UIManager>.Instance.RechargeUI.SetFirstRechargeDoubleVisible( (uint)ActivityMsgId.Shouchong18, false );
        }

        private void OnClose( )
        {
            Singleton<UIManager>.Instance.RechargeUI.SetFirstRechargeDoubleVisible( (uint)ActivityMsgId.Shouchong18, false );
        }
    }
}
