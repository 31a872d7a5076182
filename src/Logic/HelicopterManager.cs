using Common;

namespace Logic
{
    /// <summary>
    /// The helicopter over the base: while the base scene holds it (SceneBase parents it under
    /// the scene root) its rotor sound runs on the SoundManager's copter source, and it stops when
    /// the scene is left and the manager destroyed.
    /// </summary>
    public class HelicopterManager : Singleton<HelicopterManager>
    {
        private bool m_isListening = false;

        /// <summary>
        /// 开始监听(外城场景创建时调用)
        /// </summary>
        public void StartListener()
        {
            if (m_isListening)
            {
                return;
            }

            m_isListening = true;
            Singleton<SoundManager>.Instance.PlayCopterSound();
        }

        void OnDestroy()
        {
            if (m_isListening)
            {
                m_isListening = false;
                Singleton<SoundManager>.Instance.CloseCopterSound();
            }
        }
    }
}
