/*
 * Stores the base coordinates the server sends. It also places the player's current position at
 * the base when no position is known yet, then refreshes the thumbnail and the coordinate display.
 */
using System.IO;
using UnityEngine;
using UILogic;
using Common;
using Data;

namespace Network.Handler
{
    public class SCRoleBaseCoordHandler : HandlerBase 
    {
        private packet.SCRoleBaseCoord m_packet;
        
        public SCRoleBaseCoordHandler ()
        {}

        public override void Deserialize (MemoryStream stream) 
        {
            m_packet = new packet.SCRoleBaseCoord ();
            MessageHandler.Deserialize<packet.SCRoleBaseCoord> (stream, m_packet);
        }

        public override void Process () 
        {
            RoleBaseData roleInfo = Singleton<RoleBaseData>.Instance;
            roleInfo.BaseCoordX = m_packet.X;
            roleInfo.BaseCoordY = m_packet.Y;
            
            bool inBaseArea = false;
            // A current position of (0, 0) counts as unset. With packet (120, 45), the current
            // position becomes (120, 45) and no area data is requested. Any other current position
            // is kept, and the base area data is fetched.
            if(roleInfo.CurrentCoordX == 0 && roleInfo.CurrentCoordY == 0)
            {
                roleInfo.CurrentCoordX = m_packet.X;
                roleInfo.CurrentCoordY = m_packet.Y;
                inBaseArea = true;
            }
            
            // The thumbnail is refreshed in both cases.
            Singleton<UIManager>.Instance.MainUI.RefurbishThumbnailBasePos();
            if(!inBaseArea)
            {
                Singleton<MapAreaManager>.Instance.GetBaseAreaData();
            }
            // The displayed coordinates are always the base, even when the current position
            // differs.
            Singleton<UIManager>.Instance.MainUI.SetCoord(m_packet.X, m_packet.Y);
        }
    }
}
