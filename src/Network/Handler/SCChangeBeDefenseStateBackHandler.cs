/*
 * Handles the reply to changing a stationed-troops defence state. On success it hides the wait
 * popup, decodes the UTF-8 key, writes the new state into that station's data, then refreshes the
 * matching popup item and the detail UI.
 */
using UnityEngine;
using System.IO;
using packet;
using Common;
using Config;
using Data;
using Logic;
using UILogic;
 
namespace Network.Handler
{
    public class SCChangeBeDefenseStateBackHandler : HandlerBase
    {
        private SCChangeBeDefenseStateBack m_packet;
 
        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCChangeBeDefenseStateBack();
            MessageHandler.Deserialize(stream, m_packet);
        }
 
        public override void Process()
        {
            if (m_packet.Code == SCChangeBeDefenseStateBack.ErrorCode.NoError)
            {
                Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait); // 隐藏等待

                string key = ConvertEx.UTF8ToStr(m_packet.Key);
                // The entry is written straight after lookup, so the key must already exist in
                // RoleStationTroopsData.
                StationTroopsData data = Singleton<RoleStationTroopsData>.Instance.GetData(key);
                data.State = (StationTroopsState)m_packet.State;

                Singleton<PopupManager>.Instance.StationTroopsPopup.ChangeItem(key);

                Singleton<UIManager>.Instance.StationTroopsDetaileUI.FillData();
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCChangeBeDefenseStateBack, (uint)m_packet.Code);
            }
        }
    }
}
