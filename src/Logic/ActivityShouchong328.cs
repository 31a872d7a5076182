/*
 * Shows the first-purchase double marker tied to its own activity id on the recharge panel when
 * the server sends Init, and hides it on StateChange or Close; the info strings are never parsed.
 */
using Common;
using UILogic;

namespace Logic
{
    public class ActivityShouchong328 : IActivityBase
    {
        public ActivityShouchong328( )
        {
        }

        /// <summary>
        /// Events other than the three handled ones fall through the switch, and an Init after a
        /// hide shows the marker again.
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
        /// Client events for this activity are accepted and do nothing.
        /// </summary>
        public void OnClientEvent( uint ent, string info )
        {

        }

        private void OnInit( string info )
        {
            Singleton<UIManager>.Instance.RechargeUI.SetFirstRechargeDoubleVisible( (uint) ActivityMsgId.Shouchong328, true );
        }

        private void OnStateChange( string info )
        {
            Singleton<UIManager>.Instance.RechargeUI.SetFirstRechargeDoubleVisible( (uint)ActivityMsgId.Shouchong328, false );
        }

        private void OnClose( )
        {
            Singleton<UIManager>.Instance.RechargeUI.SetFirstRechargeDoubleVisible( (uint)ActivityMsgId.Shouchong328, false );
        }
    }
}
