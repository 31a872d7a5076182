/*
 * Copies the login snapshot of resources into RoleResData and then has the main screen and the
 * depot screen redraw. The packet carries three Resource records with the same five kinds:
 * amounts, hourly output and depot volume. SetRes copies one record field by field into the
 * matching ResourceData.
 */
using System.IO;
using Common;
using Data;
using UILogic;

namespace Network.Handler
{
    /// <summary>
    /// Login snapshot of the role's resources: amounts, hourly output, depot volume and the protected
    /// amount.
    /// </summary>
    public class SCRoleResInfoHandler : HandlerBase
    {
        private packet.SCRoleResInfo m_packet;

        public SCRoleResInfoHandler()
        {
        }

        public override void Deserialize(MemoryStream stream)
        {
            m_packet = new packet.SCRoleResInfo();
            MessageHandler.Deserialize<packet.SCRoleResInfo>(stream, m_packet);
        }

        public override void Process()
        {
            RoleResData roleRes = Singleton<RoleResData>.Instance;
            SetRes(roleRes.ResData, m_packet.Res);
            SetRes(roleRes.OutputData, m_packet.Output);
            SetRes(roleRes.VolumeData, m_packet.Volume);
            roleRes.DepotProtect = m_packet.Storehouse;

            // The screens are refreshed only after every field is set, so anything they read from
            // RoleResData is already the new snapshot.
            Singleton<UIManager>.Instance.MainUI.FillResInfo();
            Singleton<UIManager>.Instance.DepotStoreUI.FillData();
        }

        /// <summary>
        /// Writes into the ResourceData objects that RoleResData already holds instead of replacing
        /// them, so every reference to those objects sees the new amounts.
        /// </summary>
        private static void SetRes(ResourceData data, packet.SCRoleResInfo.Resource res)
        {
            data.Iron = res.Iron;
            data.Nickel = res.Nickel;
            data.HeavyOil = res.HeavyOil;
            data.DU = res.DU;
            data.Amethyst = res.Amethyst;
        }
    }
}
