/*
 * Loads the role's collected map entries from the server. Each entry's coordinates, label and
 * UTF-8 remarks become a CollectData added to the role's collect data. After the whole list is
 * added, the collect list UI refills once.
 */
using System.Collections.Generic;
using System.IO;
using Common;
using Data;
using packet;
using UILogic;
using UnityEngine;

namespace Network.Handler
{
    public class SCMapCollectInfoHandler : HandlerBase
    {
        SCMapCollectInfo m_packet;

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new SCMapCollectInfo();
            MessageHandler.Deserialize(stream, m_packet);
        }

        public override void Process()
        {
            foreach (SCMapCollectInfo.MapCollectInfo info in m_packet.List)
            {
                CollectData data = new CollectData();
                data.CoordX = info.X;
                data.CoordY = info.Y;
                // Remarks is decoded over its full length, and the text is stored as the entry's
                // Name.
                data.Name = ConvertEx.UTF8ToStr(info.Remarks, 0, info.Remarks.Length);
                data.Type = info.Label;

                Singleton<RoleCollectData>.Instance.AddCollectData(data);
            }

            // This is called once after the loop rather than once per entry, so an empty list
            // still triggers a refill.
            Singleton<UIManager>.Instance.CollectListUI.FillData();
        }
    }
}
