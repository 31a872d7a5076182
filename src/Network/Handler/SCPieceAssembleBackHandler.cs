/*
 * Handles the reply to installing a chip piece. On success the chip info popup is told which piece
 * ID was installed; any non-zero code is shown as an error tip.
 */
using ClientServerCommon;
using System.IO;
using Common;
using Data;
using Network;
using packet;
using Scene;
using Constants;
using Utility;
using Config;
using Logic;
using UnityEngine;
using Protocol;
using UI;
using Model;
using DataTable;
using lx;

namespace Network.Handler
{
    public class SCPieceAssembleBackHandler : HandlerBase
    {
        SCPieceAssembleBack m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCPieceAssembleBack();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            if (m_packet.Code == 0)
            {
                Singleton<UILogic.PopupManager>.Instance.ChipInfoPopup.InstallChipSuccess(m_packet.PieceID);
            }
            else
            {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCPieceAssembleBack, (uint)m_packet.Code);
            }
        }
}
}
