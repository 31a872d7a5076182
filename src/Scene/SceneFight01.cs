/////////////////////////////////////////////////////
//文件名：SceneFight01.cs
//功能描述：战斗01场景加载
/////////////////////////////////////////////////////
using Logic;
using UILogic;
using UnityEngine;
using Common;
using Config;

namespace Scene
{
    /// <summary>
    /// 战斗场景01加载
    /// </summary>
    public class SceneFight01 : SceneInterface
    {
        /// <summary>
        /// Parent of all objects this fight scene builds; Leave destroys it, and it is null outside
        /// an active visit.
        /// </summary>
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
            mRootObject = new GameObject("root");
            Transform rootTrans = mRootObject.transform;
            rootTrans.parent = this.transform;

            // 模型
            GameObject modelObj = new GameObject("SceneModel");
            modelObj.transform.parent = rootTrans;
            SceneModel modelComp = modelObj.AddComponent<SceneModel>();
            // Scene config key 4 selects this fight's model prefab through SceneModel.Create.
            modelComp.Create(4);
            
            // Each fight singleton is initialised and then given the root through SetParent, in a
            // fixed order from the camera controller to the stage manager.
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

            // BattleReportPlay gets only SetParent here, with no Init call.
            Singleton<BattleReportPlay>.SetParent(rootTrans);

            Singleton<FightStageManager>.Instance.Init();
            Singleton<FightStageManager>.SetParent(rootTrans);

            // Music and the scene-change popup are handled last, after all fight content is set
            // up.
            SoundManager.Instance.SwitchBKMusic(EBKMusicType.FightStartBKMusic);
            PopupManager.Instance.ChangeScenePopup.ChangeSceneCallback();
        }

        private void DestroyScene()
        {
            if (mRootObject != null)
            {
                // Immediate destruction clears the tree before SceneManager yields and enters the
                // next scene; the forced collection follows.
                DestroyImmediate(mRootObject);
                mRootObject = null;
            }

            System.GC.Collect();
        }

        #endregion
    }
}
