/*
 * Handles the reply to sweeping supply lines. Every code except NotExist is treated as a result.
 * The sweep reward list in the supply data is emptied and refilled from the packet, and each swept
 * line is marked with SetCannotAttack. The part UI then receives the mop-up ring function ID and
 * the raw code. NotExist shows an error tip instead.
 */
using System.Collections.Generic;
using System.IO;
using Network;
using packet;
using Data;
using Common;

namespace Network.Handler
{
    public class SCSupplyLineSweepBackHandler : HandlerBase
    {
        private SCSupplyLineSweepBack m_packet;

        public SCSupplyLineSweepBackHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCSupplyLineSweepBack();
            MessageHandler.Deserialize<SCSupplyLineSweepBack>(stream, m_packet);
        }

        public override void Process()
        {
            uint code = (uint)m_packet.Code;
            if (code != (uint)SCSupplyLineSweepBack.ErrorCode.NotExist) {
                List<Data.MopUpSupplyGet> listDatas = Singleton<Data.RoleSupplyData>.Instance.GetMopUpSupplyGetList();
                listDatas.Clear();
                foreach (SCSupplyLineSweepBack.SupplyLineGet param in m_packet.List) {
                    Data.MopUpSupplyGet data = new Data.MopUpSupplyGet();
                    data.SupplyID = param.ID;
                    data.Exp = param.Exp;
                    data.Prestige = param.Prestige;
                    data.ItemIDs = param.ItemIDs;
                    listDatas.Add(data);

                    // 设置 攻击仓库 次数
                    Data.RoleSupplyData.Instance.SetCannotAttack(param.ID);
                }
                // The code is passed through, so the part UI sees which non-NotExist code came
                // back.
                Singleton<UILogic.UIManager>.Instance.PartUI.MopUpSupplyBack((uint)RingFunctionId.MopUpSupply, (uint)m_packet.Code);
            }
            else {
                UILogic.FlyTips.ShowErrorCode(MsgID.SCSupplyLineSweepBack, code);
            }
        }
    }
}
