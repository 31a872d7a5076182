/*
 * Plays back one legion fight log. On success it stores the report under its index, makes it the
 * current battle report, fills the fight UI for army war playback and switches to that battle's
 * scene. A failure shows the error code. Deserialize must run first.
 */
using System;
using System.IO;
using UnityEngine;
using packet;
using Common;

namespace Network.Handler
{
    public class SCGetLegionFightLogFightBackHandler : HandlerBase
    {
        SCGetLegionFightLogFightBack m_packet;
        public SCGetLegionFightLogFightBackHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCGetLegionFightLogFightBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == SCGetLegionFightLogFightBack.ErrorCode.SUCCESS)
            {
                // The report is stored in the army war data and then given to the battle report
                // data, because SceneID below is read from the latter.
                Data.ArmyWarData.Instance.AddBattleReport(m_packet.Index, m_packet.Report);
                Data.BattleReportData.Instance.AssignBattleReport(m_packet.Report);
                UILogic.UIManager.Instance.FightUI.FillData(UILogic.EPlayType.ArmyWarPlayback);

                uint sceneid = Data.BattleReportData.Instance.SceneID;
                Config.FightSceneInfo scene = Config.ConfigManager.Instance.FightSceneConfig.GetInfo(sceneid);
                // The scene type comes from the fight scene config for that SceneID and is cast to
                // Scene.SceneType for the change popup.
                UILogic.PopupManager.Instance.ChangeScenePopup.ShowChange((Scene.SceneType)scene.SceneType, true);
                UILogic.UIManager.Instance.ArmyWarUI.AskPlaybackLogSuccess();
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCGetLegionFightLogFightBack, (uint)m_packet.Code);
            }
        }
    }
}
