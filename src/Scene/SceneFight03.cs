/*
 * Builds the third fight scene when SceneManager calls Enter and removes it on Leave. Every
 * created object is parented under one root, both the model loaded with scene config key 6 and the
 * fight singletons. That lets a single DestroyImmediate call clear them all, followed by a forced
 * garbage collection.
 */
using Config;
using UnityEngine;
using Common;
using Logic;
using UILogic;

namespace Scene
{
    /// <summary>
    /// 战斗场景03加载
    /// </summary>
    public class SceneFight03 : SceneInterface
    {
        GameObject mRootObject = null;

        public override void Enter()
        {
            CreateScene();
        }

        public override void Leave()
        {
            DestroyScene();
        }

        #region Private method

        private void CreateScene()
        {
            // Each Enter creates a new root and overwrites the field, so Enter is expected to
            // follow a Leave.
            mRootObject = new GameObject("root");
            Transform rootTrans = mRootObject.transform;
            rootTrans.parent = this.transform;

            // 模型
            GameObject modelObj = new GameObject("SceneModel");
            modelObj.transform.parent = rootTrans;
            SceneModel modelComp = modelObj.AddComponent<SceneModel>();
            modelComp.Create(6);

            // The camera controller is initialised first among the fight singletons, and the order
            // up to FightStageManager matches the other fight scenes.
            Singleton<FightCameraController>.Instance.Init();
            Singleton<FightCameraController>.SetParent(rootTrans);

            Singleton<ScreenShake>.Instance.Init();
            Singleton<ScreenShake>.SetParent(rootTrans);

            Singleton<FightFormation>.Instance.Init();
            Singleton<FightFormation>.SetParent(rootTrans);

            Singleton<FightTankManager>.Instance.Init();
            Singleton<FightTankManager>.SetParent(rootTrans);

            Singleton<BallisticManager>.Instance.Init();
            Singleton<BallisticManager>.SetParent(rootTrans);

            Singleton<BattleReportPlay>.SetParent(rootTrans);

            Singleton<FightStageManager>.Instance.Init();
            Singleton<FightStageManager>.SetParent(rootTrans);

            SoundManager.Instance.SwitchBKMusic(EBKMusicType.FightStartBKMusic);
            PopupManager.Instance.ChangeScenePopup.ChangeSceneCallback();
        }

        private void DestroyScene()
        {
            if (mRootObject != null)
            {
                DestroyImmediate(mRootObject);
                mRootObject = null;
            }

            System.GC.Collect();
        }

        #endregion
    }
}
