/////////////////////////////////////////////////////
//文件名：SceneBase.cs
//功能描述：外城场景管理器
/////////////////////////////////////////////////////
using UnityEngine;
using Common;
using DataTable;
using Logic;
using Config;
using UILogic;
using Data;

namespace Scene
{
    /// <summary>
    /// 外城场景加载和销毁
    /// </summary>
    public class SceneBase : SceneInterface
    {
        /// <summary>
        /// Single parent of everything CreateScene builds, so Leave can remove the scene by
        /// destroying this one object; it is null before the first Enter and after each Leave.
        /// </summary>
        GameObject mRootObject = null;

        #region Override method

        /// <summary>
        /// SceneManager calls this one frame after the previous scene's Leave, with CurrSceneType
        /// already set to this scene.
        /// </summary>
        public override void Enter()
        {
            CreateScene();
        }

        public override void Leave()
        {
            DestroyScene();
        }

        #endregion

        #region Private method

        /// <summary>
        /// 进入外城场景
        /// </summary>
        private void CreateScene()
        {
            // A new root is made on every Enter and hung under this component, which SceneManager
            // keeps across visits, so re-entering rebuilds the scene from scratch.
            mRootObject = new GameObject("root");
            Transform rootTrans = mRootObject.transform;
            rootTrans.parent = this.transform;

            // 模型
            GameObject modelObj = new GameObject("SceneModel");
            modelObj.transform.parent = rootTrans;
            SceneModel modelComp = modelObj.AddComponent<SceneModel>();
            // The number is the key SceneModel.Create looks up in the scene config to pick the
            // model prefab.
            modelComp.Create(1);

            // CameraController
            GameObject cameraControllerObj = new GameObject("AutoCameraController");
            cameraControllerObj.transform.parent = rootTrans;
            AutoCameraController cameraController = cameraControllerObj.AddComponent<AutoCameraController>();
            AutoCameraControllerInfo Info = ConfigManager.Instance.BaseSceneCameraConfig.GetInfo();
            // The controller is built from the base-scene camera config and drives the main
            // camera's transform, so a main camera must exist when this runs.
            cameraController.Create(Info, Camera.main.transform);

            // 手势监听
            GameObject gestureObj = new GameObject("GestureListener");
            gestureObj.transform.parent = rootTrans;
            GestureListener gestureComp = gestureObj.AddComponent<GestureListener>();
            // The listener is given the controller created just above, so the camera block has to
            // stay before this one.
            gestureComp.AttachCameraController(cameraController);


            // 建筑
            var buildingManager = Singleton<BaseBuildingManager>.Instance;
            // Each manager is initialised before it is handed the root through SetParent.
            buildingManager.Init();
            Singleton<BaseBuildingManager>.SetParent(rootTrans);

            var resAreaBuildingManager = Singleton<ResAreaBuildingManager>.Instance;
            resAreaBuildingManager.Init();
            Singleton<ResAreaBuildingManager>.SetParent(rootTrans);

            var defenseTankManager = Singleton<DefenseTankManager>.Instance;
            defenseTankManager.Init();
            Singleton<DefenseTankManager>.SetParent(rootTrans);


            // The helicopter manager is started with StartListener instead of Init.
            Singleton<HelicopterManager>.Instance.StartListener();
            Singleton<HelicopterManager>.SetParent(rootTrans);

            //仓库争夺战竞赛活动界面
            ActivityManager.Instance.OnClientEvent(9, 904, string.Empty);

            ActivityManager.Instance.OnClientEvent(10, 1003, string.Empty);

            //第一场战斗之后进入外城弹出欢迎窗口
            if (RoleBaseData.Instance.NewbieGuideFinish())
                PopupManager.Instance.WelcomePopup.JudgeShow();

            // Runs only after the scene content is built, so the scene-change popup is told about
            // the switch once everything is in place.
            PopupManager.Instance.ChangeScenePopup.ChangeSceneCallback();

            FollowTargetUIRoot.ResetRootObjectActive();
            SoundManager.Instance.SwitchBKMusic(EBKMusicType.MainBKMusic);

            SingleInstance<NoticeTipsManager>.GetInstance().RefreshWarCenterFirstName();
            RoleNoticeData.Instance.ShowNoticeTips();
        }

        /// <summary>
        /// 离开外城场景
        /// </summary>
        private void DestroyScene()
        {
            if (mRootObject != null)
            {
                // DestroyImmediate removes the whole tree now instead of at the end of the frame,
                // so it is gone before ChangeScene's next step.
                DestroyImmediate(mRootObject);
                mRootObject = null;
            }
            // A full collection is forced after the tree is gone, before SceneManager enters the
            // next scene.
            System.GC.Collect();
        }
        #endregion
    }
}
