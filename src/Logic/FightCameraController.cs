/*
 * Gives access to the fight camera and plays camera animations by fight stage. PlayCameraAnimation
 * looks up the current report's scene in the fight scene config and plays that scene's cutscene or
 * entry animation on the camera object. The Fight stage, and any other value, plays nothing.
 */
using Common;
using Config;
using Data;

namespace Logic
{
    public class FightCameraController : Singleton<FightCameraController>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
        }

        /// <summary>
        /// 获取摄相机
        /// </summary>
        /// <returns></returns>
        public UnityEngine.Camera GetMainCamera()
        {
            UnityEngine.Camera mainCamera = FightCamera.MainCamera;

            return mainCamera;
        }

        /// <summary>
        /// 播放摄像机动画
        /// </summary>
        /// <param name="stage"></param>
        public void PlayCameraAnimation(FightStage stage)
        {
            // The scene comes from the current battle report.
            uint sceneID = Singleton<BattleReportData>.Instance.SceneID;
            FightSceneInfo fightSceneInfo = Singleton<ConfigManager>.Instance.FightSceneConfig.GetInfo(sceneID);

            FightStage curStage = stage;
            switch (curStage)
            {
                case FightStage.Cutscenes:
                    Util.PlayAnimation(FightCamera.CameraObject, fightSceneInfo.CutscenesCamera);
                    break;

                case FightStage.Enter:
                    Util.PlayAnimation(FightCamera.CameraObject, fightSceneInfo.EnterCamera);
                    break;

                // Fight has no camera animation; values not listed fall through the switch
                // untouched.
                case FightStage.Fight:
                    break;
            }
        }
    }
}
