/*
 * Refreshes the exercise challenge list and the win count from the server. Process empties the
 * list held by the practice data and adds one entry per opponent with key, rank, decoded name and
 * level. It stores the win count, and only then asks the exercise UI to fill itself.
 */
using System.Collections.Generic;
using System.IO;
using Network;
using packet;
using Common;
using Data;

namespace Network.Handler
{
    public class SCSendOpponentListHandler : HandlerBase
    {
        private SCSendOpponentList m_packet;

        public SCSendOpponentListHandler()
            : base()
        { }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCSendOpponentList();
            MessageHandler.Deserialize<SCSendOpponentList>(stream, m_packet);
        }

        public override void Process()
        {
            List<PracticeChallengeRankData> listDatas = Singleton<RolePracticeData>.Instance.GetChallengeList();
            // Clearing first makes each message replace the list, and an empty List leaves no
            // opponents.
            listDatas.Clear();
            foreach (SCSendOpponentList.ListParam param in m_packet.List) {
                PracticeChallengeRankData data = new PracticeChallengeRankData();
                data.Key = param.Key;
                data.Ranking = param.Rank;
                data.RoleName = param.Name.UTF8ToStr();
                data.Lvl = param.Lvl;
                listDatas.Add(data);
            }
            Singleton<RolePracticeData>.Instance.BaseData.WinCount = m_packet.WinCnt;
            Singleton<UILogic.UIManager>.Instance.MilitaryExerciseUI.FillChallengeData();
        }
    }
}
