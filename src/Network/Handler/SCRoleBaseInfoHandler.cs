/*
 * Loads the role's full profile from the server into RoleBaseData, including names, levels,
 * currencies, queues, coordinates and guide step. It then refreshes the screens that show this
 * data and logs in to chat, or asks for a chat token first. Every field is written before any UI
 * call, so each screen reads the complete profile.
 */
using System.IO;
using UnityEngine;
using Common;
using UILogic;
using Data;

namespace Network.Handler
{
    public class SCRoleBaseInfoHandler : HandlerBase 
    {
        private packet.SCRoleBaseInfo m_packet;
        
        public SCRoleBaseInfoHandler ()
        {}

        public override void Deserialize (MemoryStream stream) 
        {
            m_packet = new packet.SCRoleBaseInfo ();
            MessageHandler.Deserialize<packet.SCRoleBaseInfo> (stream, m_packet);
        }

        public override void Process () 
        {
            RoleBaseData roleInfo = Singleton<RoleBaseData>.Instance;
            // Role and army names arrive as UTF-8 bytes.
            roleInfo.RoleName = ConvertEx.UTF8ToStr(m_packet.Name);
            roleInfo.ID = m_packet.ID;
            roleInfo.Head = m_packet.Head;
            roleInfo.Level = m_packet.Level;
            roleInfo.Exp = m_packet.Exp;
            roleInfo.Energy = m_packet.Energy;
            roleInfo.EnergyRTime = m_packet.EnergyRTime;
            roleInfo.EnergyBuyCount = m_packet.EnergyBuyNumber;
            roleInfo.Honour = m_packet.Honour;
            roleInfo.ArmyID = m_packet.ArmyID;
            roleInfo.ArmyName = ConvertEx.UTF8ToStr(m_packet.ArmyName);
            roleInfo.ArmyLvl = m_packet.ArmyLvl;
            roleInfo.MilitaryRank = m_packet.MilitaryRank;
            roleInfo.DailyExploit = m_packet.DailyExploit;
            roleInfo.CommanderLvl = m_packet.CommanderLvl;
            roleInfo.PrestigeLvl = m_packet.PrestigeLvl;
            roleInfo.PrestigeExp = m_packet.PrestigeExp;
            roleInfo.FightingCapacity = m_packet.FightingCapacity;
            roleInfo.VIP = m_packet.VIP;
            roleInfo.Gold = m_packet.Gold;
            roleInfo.BuildSeatCount = m_packet.BuildQueueCount;
            roleInfo.BattleQueueCount = m_packet.BattleQueueCount;
            roleInfo.BuildSpeed = m_packet.BuildSpeed;
            roleInfo.CanDecorate = m_packet.CanDecorate;
            roleInfo.VipExp = m_packet.VipExp;

            // X and Y are signed and are cast to uint. Both the base and the current position
            // start at the base.
            roleInfo.BaseCoordX = (uint)m_packet.X;
            roleInfo.BaseCoordY = (uint)m_packet.Y;
            roleInfo.CurrentCoordX = (uint)m_packet.X;
            roleInfo.CurrentCoordY = (uint)m_packet.Y;

            roleInfo.SumMilitary = m_packet.Exploit;
            roleInfo.NewbieGuideStep = m_packet.NewbieStep;
            roleInfo.TroopSpeedAdd = m_packet.TroopSpeed;

            // -1 would become 4294967295 after the cast, so it is replaced with 0 on that axis.
            // Each axis is checked separately.
            if(m_packet.X == -1)
            {
                roleInfo.BaseCoordX = 0;
                roleInfo.CurrentCoordX = 0;
            }

            if(m_packet.Y == -1)
            {
                roleInfo.BaseCoordY = 0;
                roleInfo.CurrentCoordY = 0;
            }

            // The coordinates are shown after the -1 check, so the display never receives the cast
            // value.
            Singleton<UIManager>.Instance.MainUI.SetCoord(roleInfo.CurrentCoordX, roleInfo.CurrentCoordY);
            Singleton<UIManager>.Instance.MainUI.FillData();
            Singleton<UIManager>.Instance.RoleInfoUI.FillDescData();
            Singleton<UIManager>.Instance.RankUI.FillData();
            Singleton<UIManager>.Instance.DecorateUI.SetDecorateState();
            Singleton<UIManager>.Instance.RechargeUI.FillVIPData();
            Singleton<UIManager>.Instance.VIPUI.SetVIPInfo();
            Singleton<UIManager>.Instance.HelpUI.SetRoleLvlUpEvent();
            // Device upload and the guide highlight reset run after all the screen refreshes.
            Singleton<Upload>.Instance.DeviceEnable();
            Singleton<PopupManager>.Instance.NewbieGuidePopup.DestroyHighlightPanel();

            // Once a chat token exists, chat login uses the role data set above. Otherwise only a
            // token is requested here.
            if (Singleton<Plugin.ChatProxy>.Instance.IsGotToken)
            {
                GameUserInfo userinfo = new GameUserInfo();
                // Both the account field and the role field are the role ID as text.
                userinfo.accountInfo = Singleton<RoleBaseData>.Instance.ID.ToString();
                userinfo.roleId = Singleton<RoleBaseData>.Instance.ID.ToString();
                userinfo.roleName = Singleton<RoleBaseData>.Instance.RoleName;
                // The server ID comes from the server list screen's current selection.
                int curServeID = Singleton<UIManager>.Instance.ServerListUI.CurSelectServerID;
                userinfo.serverId = curServeID.ToString();
                //get serve name
                Config.ServerListInfo curServeInfo = Singleton<Config.ConfigManager>.Instance.ServerListConfig.GetInfo(curServeID);
                // If the server list config has no entry for this ID, its name falls back to the
                // ID text; ID 12 gives "12".
                if (curServeInfo != null)
                {
                    userinfo.serverName = curServeInfo.Name;
                }
                else
                {
                    userinfo.serverName = curServeID.ToString();
                }
                Singleton<Plugin.ChatProxy>.Instance.Login(userinfo);
            }
            else
            {
                Singleton<Plugin.ChatProxy>.Instance.GetToken();
            }


        }
    }
}
