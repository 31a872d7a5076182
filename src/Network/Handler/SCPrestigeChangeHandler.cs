/*
 * Sets the role's prestige experience to the server's value and refreshes the prestige display in
 * the role info UI. It then has the science center UI recompute its upgrade requirements.
 */
using System.IO;
using Common;
using Data;
using packet;
using UILogic;

namespace Network.Handler
{
    public class SCPrestigeChangeHandler : HandlerBase
    {
        private SCPrestigeChange m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCPrestigeChange();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            // The value is replaced, not added to, so it mirrors the server's total.
            Singleton<RoleBaseData>.Instance.PrestigeExp = m_packet.Prestige;

            Singleton<UIManager>.Instance.RoleInfoUI.SetPrestige();
			
		    //经验变化之后修改军衔研究属性加成
		    //军衔升级会造成科技的升级
            Singleton<UIManager>.Instance.ScienceCenterUI.UpdateUpScienceReq();
        }
    }
}
