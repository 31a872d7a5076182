/*
 * Shows a newbie guide dialog whose text types itself out character by character, then reveals a
 * continue marker. Clicking the frame closes the dialog and reports the click to analytics, to Lua
 * and to the guide popup. The full text is captured once from the label in Start, and every enable
 * restarts the typing from the beginning.
 */
using Common;
using UnityEngine;
using LuaScript;

namespace UILogic
{
    public class NewbieGuideDlg : MonoBehaviour {

        /// <summary>
        /// 引导对话框背景图
        /// </summary>
        public UISprite m_frameSprite;

        /// <summary>
        /// 引导对话框文本框
        /// </summary>
        public UILabel m_textLabel;

        /// <summary>
        /// 点击继续
        /// </summary>
        public GameObject m_next;

        private string m_text;
        private int m_offset;
        private float m_nextChar;
        private bool m_needUpdate;
        public int m_charsPerSecond = 200;

        void OnEnable( ) {
            // Removing the handler before adding it keeps a single click handler, even though both
            // OnEnable and Start register it.
            UIEventListenerEx.Get( m_frameSprite.gameObject ).onClick -= OnClickDlg;
            UIEventListenerEx.Get( m_frameSprite.gameObject ).onClick += OnClickDlg;
            Reset( );
        }

        void Start( ) {
            m_text = m_textLabel.processedText;
            UIEventListenerEx.Get( m_frameSprite.gameObject ).onClick -= OnClickDlg;
            UIEventListenerEx.Get( m_frameSprite.gameObject ).onClick += OnClickDlg;
            Reset( );
        }

        void Reset( ) {
            m_offset = 0;
            m_nextChar = 0;
            m_needUpdate = true;
            BitUnity.SetActiveSelf( m_next , false );
        }

        void Update( ) {
            if ( !m_needUpdate ) {
                return;
            }
            // Advances at most one step per frame, and only once the previous step's delay has
            // passed, so the frame rate also caps the typing speed.
            if ( m_offset < m_text.Length && m_nextChar <= RealTime.time ) {
                // Clamped to at least 1 so that 1 / m_charsPerSecond never divides by zero. At the
                // default of 200, the delay between characters is 0.005 s.
                m_charsPerSecond = Mathf.Max( 1 , m_charsPerSecond );
                // ParseSymbol moves m_offset past any NGUI markup symbol that starts there, so a
                // tag such as a color code is never shown half typed.
                NGUIText.ParseSymbol( m_text , ref m_offset );
                m_nextChar = RealTime.time + 1f / m_charsPerSecond;
                if ( m_offset >= m_text.Length ) {
                    m_textLabel.text = m_text.Substring( 0 , m_text.Length );
                }
                else {
                    m_textLabel.text = m_text.Substring( 0 , ++m_offset );
                }
            }
            if ( m_offset >= m_text.Length && m_needUpdate ) {
                m_needUpdate = false;
                if ( m_next != null ) {
                    BitUnity.SetActiveSelf( m_next , true );
                }
            }
        }

        private void OnClickDlg( GameObject go ) {
            Upload.Instance.NewbieEventAnalytics( this.gameObject.name );
            BitUnity.SetActiveSelf( this.gameObject , false );
            CallLuaMethod.Instance.NewbieGuideClickDlg( this.gameObject.name );
            // The handler is removed, so further clicks do nothing until OnEnable registers it
            // again.
            UIEventListenerEx.Get( m_frameSprite.gameObject ).onClick -= OnClickDlg;
            PopupManager.Instance.NewbieGuidePopup.ReCountdownShow( );
        }

        public void ClickDlg( ) {
            OnClickDlg( m_frameSprite.gameObject );
        }
    }
}
