/*
 * Handles the reply to a buy-and-use item request, using RoleInfoUI.CurBuyUseCmdBook to decide
 * whether to hide the wait popup and show the general success tip.
 */
using UnityEngine;
using System.IO;
using packet;
using Common;
using Config;
using Data;
using UILogic;
 
namespace Network.Handler
{
    public class SCBuyAndUseBackHandler : HandlerBase
    {
        private SCBuyAndUseBack m_packet;
 
        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCBuyAndUseBack();
            MessageHandler.Deserialize(stream, m_packet);
        }
 
        public override void Process()
        {
            if (m_packet.Code == SCBuyAndUseBack.ErrorCode.NoError)
            {
                // When the flag is set, the wait popup and success tip are left to other code.
                if (!Singleton<UIManager>.Instance.RoleInfoUI.CurBuyUseCmdBook)
                {
                    Singleton<PopupManager>.Instance.HidePopup(PopupType.Wait); // 隐藏等待

                    SingleInfo singleInfo = ConfigManager.Instance.SingleConfig.GetInfo();
                    FlyTips.ShowSingle(singleInfo.UseGoodsSuccess); // 飞行提示  使用物品成功
                }
            }
            else
            {
                FlyTips.ShowErrorCode(MsgID.SCBuyAndUseBack, (uint)m_packet.Code);
            }

            // The flag is cleared after every reply, success or failure, so it covers only one
            // request.
            Singleton<UIManager>.Instance.RoleInfoUI.CurBuyUseCmdBook = false;
        }
    }
}
