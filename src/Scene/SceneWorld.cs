/*
 * Builds and tears down the world map scene with the same root-object pattern as the warehouse
 * scene. Enter creates a "root" under this scene's transform and places under it the world scene
 * model, a world camera controller on the main camera, and a gesture listener bound to that
 * controller. It then initialises the building, ground, decorator, area and world map singletons,
 * and parents them and the pool manager under the root. Finally it signals the scene-change popup
 * and switches to the world background music. Leave destroys the root at once and forces a garbage
 * collection.
 */
using System;
using UnityEngine;
using UILogic;
using Logic;
using Config;
using Common;

namespace Scene
{
    public class SceneWorld : SceneInterface
    {
        private GameObject m_rootObject = null;

        public SceneWorld()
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
            sceneModule.Create((uint)EBattlefieldType.World);

            GameObject cameraControllerObject = new GameObject("WorldCameraController");
            cameraControllerObject.transform.parent = rootTransform;
            WorldCameraController cameraController = cameraControllerObject.AddComponent<WorldCameraController>();
            WorldSceneCameraInfo cameraControllerInfo = Singleton<ConfigManager>.Instance.WorldSceneCameraConfig.GetInfo();
            cameraController.Create(cameraControllerInfo, Camera.main.transform);

            GameObject gestureListenerObject = new GameObject("WorldGestureListener");
            gestureListenerObject.transform.parent = rootTransform;
            WorldGestureListener gestureListener = gestureListenerObject.AddComponent<WorldGestureListener>();
            gestureListener.AttachCameraController(cameraController);

            Singleton<WorldBuildingManager>.Instance.Init();
            Singleton<WorldBuildingManager>.SetParent(rootTransform);

            // The map decorate config is handed to the map data manager before the ground,
            // decorator and area managers are initialised.
            Singleton<MapDataManager>.Instance.SetDecorateConfig(Singleton<ConfigManager>.Instance.MapDecorateConfig);
            Singleton<MapGroundManager>.Instance.Init();
            Singleton<MapGroundManager>.SetParent(rootTransform);
            Singleton<MapDecoratorManager>.Instance.Init();
            Singleton<MapDecoratorManager>.SetParent(rootTransform);
            Singleton<MapAreaManager>.Instance.Init();
            Singleton<MapAreaManager>.SetParent(rootTransform);

            // The world map receives the same camera controller that the gesture listener drives.
            Singleton<WorldMap>.Instance.Init(cameraController);
            Singleton<WorldMap>.SetParent(rootTransform);

            Singleton<PoolManager>.SetParent(rootTransform);

            Singleton<PopupManager>.Instance.ChangeScenePopup.ChangeSceneCallback();

            //切换到主世界背景音乐
            Singleton<SoundManager>.Instance.SwitchBKMusic(EBKMusicType.WorldBKMusic);
        }

        private void DestroyScene()
        {
            // The null check lets Leave run twice, or before Enter, without error.
            if (m_rootObject != null)
            {
                GameObject.DestroyImmediate(m_rootObject);
                m_rootObject = null;
            }

            GC.Collect();
        }
    }
}
