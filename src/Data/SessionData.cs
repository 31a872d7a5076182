/*
 * Holds one session string in a static field, so every SessionData instance, and any caller
 * without an instance, reads and writes the same value.
 */
namespace Data
{
    public class SessionData : UnityEngine.MonoBehaviour
    {
        private static string m_session;

        public static string Session
        {
            get
            {
                return m_session;
            }
            set
            {
                m_session = value;
            }
        }
    }
}
