/*
 * Publishes its own GameObject and first child Camera as statics in Awake, so other code, such as
 * FightCameraController, can reach them; both are null until Awake has run.
 */
using UnityEngine;

namespace Logic
{
    public class FightCamera : MonoBehaviour
    {
        private static GameObject   ms_cameraObject;
        private static Camera       ms_mainCamera;

        public static GameObject CameraObject
        {
            get { return ms_cameraObject; }
        }

        public static Camera MainCamera
        {
            get { return ms_mainCamera; }
        }

        void Awake()
        {
            ms_cameraObject = gameObject;
            // GetComponentInChildren also searches this object itself.
            ms_mainCamera = GetComponentInChildren<Camera>();
        }
    }
}
