/*
 * Builds and tears down the warehouse scene. Enter creates a "root" object under this scene's
 * transform and places under it the warehouse scene model, a camera controller driving the main
 * camera, a gesture listener bound to that controller, and the idle tank manager. It then shows
 * the tank depot UI and signals the scene-change popup. Leave destroys that root in one step and
 * forces a garbage collection.
 */
using System;
using UnityEngine;
using UILogic;
using Logic;
using Config;
using Common;

namespace Scene
{
    public class SceneWarehouse : SceneInterface
    {
        private GameObject m_rootObject = null;

        public SceneWarehouse()
        {

        }

        public override void Enter()
        {
            CreateScene();
        }

        public override void Leave()
        {
            DestroyScene();
        }

        private void CreateScene()
        {
            m_rootObject = new GameObject("root");

            Transform rootTransform = m_rootObject.transform;
            rootTransform.parent = transform;

            GameObject sceneModelObject = new GameObject("SceneModel");
            sceneModelObject.transform.parent = rootTransform;
            SceneModel sceneModule = sceneModelObject.AddComponent<SceneModel>();
            sceneModule.Create((uint)EBattlefieldType.Warehouse);			

            GameObject cameraControllerObject = new GameObject("CameraController");
            cameraControllerObject.transform.parent = rootTransform;
            CameraController cameraController = cameraControllerObject.AddComponent<CameraController>();
            CameraControllerInfo cameraControllerInfo = Singleton<ConfigManager>.Instance.WarehouseSceneCameraConfig.GetInfo();
            cameraController.Create(cameraControllerInfo, Camera.main.transform);

            // Created after the camera controller because the listener is attached to that
            // controller two lines below.
            GameObject gestureListenerObject = new GameObject("GestureListener");
            gestureListenerObject.transform.parent = rootTransform;
            GestureListener gestureListener = gestureListenerObject.AddComponent<GestureListener>();
            gestureListener.AttachCameraController(cameraController);

            Singleton<IdleTankManager>.Instance.Init();
            Singleton<IdleTankManager>.SetParent(rootTransform);

            Singleton<UIManager>.Instance.ShowUI(UIType.TankDepot);

            Singleton<PopupManager>.Instance.ChangeScenePopup.ChangeSceneCallback();
        }

        private void DestroyScene()
        {
            // The null check lets Leave run twice, or before Enter, without error; clearing the
            // field lets a later Enter build a fresh root.
            if (m_rootObject != null)
            {
                // Destroying the root removes every object CreateScene parented under it,
                // immediately rather than at the end of the frame.
                GameObject.DestroyImmediate(m_rootObject);
                m_rootObject = null;
            }

            GC.Collect();
        }
    }
}
