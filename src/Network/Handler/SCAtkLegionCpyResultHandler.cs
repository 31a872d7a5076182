/*
 * Shows the outcome of an attack. After Deserialize, Process passes the result, rewards and troop
 * counts to the fight screen and loads the attached battle report. It fills the fight screen for
 * real-time play and then starts the scene change for the report's fight scene.
 */
using packet;
using System.IO;
using UILogic;
using Data;
using System;

namespace Network.Handler
{
    public class SCAtkLegionCpyResultHandler : HandlerBase
    {
        SCAtkLegionCpyResult m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCAtkLegionCpyResult();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            // A win is passed on as 3 and a loss as 0.
            uint win = Convert.ToUInt32(m_packet.IsWin ? 3 : 0);
            uint exp = m_packet.Exp;
            uint prestige = m_packet.Prestige;
            uint legionExp = m_packet.LegionExp;
            uint roleTroopCnt = m_packet.RoleTroopCnt;
            uint npcTroopCnt = m_packet.NpcTroopCnt;
            uint roleDestroyTroopCnt = m_packet.RoleDestroyTroopCnt;
            uint npcDestroyTroopCnt = m_packet.NpcDestroyTroopCnt;
            Common.Singleton<UIManager>.Instance.FightUI.SetAttackCopyResult(win, exp, prestige, legionExp, roleTroopCnt, npcTroopCnt, roleDestroyTroopCnt, npcDestroyTroopCnt);
            Common.Singleton<BattleReportData>.Instance.AssignBattleReport(m_packet.Report);
            Common.Singleton<UIManager>.Instance.FightUI.FillData(EPlayType.RealTimePlay);
            // The scene ID is read after the report is assigned, so it belongs to this battle; it
            // selects the config entry whose scene type drives the change.
            uint sceneid = Common.Singleton<BattleReportData>.Instance.SceneID;
            Config.FightSceneInfo info = Common.Singleton<Config.ConfigManager>.Instance.FightSceneConfig.GetInfo(sceneid);
            Common.Singleton<PopupManager>.Instance.ChangeScenePopup.ShowChange((Scene.SceneType)info.SceneType);
        }
    }
}
