/*
 * Holds a tank's count and HP widgets and makes them track a bind point in the battle scene
 * through NGUI follow components.
 */
using Common;
using Logic;
using UnityEngine;

namespace UILogic
{
    public class UIFightTank : MonoBehaviour
    {
        public GameObject m_tankCountObject;
        public GameObject m_tankHpObject;
        public UILabel m_tankCountLabel;
        public UISlider m_tankHpSlider;
        public UISprite m_tankHpGroundSprite;

        void Start()
        {

        }

        public void FollowTarget(Transform countBindPoint, Transform restraintBindPoint)
        {
            // The follow components project the target through the fight camera, not the UI
            // camera.
            Camera camera = Singleton<FightCameraController>.Instance.GetMainCamera();

            m_tankCountObject.AddComponent<UIFollowTarget>().target = countBindPoint;
            m_tankCountObject.GetComponent<UIFollowTarget>().gameCamera = camera;

            m_tankHpObject.AddComponent<UIFollowTarget>().target = countBindPoint;
            m_tankHpObject.GetComponent<UIFollowTarget>().gameCamera = camera;
        }

        /// <summary>
        /// Reactivates both widgets. They may have been hidden elsewhere during a fight.
        /// </summary>
        public void ResetUI()
        {
            BitUnity.SetActiveSelf(m_tankCountObject, true);
            BitUnity.SetActiveSelf(m_tankHpObject, true);
        }
    }
}
