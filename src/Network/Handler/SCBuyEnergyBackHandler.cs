/*
 * On a successful energy purchase, adds one to the role's EnergyBuyCount, hides the wait popup and
 * shows the energy-bought tip; failures show an error tip only.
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
    public class SCBuyEnergyBackHandler : HandlerBase
    {
        private SCBuyEnergyBack m_packet;
 
        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBuyEnergyBack();
            MessageHandler.Deserialize(stream, m_packet);
        }
 
        public override void Process()
        {
            if (m_packet.Code == SCBuyEnergyBack.ErrorCode.NoError)
            {
                // EnergyBuyCount grows by exactly one for each successful reply.
                Singleton<RoleBaseData>.Instance.EnergyBuyCount += 1;
                Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait); // 隐藏等待

                SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                FlyTips.ShowSingle(singleInfo.buyEnergySuccess); // 飞行提示  能量购买成功
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCBuyEnergyBack, (uint)m_packet.Code);
            }
        }
    }
}
