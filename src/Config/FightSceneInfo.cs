/*
 * Configures one fight scene: camera names, durations and tank speeds for a cutscene phase and an
 * entry phase, plus start and end points for two sides in each phase.
 */
using Common;
namespace Config
{
    public class FightSceneInfo
    {
        public uint SceneID;
        public uint SceneType;
        public string CutscenesCamera;
        public string EnterCamera;
        public double CutscenesTime;
        public double CutscenesTankSpeed;
        public double EnterTime;
        public double EnterTankSpeed;
        /// <summary>
        /// Each point is split into separate X, Y and Z doubles; the 24 fields starting here cover
        /// the start and end points of P1 and P2 in both phases.
        /// </summary>
        public double CutscenesP1StartPosX;
        public double CutscenesP1StartPosY;
        public double CutscenesP1StartPosZ;
        public double CutscenesP1EndPosX;
        public double CutscenesP1EndPosY;
        public double CutscenesP1EndPosZ;
        public double CutscenesP2StartPosX;
        public double CutscenesP2StartPosY;
        public double CutscenesP2StartPosZ;
        public double CutscenesP2EndPosX;
        public double CutscenesP2EndPosY;
        public double CutscenesP2EndPosZ;
        public double EnterP1StartPosX;
        public double EnterP1StartPosY;
        public double EnterP1StartPosZ;
        public double EnterP1EndPosX;
        public double EnterP1EndPosY;
        public double EnterP1EndPosZ;
        public double EnterP2StartPosX;
        public double EnterP2StartPosY;
        public double EnterP2StartPosZ;
        public double EnterP2EndPosX;
        public double EnterP2EndPosY;
        public double EnterP2EndPosZ;
    }
}
