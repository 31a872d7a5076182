/*
 * Drives the fight scene through its opening stages using the scene config row chosen by the
 * battle report's scene ID. Init loads that row and goes straight into the enter stage. The enter
 * stage positions both camps' formations, starts the camera animation and schedules the fight
 * stage after the configured enter time. The cutscene stage works the same way and schedules the
 * enter stage. Each stage method records itself in m_stage, which Stage exposes. The tank
 * visibility calls only reach tanks already registered with FightTankManager, so its Init must run
 * before this one.
 */
using UnityEngine;
using Config;
using Data;
using Common;
using UILogic;
using LuaScript;

namespace Logic
{
    /// <summary>
    /// 战斗关卡管理对象
    /// </summary>
    public class FightStageManager : Singleton<FightStageManager>
    {
        /// <summary>
        /// Scene config row for the current battle. Init sets it, and every stage method reads
        /// positions, speeds and durations from it, so no stage may run before Init.
        /// </summary>
        private FightSceneInfo m_sceneInfo;
        /// <summary>
        /// Current stage. It holds the enum default until the first stage method runs.
        /// </summary>
        private FightStage m_stage;

        #region Public Method

        public FightStage Stage
        {
            get { return m_stage; }
        }

        public void Init()
        {
            // The battle report must already hold the scene ID, because the scene config row is
            // looked up by it.
            uint sceneID = Singleton<BattleReportData>.Instance.SceneID;
            m_sceneInfo = Singleton<ConfigManager>.Instance.FightSceneConfig.GetInfo(sceneID);
            StageEnter();
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Cutscene stage: hides the current UI and the tank HUDs, moves both camps to the cutscene
        /// positions at the cutscene speed, then schedules StageEnter after CutscenesTime seconds.
        /// </summary>
        private void StageCutscenes()
        {
            // 关闭界面
            Singleton<UIManager>.Instance.HideUI(Singleton<UIManager>.Instance.CurrentUIType);
            Singleton<FightTankManager>.Instance.SetUIVisible(false);

            // 关卡过场 
            Singleton<FightCameraController>.Instance.PlayCameraAnimation(FightStage.Cutscenes);
            FightSystemInfo fightSysteminfo = Singleton<ConfigManager>.Instance.FightSystemConfig.GetInfo();
            float offset = (float)fightSysteminfo.FormationOffset;
            // Camp 0 has formation slots 0 to 5. Every slot gets the same start and end point, and
            // the shared formation offset is applied to each node.
            for (uint ii = 0; ii < 6; ++ii)
            {
                FightFormationNode formationNode = Singleton<FightFormation>.Instance.GetFormationNode(0, ii);
                formationNode.SetOffset(offset);
                Vector3 startPos = new Vector3();
                startPos.x = (float)m_sceneInfo.CutscenesP1StartPosX;
                startPos.y = (float)m_sceneInfo.CutscenesP1StartPosY;
                startPos.z = (float)m_sceneInfo.CutscenesP1StartPosZ;
                Vector3 endPos = new Vector3();
                endPos.x = (float)m_sceneInfo.CutscenesP1EndPosX;
                endPos.y = (float)m_sceneInfo.CutscenesP1EndPosY;
                endPos.z = (float)m_sceneInfo.CutscenesP1EndPosZ;
                formationNode.StartMove(startPos, endPos, (float)m_sceneInfo.CutscenesTankSpeed);
            }
            // Same as the loop above for camp 1, using the P2 positions.
            for (uint ii = 0; ii < 6; ++ii)
            {
                FightFormationNode formationNode = Singleton<FightFormation>.Instance.GetFormationNode(1, ii);
                formationNode.SetOffset(offset);
                Vector3 startPos = new Vector3();
                startPos.x = (float)m_sceneInfo.CutscenesP2StartPosX;
                startPos.y = (float)m_sceneInfo.CutscenesP2StartPosY;
                startPos.z = (float)m_sceneInfo.CutscenesP2StartPosZ;
                Vector3 endPos = new Vector3();
                endPos.x = (float)m_sceneInfo.CutscenesP2EndPosX;
                endPos.y = (float)m_sceneInfo.CutscenesP2EndPosY;
                endPos.z = (float)m_sceneInfo.CutscenesP2EndPosZ;
                formationNode.StartMove(startPos, endPos, (float)m_sceneInfo.CutscenesTankSpeed);
            }
            Singleton<FightTankManager>.Instance.SetTrackTrailVisible(true);
            // StageEnter cancels its own pending invoke on entry, so this fires once.
            InvokeRepeating("StageEnter", (float)m_sceneInfo.CutscenesTime, 0);

            m_stage = FightStage.Cutscenes;
        }

        /// <summary>
        /// Enter stage: shows the fight UI and tank HUDs, moves both camps along the enter path,
        /// then schedules StageFight after EnterTime seconds.
        /// </summary>
        private void StageEnter()
        {
            CallLuaMethod.Instance.OnDebugBeginBattle();
            Singleton<UIManager>.Instance.FightUI.ShowSkipButton();
            Singleton<SoundManager>.Instance.SwitchBKMusic(EBKMusicType.FightBKMusic);
            // Cancelling first drops any timer left by StageCutscenes. Reaching this stage
            // directly from Init or from the timer therefore runs it only once.
            CancelInvoke("StageEnter");

            // 显示主界面
            Singleton<UIManager>.Instance.ShowUI(UIType.Fight);
            // 进入战场开场动画
            Singleton<FightCameraController>.Instance.PlayCameraAnimation(FightStage.Enter);
            Singleton<FightTankManager>.Instance.SetUIVisible(true);
            FightSystemInfo fightSysteminfo = Singleton<ConfigManager>.Instance.FightSystemConfig.GetInfo();
            float offset = (float)fightSysteminfo.FormationOffset;
            for (uint ii = 0; ii < 6; ++ii)
            {
                FightFormationNode formationNode = Singleton<FightFormation>.Instance.GetFormationNode(0, ii);
                formationNode.SetOffset(offset);
                Vector3 startPos = new Vector3();
                startPos.x = (float)m_sceneInfo.EnterP1StartPosX;
                startPos.y = (float)m_sceneInfo.EnterP1StartPosY;
                startPos.z = (float)m_sceneInfo.EnterP1StartPosZ;
                Vector3 endPos = new Vector3();
                endPos.x = (float)m_sceneInfo.EnterP1EndPosX;
                endPos.y = (float)m_sceneInfo.EnterP1EndPosY;
                endPos.z = (float)m_sceneInfo.EnterP1EndPosZ;
                formationNode.StartMove(startPos, endPos, (float)m_sceneInfo.EnterTankSpeed);
            }
            for (uint ii = 0; ii < 6; ++ii)
            {
                FightFormationNode formationNode = Singleton<FightFormation>.Instance.GetFormationNode(1, ii);
                formationNode.SetOffset(offset);
                Vector3 startPos = new Vector3();
                startPos.x = (float)m_sceneInfo.EnterP2StartPosX;
                startPos.y = (float)m_sceneInfo.EnterP2StartPosY;
                startPos.z = (float)m_sceneInfo.EnterP2StartPosZ;
                Vector3 endPos = new Vector3();
                endPos.x = (float)m_sceneInfo.EnterP2EndPosX;
                endPos.y = (float)m_sceneInfo.EnterP2EndPosY;
                endPos.z = (float)m_sceneInfo.EnterP2EndPosZ;
                formationNode.StartMove(startPos, endPos, (float)m_sceneInfo.EnterTankSpeed);
            }
            Singleton<FightTankManager>.Instance.SetTrackTrailVisible(true);
            // StageFight cancels this timer on entry, so it acts as a one-shot call.
            InvokeRepeating("StageFight", (float)m_sceneInfo.EnterTime, 0);

            m_stage = FightStage.Enter;
        }

        /// <summary>
        /// If this is called before the timer fires, the CancelInvoke drops the pending call and
        /// the stage does not start twice. It starts battle report playback, then lets rocket
        /// artillery play their ready animation.
        /// </summary>
        public void StageFight()
        {
            CancelInvoke("StageFight");
            Singleton<BattleReportPlay>.Instance.Init();
            m_stage = FightStage.Fight;
            Singleton<FightTankManager>.Instance.ReadyAttack();
        }


        #endregion
    }
}
