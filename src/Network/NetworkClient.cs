#region Header

/**
 * 名称：网络客户端
 * 日期：2015.2.5
 **/

#endregion Header

using Network.Handler;
using UnityEngine;

namespace Network
{
    /** 网络客户端 */
    public class NetworkClient : Common.Singleton<NetworkClient>, ITcpHandler
    {
        #region 实现ITcpSocketHandler接口

        /// <summary>
        /// Runs when the socket reports a successful connection. Only a connection made while the
        /// shared ReconnectServer has ReconnectState set leads to ReconnectServer.OnReconnect. An
        /// ordinary first connection does nothing in this callback, so nothing further starts from
        /// here on a fresh connect.
        /// </summary>
        void ITcpHandler.OnConnected()
        {
            // The flag is read from the shared ReconnectServer instance. Its value is whatever
            // that object holds at the moment the connection completes; this class neither sets
            // nor clears it.
            if (Common.Singleton <ReconnectServer>.Instance.ReconnectState)
            {
                Common.Singleton<ReconnectServer>.Instance.OnReconnect();          
            }
        }

        /// <summary>
        /// Runs when a connect attempt fails. It does not retry and does not touch ReconnectServer.
        /// It only shows a tip and closes the waiting popup, so no new attempt starts from this
        /// callback.
        /// </summary>
        void ITcpHandler.OnConnectedFailed()
        {

            // 弹出提示
            Config.SingleInfo info = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo();
            // The tip text is the ConnectFailed entry of the single-entry config, so changing the
            // message means changing that config and not this code.
            UILogic.FlyTips.ShowSingle(info.ConnectFailed);            
            // Hiding the Wait popup gives control back to the player. Without this call, any Wait
            // popup left open while connecting would stay on screen after the failure.
            Common.Singleton <UILogic.PopupManager>.Instance.HidePopup(UILogic.PopupType.Wait);

            
        }

        /// <summary>
        /// A dropped connection is handed straight to ReconnectServer.OnDisconnected. This class
        /// keeps no reconnect state of its own; whether and how to reconnect is left to that
        /// object.
        /// </summary>
        void ITcpHandler.OnDisconnected()
        {
            Common.Singleton<ReconnectServer>.Instance.OnDisconnected();            
        }

        /** 接收到网络数据 */
        void ITcpHandler.HandleMessage(int msgID, System.IO.MemoryStream stream)
        {
            // Every incoming message, identified by msgID with its payload in stream, is
            // dispatched through the table that Init fills. Only ids registered there have a
            // handler type known to this class, so a new server message needs a Register call like
            // those in Init.
            m_msgHandler.HandleMessage(msgID, stream);
        }

        #endregion 实现ITcpSocketHandler接口

        #region 变量属性和数据

        /// <summary>
        /// The socket is created together with the client, so it exists before Init or Connect run.
        /// The Send methods below all write to this one socket, and Update, IsConnected, Connect,
        /// Reconnect and DisConnect all act on it.
        /// </summary>
        private TcpSocket   m_socket = new TcpSocket();
        /// <summary>
        /// Maps message ids to handler types. Within this class it is filled only in Init and read
        /// in HandleMessage, so a message that arrives before Init has run finds none of these
        /// registrations.
        /// </summary>
        private MessageHandler m_msgHandler = new MessageHandler();

        #endregion 变量属性和数据

        #region 函数事件

        /// <summary>
        /// Forwards the tick to the socket. Whatever TcpSocket.Update does advances only as often
        /// as this method is invoked.
        /// </summary>
        void Update()
        {
            // m_socket is assigned when the client is constructed. This check only guards against
            // the field having been cleared since then.
            if(m_socket != null)
            {
                m_socket.Update();
            }
        }
        
        #endregion 函数事件

        #region 函数方法

        /** 注册消息处理 */
        public void Init()
        {
            // Must run before messages are expected. It points the socket's HandleMessage at this
            // client, the ITcpHandler whose callbacks appear above, and then fills the
            // id-to-handler table used by HandleMessage.
            if (m_socket != null)
            {
                // The socket holds this instance through the ITcpHandler interface. The explicit
                // interface implementations above can be called only through that interface; they
                // are not public members of NetworkClient.
                m_socket.HandleMessage = this;
            }

            // 在这注册消息透传            
            m_msgHandler.Register<SCHeartbeatHandler>(MsgID.SCHeartbeat); // 服务端心跳事件handler
            // Each Register call pairs one MsgID with the handler type that HandleMessage uses for
            // it. The pairing comes only from the two arguments, so a handler's name does not have
            // to match its id. Calls are independent, and their order in this method does not link
            // them.
            m_msgHandler.Register<SCGetKKTokenBackHandler>(MsgID.SCGetKKTokenBack); // 获取KK玩家token
            m_msgHandler.Register<SCServiceListHandler>(MsgID.SCServiceList); // 服务器列表
            m_msgHandler.Register<SCRegisterBackHandler>(MsgID.SCRegisterBack); // 注册玩家
            m_msgHandler.Register<SCLoginBackHandler>(MsgID.SCLoginBack); // 登录玩家            
            m_msgHandler.Register<SCCreateRoleHandler>(MsgID.SCCreateRole); // 返回创建角色说明
            m_msgHandler.Register<SCCreateRoleBackHandler>(MsgID.SCCreateRoleBack); // 返回创建玩家结果            
            m_msgHandler.Register<SCRoleBaseInfoHandler>(MsgID.SCRoleBaseInfo); // 玩家基本信息            
            m_msgHandler.Register<SCRoleResInfoHandler>(MsgID.SCRoleResInfo); // 玩家资源信息            
            m_msgHandler.Register<SCRoleBuildsInfoHandler>(MsgID.SCRoleBuildsInfo); // 玩家建筑信息            
            m_msgHandler.Register<SCRoleTroopInfoHandler>(MsgID.SCRoleTroopInfo); // 玩家战车信息            
            m_msgHandler.Register<SCRoleSkillsInfoHandler>(MsgID.SCRoleSkillsInfo); // 玩家军官技能            
            m_msgHandler.Register<SCRoleSciencesInfoHandler>(MsgID.SCRoleSciencesInfo); // 玩家科技信息
            m_msgHandler.Register<SCRoleResBuildInfoHandler>(MsgID.SCRoleResBuildInfo); // 玩家资源建筑信息            
            m_msgHandler.Register<SCRoleCheckpointInfoHandler>(MsgID.SCRoleCheckpointInfo); // 玩家副本信息            
            m_msgHandler.Register<SCResBuildCreateBackHandler>(MsgID.SCResBuildCreateBack); // 返回创建一个资源建筑结果
            // Some registrations carry no trailing note. For these, the MsgID and handler names
            // are the only description in this file.
            m_msgHandler.Register<SCBuildTimeOverHandler>(MsgID.SCBuildTimeOver);
            m_msgHandler.Register<SCBuildingUpBackHandler>(MsgID.SCBuildingUpBack); // 返回升级一个建筑结果            
            m_msgHandler.Register<SCBuildingUpCancelBackHandler>(MsgID.SCBuildingUpCancelBack); // 返回取消建筑升级结果
            /* 战车训练 */
            m_msgHandler.Register<SCTroopsProduceBackHandler>(MsgID.SCTroopsProduceBack);
            // Troop production has separate server ids for the reply to a request, the finish, the
            // start and the cancel reply, and each id gets its own handler type.
            m_msgHandler.Register<SCTroopsProduceTimeOverHandler>(MsgID.SCTroopsProduceTimeOver);
            m_msgHandler.Register<SCTroopsProduceBeginHandler>(MsgID.SCTroopsProduceBegin);
            m_msgHandler.Register<SCTroopsProdeceCancelBackHandler>(MsgID.SCTroopsProdeceCancelBack);
            /* 副本进攻 */
            m_msgHandler.Register<SCCheckpointBackHandler>(MsgID.SCCheckpointBack);
            // Checkpoint attacks register two ids, a Back and a Result, so the reply to the
            // request and the outcome arrive as separate messages with separate handlers.
            m_msgHandler.Register<SCCheckpointResultHandler>(MsgID.SCCheckpointResult);
            m_msgHandler.Register<SCRepairTroopsBackHandler>(MsgID.SCRepairTroopsBack);
            m_msgHandler.Register<SCEnergyChangeHandler>(MsgID.SCEnergyChange); // 玩家能量值改变
            m_msgHandler.Register<SCResourceChangeHandler>(MsgID.SCResourceChange); // 玩家资源值改变
            m_msgHandler.Register<SCResOutputChangeHandler>(MsgID.SCResOutputChange); // 玩家资源产量改变
            m_msgHandler.Register<SCResVolumeChangeHandler>(MsgID.SCResVolumeChange); // 玩家资源容量改变            
            m_msgHandler.Register<SCBattleReportHandler>(MsgID.SCBattleReport); //  战斗报告
            m_msgHandler.Register<SCTroopChangeHandler>(MsgID.SCTroopChange); // 玩家战车值改变
            m_msgHandler.Register<SCCheckpointNewHandler>(MsgID.SCCheckpointNew); // 玩家新的副本信息
            m_msgHandler.Register<SCExpChangeHandler>(MsgID.SCExpChange); // 玩家军官经验改变
            m_msgHandler.Register<SCLvlUpHandler>(MsgID.SCLvlUp);
            m_msgHandler.Register<SCPrestigeChangeHandler>(MsgID.SCPrestigeChange); // 玩家军衔改变
            m_msgHandler.Register<SCPrestigeUpHandler>(MsgID.SCPrestigeUp);
            m_msgHandler.Register<SCTroopsAddChangeHandler>(MsgID.SCTroopsAddChange);
            m_msgHandler.Register<SCResBuildCountChangeHandler>(MsgID.SCResBuildCountChange);
            m_msgHandler.Register<SCResBuildRemoveBackHandler>(MsgID.SCResBuildRemoveBack);
            m_msgHandler.Register<SCRoleItemInfoHandler>(MsgID.SCRoleItemInfo);
            m_msgHandler.Register<SCRoleMailInfoHandler>(MsgID.SCRoleMailInfo);
            m_msgHandler.Register<SCRoleRankChangeHandler>(MsgID.SCRoleRankChange);
            m_msgHandler.Register<SCRoleCommandLvlChangeHandler>(MsgID.SCRoleCommandLvlChange);
            m_msgHandler.Register<SCBuildSpeedChangeHandler>(MsgID.SCBuildSpeedChange);
            m_msgHandler.Register<SCCommandUpBackHandler>(MsgID.SCCommandUpBack);
            m_msgHandler.Register<SCDecorateBackHandler>(MsgID.SCDecorateBack);
            m_msgHandler.Register<SCSkillUpBackHandler>(MsgID.SCSkillUpBack);
            m_msgHandler.Register<SCRoleSkillLvlChangeHandler>(MsgID.SCRoleSkillLvlChange); // 玩家技能等级改变
            m_msgHandler.Register<SCRoleItemChangeHandler>(MsgID.SCRoleItemChange); // 玩家道具变化
            m_msgHandler.Register<SCRoleDayExploitChangeHandler>(MsgID.SCRoleDayExploitChange); // 玩家每日功勋变化
            m_msgHandler.Register<SCScienceLvlUpBackHandler>(MsgID.SCScienceLvlUpBack);
            m_msgHandler.Register<SCScienceTimeOverHandler>(MsgID.SCScienceTimeOver);
            m_msgHandler.Register<SCScienceUpCancelBackHandler>(MsgID.SCScienceUpCancelBack);
            m_msgHandler.Register<SCScienceUpBeginHandler>(MsgID.SCScienceUpBegin);
            m_msgHandler.Register<SCMailSendBackHandler>(MsgID.SCMailSendBack);
            m_msgHandler.Register<SCSpyReportHandler>(MsgID.SCSpyReport);
            m_msgHandler.Register<SCMailAcceptHandler>(MsgID.SCMailAccept);
            m_msgHandler.Register<SCBattleReportMailHandler>(MsgID.SCBattleReportMail);
            m_msgHandler.Register<SCLookMapBackHandler>(MsgID.SCLookMapBack);
            // March routes are tracked through begin, end and list messages, plus a time-update id
            // registered further down with the other time updates.
            m_msgHandler.Register<SCMarchRouteBeginHandler>(MsgID.SCMarchRouteBegin);
            m_msgHandler.Register<SCMarchRouteEndHandler>(MsgID.SCMarchRouteEnd);
            m_msgHandler.Register<SCMarchRouteListHandler>(MsgID.SCMarchRouteList);
            /* 配件科技铁匠铺 */
            m_msgHandler.Register<SCPartAddChangeHandler>(MsgID.SCPartAddChange);
            m_msgHandler.Register<SCRefitPartBackHandler>(MsgID.SCRefitPartBack);
            m_msgHandler.Register<SCStrengPartResultHandler>(MsgID.SCStrengPartResult);
            m_msgHandler.Register<SCStrengPartBackHandler>(MsgID.SCStrengPartBack);
            m_msgHandler.Register<SCEquipPartBackHandler>(MsgID.SCEquipPartBack);
            m_msgHandler.Register<SCDecPartBackHandler>(MsgID.SCDecPartBack);
            m_msgHandler.Register<SCDecPieceBackHandler>(MsgID.SCDecPieceBack);
            // Supply-line messages sit in the part and blueprint group. The request side of these
            // ids is sent by SendMsgAttackSupplyLine, SendMsgRefSupplyLine and
            // SendMsgSupplyLineSweep.
            m_msgHandler.Register<SCSupplyLineReturnHandler>(MsgID.SCSupplyLineReturn);
            m_msgHandler.Register<SCSupplyLineBackHandler>(MsgID.SCSupplyLineBack);
            m_msgHandler.Register<SCUnEquipPartBackHandler>(MsgID.SCUnEquipPartBack);
            m_msgHandler.Register<SCRoleSupplyLineInfoHandler>(MsgID.SCRoleSupplyLineInfo);
            m_msgHandler.Register<SCRefSupplyLineBackHandler>(MsgID.SCRefSupplyLineBack);
            m_msgHandler.Register<SCPieceAssembleBackHandler>(MsgID.SCPieceAssembleBack);
            m_msgHandler.Register<SCBatDecPartBackHandler>(MsgID.SCBatDecPartBack);
            m_msgHandler.Register<SCBatDecPieceBackHandler>(MsgID.SCBatDecPieceBack);
            m_msgHandler.Register<SCSupplyLineSweepBackHandler>(MsgID.SCSupplyLineSweepBack);
            m_msgHandler.Register<SCRoleItemAddHandler>(MsgID.SCRoleItemAdd);
            m_msgHandler.Register<SCDailyResetHandler>(MsgID.SCDailyReset);
            m_msgHandler.Register<SCRolePartAddInfoHandler>(MsgID.SCRolePartAddInfo);
            /* 快速升级 */
            m_msgHandler.Register<SCBuildingUpQuickenBackHandler>(MsgID.SCBuildingUpQuickenBack);
            m_msgHandler.Register<SCScieneUpQuickenBackHandler>(MsgID.SCScieneUpQuickenBack);
            /* 道具使用 */
            m_msgHandler.Register<SCItemUseBackHandler>(MsgID.SCItemUseBack);
            /* 购买 */
            m_msgHandler.Register<SCBuyBuildingPosBackHandler>(MsgID.SCBuyBuildingPosBack);
            m_msgHandler.Register<SCBuyEnergyBackHandler>(MsgID.SCBuyEnergyBack);
            /* 抢掠 */
            m_msgHandler.Register<SCPlunderBackHandler>(MsgID.SCPlunderBack);
            m_msgHandler.Register<SCActionReturnHandler>(MsgID.SCActionReturn);
            m_msgHandler.Register<SCActionCollectHandler>(MsgID.SCActionCollect);
            m_msgHandler.Register<SCAttackAlarmHandler>(MsgID.SCAttackAlarm);
            m_msgHandler.Register<SCActionTroopUpdateHandler>(MsgID.SCActionTroopUpdate);
            // The action messages (return, collect, troop update, end, quicken) are registered
            // together. Their time-based counterpart, SCActionTimerInfo, is in the timer group
            // below.
            m_msgHandler.Register<SCActionEndHandler>(MsgID.SCActionEnd);
            m_msgHandler.Register<SCActionQuickenBackHandler>(MsgID.SCActionQuickenBack);
            m_msgHandler.Register<SCActionReturnBackHandler>(MsgID.SCActionReturnBack);
            m_msgHandler.Register<SCReturnReportHandler>(MsgID.SCReturnReport);
            /* 邮件 */
            m_msgHandler.Register<SCLastAcceptMailHandler>(MsgID.SCLastAcceptMail);
            m_msgHandler.Register<SCLastReportMailHandler>(MsgID.SCLastReportMail);
            m_msgHandler.Register<SCLastSendMailHandler>(MsgID.SCLastSendMail);
            /* 任务 */
            m_msgHandler.Register<SCQuestsInfoHandler>(MsgID.SCQuestsInfo);
            /* 收藏 */
            m_msgHandler.Register<SCMapCollectAddBackHandler>(MsgID.SCMapCollectAddBack);
            m_msgHandler.Register<SCMapCollectUpdateBackHandler>(MsgID.SCMapCollectUpdateBack);

            m_msgHandler.Register<SCSubmitQuestBackHandler>(MsgID.SCSubmitQuestBack);
            m_msgHandler.Register<SCAcceptQuestsHandler>(MsgID.SCAcceptQuests);
            m_msgHandler.Register<SCQuestRateChangeHandler>(MsgID.SCQuestRateChange);
            m_msgHandler.Register<SCFinishQuestsHandler>(MsgID.SCFinishQuests);

            m_msgHandler.Register<SCArmyMailChatHandler>(MsgID.SCArmyMailChat);
            m_msgHandler.Register<SCArmyCommonChatHandler>(MsgID.SCArmyCommonChat);
            m_msgHandler.Register<SCWorldMailChatHandler>(MsgID.SCWorldMailChat);
            m_msgHandler.Register<SCWorldCommonChatHandler>(MsgID.SCWorldCommonChat);
            m_msgHandler.Register<SCSysInfoHandler>(MsgID.SCSysInfo);
            m_msgHandler.Register<SCPrivateChatBackHandler>(MsgID.SCPrivateChatBack);
            m_msgHandler.Register<SCPrivateChatHandler>(MsgID.SCPrivateChat);
            m_msgHandler.Register<SCSkillResetBackHandler>(MsgID.SCSkillResetBack);
            m_msgHandler.Register<SCMapCollectInfoHandler>(MsgID.SCMapCollectInfo);
            m_msgHandler.Register<SCRoleBaseCoordHandler>(MsgID.SCRoleBaseCoord);
            m_msgHandler.Register<SCPointMoveBackHandler>(MsgID.SCPointMoveBack);
            m_msgHandler.Register<SCGoldChangeHandler>(MsgID.SCGoldChange);
            m_msgHandler.Register<SCBuyGoodsBackHandler>(MsgID.SCBuyGoodsBack);
            m_msgHandler.Register<SCGiftsExchangeBackHandler>(MsgID.SCGiftsExchangeBack);
            m_msgHandler.Register<SCFightingChangeHandler>(MsgID.SCFightingChange);
            // The server's disconnect and repeat-login notices are ordinary table entries.
            // Whatever their handlers do runs through HandleMessage, separately from the socket's
            // own OnDisconnected callback above.
            m_msgHandler.Register<SCDisconnectHandler>(MsgID.SCDisconnect);
            m_msgHandler.Register<SCRepeatLoginHandler>(MsgID.SCRepeatLogin);
            m_msgHandler.Register<SCRoleAlarmsInfoHandler>(MsgID.SCRoleAlarmsInfo);
            m_msgHandler.Register<SCAlarmInfoHandler>(MsgID.SCAlarmInfo);
            m_msgHandler.Register<SCAlarmEndHandler>(MsgID.SCAlarmEnd);
            m_msgHandler.Register<SCTroopRefitTimerOverHandler>(MsgID.SCTroopRefitTimerOver);
            m_msgHandler.Register<SCGetItemInfoHandler>(MsgID.SCGetItemInfo);
            m_msgHandler.Register<SCSetTroopDefenseBackHandler>(MsgID.SCSetTroopDefenseBack);
            m_msgHandler.Register<SCTroopProQuickenBackHandler>(MsgID.SCTroopProQuickenBack);
            m_msgHandler.Register<SCVipChangeHandler>(MsgID.SCVipChange);
            m_msgHandler.Register<SCStorehouseChangeHandler>(MsgID.SCStorehouseChange);
            m_msgHandler.Register<SCRoleSigninInfoHandler>(MsgID.SCRoleSigninInfo);
            m_msgHandler.Register<SCDailySigninBackHandler>(MsgID.SCDailySigninBack);
            m_msgHandler.Register<SCRoleLvlingInfoHandler>(MsgID.SCRoleLvlingInfo);
            m_msgHandler.Register<SCRoleContactHandler>(MsgID.SCRoleContact);
            m_msgHandler.Register<SCVipExpChangeHandler>(MsgID.SCVipExpChange);
            m_msgHandler.Register<SCRechargeHandler>(MsgID.SCRecharge);
            /* 定时器汇报 */
            m_msgHandler.Register<SCBuildingTimerInfoHandler>(MsgID.SCBuildingTimerInfo);
            m_msgHandler.Register<SCRoleBuildTimerInfoHandler>(MsgID.SCRoleBuildTimerInfo);
            m_msgHandler.Register<SCScieneUpTimerInfoHandler>(MsgID.SCScieneUpTimerInfo);
            m_msgHandler.Register<SCTroopProTimerInfoHandler>(MsgID.SCTroopProTimerInfo);
            m_msgHandler.Register<SCTroopRefTimerInfoHandler>(MsgID.SCTroopRefTimerInfo);
            m_msgHandler.Register<SCActionTimerInfoHandler>(MsgID.SCActionTimerInfo);
            /* 名将战力排行 */
            m_msgHandler.Register<SCGetFightListBackHandler>(MsgID.SCGetFightListBack);
            m_msgHandler.Register<SCGetSelfFightRankBackHandler>(MsgID.SCGetSelfFightRankBack);
            /* 军团 */
            m_msgHandler.Register<SCLegionResignViceBackHandler>(MsgID.SCLegionResignViceBack);
            m_msgHandler.Register<SCLegionTransferLeaderBackHandler>(MsgID.SCLegionTransferLeaderBack);
            m_msgHandler.Register<SCQueryLegionsBackHandler>(MsgID.SCQueryLegionsBack);
            m_msgHandler.Register<SCSeeLegionInfoBackHandler>(MsgID.SCSeeLegionInfoBack);
            m_msgHandler.Register<SCSeeSelfLegionBackHandler>(MsgID.SCSeeSelfLegionBack);
            // Legion registrations mix replies to this client's requests (the Back ids) with
            // messages whose names begin with SCBro. Each still needs its own entry, because
            // HandleMessage looks up by id alone.
            m_msgHandler.Register<SCBroDelMemberHandler>(MsgID.SCBroDelMember);
            m_msgHandler.Register<SCBroLegionApplyListChangeHandler>(MsgID.SCBroLegionApplyListChange);
            m_msgHandler.Register<SCBroLegionInfoSetHandler>(MsgID.SCBroLegionInfoSet);
            m_msgHandler.Register<SCBroLegionLeaderChangeHandler>(MsgID.SCBroLegionLeaderChange);
            m_msgHandler.Register<SCBroMemPostChangeHandler>(MsgID.SCBroMemPostChange);
            m_msgHandler.Register<SCBroNewMemberHandler>(MsgID.SCBroNewMember);
            m_msgHandler.Register<SCCancelJoinLegionBackHandler>(MsgID.SCCancelJoinLegionBack);
            m_msgHandler.Register<SCCreateLegionBackHandler>(MsgID.SCCreateLegionBack);
            m_msgHandler.Register<SCEnterLegionHandler>(MsgID.SCEnterLegion);
            m_msgHandler.Register<SCGetLegionListBackHandler>(MsgID.SCGetLegionListBack);
            m_msgHandler.Register<SCJoinLegionBackHandler>(MsgID.SCJoinLegionBack);
            m_msgHandler.Register<SCLegionApplyOpBackHandler>(MsgID.SCLegionApplyOpBack);
            m_msgHandler.Register<SCLegionKickBackHandler>(MsgID.SCLegionKickBack);
            m_msgHandler.Register<SCLegionPromotionBackHandler>(MsgID.SCLegionPromotionBack);
            m_msgHandler.Register<SCLegionRefuseHandler>(MsgID.SCLegionRefuse);
            m_msgHandler.Register<SCDonationBackHandler>(MsgID.SCDonationBack);
            m_msgHandler.Register<SCLeaveLegionHandler>(MsgID.SCLeaveLegion);
            m_msgHandler.Register<SCLegionInfoSetBackHandler>(MsgID.SCLegionInfoSetBack);
            m_msgHandler.Register<SCOutLegionBackHandler>(MsgID.SCOutLegionBack);
            m_msgHandler.Register<SCBroLegionExpChangeHandler>(MsgID.SCBroLegionExpChange);
            m_msgHandler.Register<SCBroLegionFundChangeHandler>(MsgID.SCBroLegionFundChange);
            m_msgHandler.Register<SCBroLegionLvlChangeHandler>(MsgID.SCBroLegionLvlChange);
            m_msgHandler.Register<SCBroLegionMemConChangeHandler>(MsgID.SCBroLegionMemConChange);
            m_msgHandler.Register<SCBroLScieneExpChangeHandler>(MsgID.SCBroLScieneExpChange);
            m_msgHandler.Register<SCBroLScieneLvlChangeHandler>(MsgID.SCBroLScieneLvlChange);
            m_msgHandler.Register<SCGetLegionApplierInfoBackHandler>(MsgID.SCGetLegionApplierInfoBack);
            m_msgHandler.Register<SCGetLegionMemsBackHandler>(MsgID.SCGetLegionMemsBack);
            m_msgHandler.Register<SCGetLegionScieneInfosBackHandler>(MsgID.SCGetLegionScieneInfosBack);
            m_msgHandler.Register<SCBroLegionRankChangeHandler>(MsgID.SCBroLegionRankChange);
            m_msgHandler.Register<SCBroMemSignatureChangeHandler>(MsgID.SCBroMemSignatureChange);
            m_msgHandler.Register<SCBroLegionMemFightChangeHandler>(MsgID.SCBroLegionMemFightChange);
            m_msgHandler.Register<SCBroLegionMemCntChangeHandler>(MsgID.SCBroLegionMemCntChange);
            m_msgHandler.Register<SCAtkLegionCpyBackHandler>(MsgID.SCAtkLegionCpyBack);
            m_msgHandler.Register<SCAtkLegionCpyResultHandler>(MsgID.SCAtkLegionCpyResult);
            m_msgHandler.Register<SCGetLegionCpysInfoBackHandler>(MsgID.SCGetLegionCpysInfoBack);
            m_msgHandler.Register<SCGetLegionCpyInfoBackHandler>(MsgID.SCGetLegionCpyInfoBack);
            m_msgHandler.Register<SCGetLegionCpyRewardBackHandler>(MsgID.SCGetLegionCpyRewardBack);
            m_msgHandler.Register<SCBuyLegionGemItemBackHandler>(MsgID.SCBuyLegionGemItemBack);
            m_msgHandler.Register<SCBuyLegionShopItemBackHandler>(MsgID.SCBuyLegionShopItemBack);
            m_msgHandler.Register<SCGetLegionGemInfoBackHandler>(MsgID.SCGetLegionGemInfoBack);
            m_msgHandler.Register<SCGetLegionShopMemInfoBackHandler>(MsgID.SCGetLegionShopMemInfoBack);
            m_msgHandler.Register<SCGetLegionMemsDonationBackHandler>(MsgID.SCGetLegionMemsDonationBack);
            m_msgHandler.Register<SCGetLegionEventBackHandler>(MsgID.SCGetLegionEventBack);
            m_msgHandler.Register<SCBroLegionCpyOpenHandler>(MsgID.SCBroLegionCpyOpen);
            m_msgHandler.Register<SCBroLegionCpyOverHandler>(MsgID.SCBroLegionCpyOver);
            m_msgHandler.Register<SCBroLegionCpyHpChangeHandler>(MsgID.SCBroLegionCpyHpChange);
            m_msgHandler.Register<SCBroLegionCpyResetHandler>(MsgID.SCBroLegionCpyReset);
            // 侦察
            m_msgHandler.Register<SCSpyBackHandler>(MsgID.SCSpyBack);
            // 征兵
            m_msgHandler.Register<SCTroopRefitBackHandler>(MsgID.SCTroopRefitBack);
            m_msgHandler.Register<SCTroopRefitCancelBackHandler>(MsgID.SCTroopRefitCancelBack);
            m_msgHandler.Register<SCTroopRefitQuickenBackHandler>(MsgID.SCTroopRefitQuickenBack);
            // Troop refit has its own cancel, quicken and wait-to-begin ids. They are kept apart
            // from the troop production ids registered earlier, even though both concern troops.
            m_msgHandler.Register<SCTroopRefitWaitToBeginHandler>(MsgID.SCTroopRefitWaitToBegin);

            m_msgHandler.Register<SCChangeBeDefenseStateBackHandler>(MsgID.SCChangeBeDefenseStateBack);
            m_msgHandler.Register<SCToDefenseTroopReturnBackHandler>(MsgID.SCToDefenseTroopReturnBack);
            m_msgHandler.Register<SCBeDefenseTroopReturnBackHandler>(MsgID.SCBeDefenseTroopReturnBack);
            m_msgHandler.Register<SCBeDefenseBeginHandler>(MsgID.SCBeDefenseBegin);
            m_msgHandler.Register<SCBeDefenseEndHandler>(MsgID.SCBeDefenseEnd);
            m_msgHandler.Register<SCToDefenseArriveHandler>(MsgID.SCToDefenseArrive);
            m_msgHandler.Register<SCAddBeDefenseInfoHandler>(MsgID.SCAddBeDefenseInfo);
            m_msgHandler.Register<SCDefenseTroopStateChangeHandler>(MsgID.SCDefenseTroopStateChange);
            m_msgHandler.Register<SCDelBeDefenseInfoHandler>(MsgID.SCDelBeDefenseInfo);
            m_msgHandler.Register<SCBeDefenseTroopUpdateHandler>(MsgID.SCBeDefenseTroopUpdate);
            // 配装
            m_msgHandler.Register<SCProEquipQuickBackHandler>(MsgID.SCProEquipQuickBack);
            m_msgHandler.Register<SCProEquipTimerInfoHandler>(MsgID.SCProEquipTimerInfo);
            m_msgHandler.Register<SCProEquipTimerOverHandler>(MsgID.SCProEquipTimerOver);
            m_msgHandler.Register<SCProEquipTimerWaitToBeginHandler>(MsgID.SCProEquipTimerWaitToBegin);
            m_msgHandler.Register<SCProEquipBackHandler>(MsgID.SCProEquipBack);
            m_msgHandler.Register<SCProEquipCancelBackHandler>(MsgID.SCProEquipCancelBack);

            m_msgHandler.Register<SCBuffTimeChangeHandler>(MsgID.SCBuffTimeChange); //科技大队
            m_msgHandler.Register<SCBuffTimeEndHandler>(MsgID.SCBuffTimeEnd);
            m_msgHandler.Register<SCBuffTimeBeginHandler>(MsgID.SCBuffTimeBegin);
            m_msgHandler.Register<SCBuffTimerInfoHandler>(MsgID.SCBuffTimerInfo);
            m_msgHandler.Register<SCBeDefenseTroopsInfoHandler>(MsgID.SCBeDefenseTroopsInfo);
            m_msgHandler.Register<SCBuyAndUseBackHandler>(MsgID.SCBuyAndUseBack);
            m_msgHandler.Register<SCTroopSpeedChangeHandler>(MsgID.SCTroopSpeedChange);
            m_msgHandler.Register<SCReinforcementsPacketHandler>(MsgID.SCReinforcementsPacket);
            m_msgHandler.Register<SCGetNoticeRewardBackHandler>(MsgID.SCGetNoticeRewardBack);
            m_msgHandler.Register<SCNewNonticeHandler>(MsgID.SCNewNontice);
            m_msgHandler.Register<SCRoleNoticeHandler>(MsgID.SCRoleNotice);
            m_msgHandler.Register<SCDelNoticeHandler>(MsgID.SCDelNotice);
            m_msgHandler.Register<SCGetNoticeInfoBackHandler>(MsgID.SCGetNoticeInfoBack);
            m_msgHandler.Register<SCBroLegionFightChangeHandler>(MsgID.SCBroLegionFightChange);
            // The handler type name and the id name differ here. Registration depends only on the
            // pair written, so renaming either side means keeping this exact pair together.
            m_msgHandler.Register<SCLegionDefTimersInfoHandler>(MsgID.SCLegionDefTimerInfo); //军团防守定时器
            m_msgHandler.Register<SCActivityMsgHandler>(MsgID.SCActivityMessage); //消息活动
            m_msgHandler.Register<SCMailGetItemBackHandler>(MsgID.SCMailGetItemBack);
            m_msgHandler.Register<SCGoldCardStateInfoHandler>(MsgID.SCGoldCardStateInfo);
            m_msgHandler.Register<SCRoleGoldCardsInfoHandler>(MsgID.SCRoleGoldCardsInfo);
            m_msgHandler.Register<SCGetGoldCardRewardBackHandler>(MsgID.SCGetGoldCardRewardBack);
            m_msgHandler.Register<SCSilenceHandler>(MsgID.SCSilence);
            /* 排行 */
            m_msgHandler.Register<SCGetCheckpointListBackHandler>(MsgID.SCGetCheckpointListBack);
            m_msgHandler.Register<SCGetSelfCheckpointRankBackHandler>(MsgID.SCGetSelfCheckpointRankBack);
            m_msgHandler.Register<SCGetLevelListBackHandler>(MsgID.SCGetLevelListBack);
            m_msgHandler.Register<SCGetSelfLevelRankBackHandler>(MsgID.SCGetSelfLevelRankBack);
            /* 竞技场 */
            m_msgHandler.Register<SCMEFightResultHandler>(MsgID.SCMEFightResult);
            m_msgHandler.Register<SCMESetTroopsBackHandler>(MsgID.SCMESetTroopsBack);
            m_msgHandler.Register<SCSendOpponentListHandler>(MsgID.SCSendOpponentList);
            m_msgHandler.Register<SCGetMEBaseInfoBackHandler>(MsgID.SCGetMEBaseInfoBack);
            m_msgHandler.Register<SCMEFightBackHandler>(MsgID.SCMEFightBack);
            m_msgHandler.Register<SCGetMEReportFightBackHandler>(MsgID.SCGetMEReportFightBack);
            m_msgHandler.Register<SCMEBuyCntBackHandler>(MsgID.SCMEBuyCntBack);
            m_msgHandler.Register<SCMEUseCntItemBackHandler>(MsgID.SCMEUseCntItemBack);
            m_msgHandler.Register<SCMEReportHandler>(MsgID.SCMEReport);
            m_msgHandler.Register<SCGetMEReportInfoBackHandler>(MsgID.SCGetMEReportInfoBack);
            m_msgHandler.Register<SCGetMERankListBackHandler>(MsgID.SCGetMERankListBack);
            m_msgHandler.Register<SCSyncExerciseRewardTimeHandler>(MsgID.SCSyncExerciseRewardTime);
            m_msgHandler.Register<SCExerciseArmyChatHandler>(MsgID.SCExerciseArmyChat);
            m_msgHandler.Register<SCExerciseWorldChatHandler>(MsgID.SCExerciseWorldChat);

            m_msgHandler.Register<SCLoginOverHandler>(MsgID.SCLoginOver);
            m_msgHandler.Register<SCWelcomeHandler>(MsgID.SCWelcome);
            m_msgHandler.Register<SCCombineItemBackHandler>(MsgID.SCCombineItemBack);
            /* 宝库 */
            m_msgHandler.Register<SCGetLegionStoreInfoBackHandler>(MsgID.SCGetLegionStoreInfoBack);
            m_msgHandler.Register<SCGetLegionStoreLogsBackHandler>(MsgID.SCGetLegionStoreLogsBack);
            m_msgHandler.Register<SCOpLegionStoreItemApplyBackHandler>(MsgID.SCOpLegionStoreItemApplyBack);
            m_msgHandler.Register<SCApplyLeigonStoreItemBackHandler>(MsgID.SCApplyLeigonStoreItemBack);
            m_msgHandler.Register<SCBroLegionStroeItemChangeHandler>(MsgID.SCBroLegionStroeItemChange);
            m_msgHandler.Register<SCBroLegionStoreApplyChangeHandler>(MsgID.SCBroLegionStoreApplyChange);
            m_msgHandler.Register<SCBroLegionStroeLogHandler>(MsgID.SCBroLegionStroeLog);
            m_msgHandler.Register<SCCancelLegionStoreItemApplyBackHandler>(MsgID.SCCancelLegionStoreItemApplyBack);
            /* 世界boss */
            m_msgHandler.Register<SCSetSyncBossHpStateBackHandler>(MsgID.SCSetSyncBossHpStateBack);
            m_msgHandler.Register<SCSyncBossHpHandler>(MsgID.SCSyncBossHp);
            m_msgHandler.Register<SCGetBossRoleInfoBackHandler>(MsgID.SCGetBossRoleInfoBack);
            m_msgHandler.Register<SCBossSetTroopBackHandler>(MsgID.SCBossSetTroopBack);
            m_msgHandler.Register<SCUpBossGainBackHandler>(MsgID.SCUpBossGainBack);
            m_msgHandler.Register<SCBossFightBackHandler>(MsgID.SCBossFightBack);
            m_msgHandler.Register<SCGetBossHurtListBackHandler>(MsgID.SCGetBossHurtListBack);
            m_msgHandler.Register<SCActBossStateChangeHandler>(MsgID.SCActBossStateChange);
            m_msgHandler.Register<SCBroadcastBossFightTextHandler>(MsgID.SCBroadcastBossFightText);
            /* 快速道具加速 */
            m_msgHandler.Register<SCBuildingUpQuickenByItemBackHandler>(MsgID.SCBuildingUpQuickenByItemBack);
            m_msgHandler.Register<SCTroopProQuickenByItemBackHandler>(MsgID.SCTroopProQuickenByItemBack);
            m_msgHandler.Register<SCTroopRefQuickenByItemBackHandler>(MsgID.SCTroopRefQuickenByItemBack);
            m_msgHandler.Register<SCScieneUpQuickenByItemBackHandler>(MsgID.SCScieneUpQuickenByItemBack);
            m_msgHandler.Register<SCProEquipQuickByItemBackHandler>(MsgID.SCProEquipQuickByItemBack);
            m_msgHandler.Register<SCActionQuickenByItemBackHandler>(MsgID.SCActionQuickenByItemBack);
            m_msgHandler.Register<SCAlarmTimeUpdateHandler>(MsgID.SCAlarmTimeUpdate);
            m_msgHandler.Register<SCBeDefenseTimeUpdateHandler>(MsgID.SCBeDefenseTimeUpdate);
            m_msgHandler.Register<SCMarchRouteTimeUpdateHandler>(MsgID.SCMarchRouteTimeUpdate);
            m_msgHandler.Register<SCWatchAreaRoleUpdateHandler>(MsgID.SCWatchAreaRoleUpdate);
            m_msgHandler.Register<SCCheckMapRoleInfoBackHandler>(MsgID.SCCheckMapRoleInfoBack);
            m_msgHandler.Register<SCGetChapterRewardResultHandler>(MsgID.SCGetChapterRewardResult);
            m_msgHandler.Register<SCRoleChapterRewardInfoHandler>(MsgID.SCRoleChapterRewardInfo);

            m_msgHandler.Register<SCLegionFightStateChangeHandler>(MsgID.SCLegionFightStateChange);

            /* 要塞争夺战 */
            // 军团战改为要塞争夺战
            m_msgHandler.Register<SCLegionFightChatBackHandler>(MsgID.SCLegionFightChatBack);
            // Another pair where the id is spelled differently from its handler. The id must be
            // referenced exactly as declared in MsgID for the lookup in HandleMessage to match.
            m_msgHandler.Register<SCLegionFightActStateChangeHandler>(MsgID.SCLeginFightActStateChange);
            m_msgHandler.Register<SCLegionFightBuyGainBackHandler>(MsgID.SCLegionFightBuyGainBack);
            m_msgHandler.Register<SCLegionFightArmyChatHandler>(MsgID.SCLegionFightArmyChat);
            m_msgHandler.Register<SCOtherReportHandler>(MsgID.SCOtherReport);

            m_msgHandler.Register<SCLegionFightActBackBackHandler>(MsgID.SCLegionFightActBackBack);
            m_msgHandler.Register<SCGetLgeionFightResultBackHandler>(MsgID.SCGetLgeionFightResultBack);
            m_msgHandler.Register<SCGetLegionFightPointDefsBackHandler>(MsgID.SCGetLegionFightPointDefsBack);
            m_msgHandler.Register<SCGetLegionFightLogsBackHandler>(MsgID.SCGetLegionFightLogsBack);
            m_msgHandler.Register<SCGetLegionFightLogFightBackHandler>(MsgID.SCGetLegionFightLogFightBack);
            m_msgHandler.Register<SCLegionFightWorldChatHandler>(MsgID.SCLegionFightWorldChat);
            m_msgHandler.Register<SCGetLegionFightGainBackHandler>(MsgID.SCGetLegionFightGainBack);

            /* 基地建筑刷新图 */
            m_msgHandler.Register<SCRefreshBaseBuildIDHandler>(MsgID.SCRefreshBaseBuildID);
            m_msgHandler.Register<SCRefreshResBuildIDHandler>(MsgID.SCRefreshResBuildID);
            m_msgHandler.Register<SCRefreshScieneIDHandler>(MsgID.SCRefreshScieneID);
            /* 军团职位设置 */ 
            m_msgHandler.Register<SCLegionChangePosBackHandler>(MsgID.SCLegionPostSetBack);
            /* 军团职位名称更改 */
            m_msgHandler.Register<SCLegionPostFlagSetBackHandler>(MsgID.SCLegionPostFlagSetBack);
            m_msgHandler.Register<SCLegionSetSignatureBackHandler>(MsgID.SCLegionSetSignatureBack);

            // This is the last registration. Any handler added later must also be registered in
            // this method, so that it is in the table before HandleMessage receives its id.
            m_msgHandler.Register<SCBroChampionHandler>(MsgID.SCBroChampion);
        }

        /** 是否连接 */
        public bool IsConnected()
        {
            // Unlike Update and Init, there is no null check here. This relies on m_socket still
            // being the instance created with the client.
            return m_socket.IsConnected();
        }

        /// <summary>
        /// Picks the endpoint from the server list UI. A custom server uses the IP and port entered
        /// there; otherwise the currently selected server ID is looked up in the server list
        /// config. One endpoint is passed to the socket per call.
        /// </summary>
        public void Connect()
        {            
            // These empty defaults are always overwritten by one of the two branches below before
            // the socket uses them.
            string ip = string.Empty;
            int port = 0;

            // IsCustomServer decides which source is used. On the custom path, the server list
            // config is never consulted.
            if (Common.Singleton<UILogic.UIManager>.Instance.ServerListUI.IsCustomServer)
            {
                ip = Common.Singleton<UILogic.UIManager>.Instance.ServerListUI.IP;
                port = Common.Singleton<UILogic.UIManager>.Instance.ServerListUI.Port;
            }
            else
            {
                int curServerId = Common.Singleton<UILogic.UIManager>.Instance.ServerListUI.CurSelectServerID;
                // The lookup uses the ID currently selected in the UI, and info is used without a
                // null check. The selected ID is therefore expected to exist in ServerListConfig.
                Config.ServerListInfo info = Common.Singleton<Config.ConfigManager>.Instance.ServerListConfig.GetInfo(curServerId);

                ip = info.Ip;
                port = info.Port;
            }
  
            // The cast to ushort keeps the low 16 bits of port. Values from 0 to 65535 pass
            // unchanged, while 65536 would become 0 and 65537 would become 1.
            m_socket.Connect(ip, (ushort)port);
        }


        /// <summary>
        /// Delegates to TcpSocket.ReConnect without passing an endpoint. Which address is used is
        /// decided inside the socket, not by the server list logic in Connect.
        /// </summary>
        public void Reconnect()
        {
            m_socket.ReConnect();
        }

        /// <summary>
        /// Closes through the socket. CheckIsRebuildConnect calls this, through the shared
        /// instance, when the server selection needs a new connection.
        /// </summary>
        public void DisConnect()
        {
            m_socket.DisConnect();
        }

        /** 检验是否需要重新连接 */
        public bool CheckIsRebuildConnect()
        {
            // Returns true when a new connection is needed and false only when the current one can
            // be kept. If not connected, it returns true with no side effects. If connected with
            // NeedRebuildConnect set, it disconnects, resets the pre-selected server ID and
            // returns true. If connected with no rebuild needed, it returns false.
            if (IsConnected())
            {
                if (Common.Singleton<UILogic.UIManager>.Instance.ServerListUI.NeedRebuildConnect)
                {
                    // The disconnect goes through the Singleton instance rather than through this
                    // object. It closes this object's socket only when this object is that shared
                    // instance.
                    Common.Singleton<NetworkClient>.Instance.DisConnect();
                    // The reset runs only on the rebuild path, after the old connection has been
                    // closed. It does not run when the method returns false or when there was no
                    // connection.
                    Common.Singleton<UILogic.UIManager>.Instance.ServerListUI.ResetPreSelectServerID();
                    return true;
                }
                else
                {
                    return false;                
                }
            }
            else
            {
                return true;
            }

            

        }

        #region 发送数据

        /** 发送心跳返回 */
        public void SendCSHeartbeatBack()
        {
            // Builds an empty heartbeat reply. The packet has no fields set, so only the id
            // CSHeartbeatBack distinguishes it.
            packet.CSHeartbeatBack csHeartbeatBack = new packet.CSHeartbeatBack();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSHeartbeatBack>(csHeartbeatBack);
            // This is the pattern every Send method below follows. The MsgID value is cast to int,
            // the packet is serialized by MessageHandler.Serialize, and the stream's underlying
            // array from GetBuffer is handed to the socket. The id and the packet type must
            // correspond, or the server decodes the payload as a different message.
            m_socket.SendMessage((int)MsgID.CSHeartbeatBack, stream.GetBuffer());
        }

        /** 发送客户端心跳 */
        public void SendCSHeartbeat()
        {
            // A client-initiated heartbeat, separate from the reply above. It is also sent as an
            // empty packet.
            packet.CSHeartbeat csHeartbeat = new packet.CSHeartbeat();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSHeartbeat>(csHeartbeat);
            m_socket.SendMessage((int)MsgID.CSHeartbeat, stream.GetBuffer());
        }

        /** 发送Register消息 */
        public void SendMsgRegister(string account, string password)
        {
            // Account and password are assigned as plain strings. No ConvertEx.StrToUTF8 step is
            // applied here, unlike the name and text fields in later methods.
            packet.CSRegister csRegister = new packet.CSRegister();
            csRegister.Account = account;
            csRegister.Password = password;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSRegister>(csRegister);
            m_socket.SendMessage((int)MsgID.CSRegister, stream.GetBuffer());
        }

        /** 发送Login消息 */
        public void SendMsgLogin(string account, string password)
        {
            // Besides the credentials, the login packet carries device and push details.
            // PushAccount is the device's unique identifier from UnityEngine.SystemInfo, and Token
            // is whatever PushMsgProxy.GetToken returns at the moment of sending.
            packet.CSLogin csLogin = new packet.CSLogin();
            csLogin.Account = account;
            csLogin.Password = password;
            // Equipment is filled with the converted form of an empty string, not a device
            // description.
            csLogin.Equipment = Common.ConvertEx.StrToUTF8(string.Empty);
            csLogin.PushAccount = UnityEngine.SystemInfo.deviceUniqueIdentifier;
            csLogin.Token = Common.Singleton<Plugin.PushMsgProxy>.Instance.GetToken();
            // Platform is set to the literal "android" on every call, whatever device the client
            // runs on.
            csLogin.Platform = "android";
            // Version is the app's CLIENT_VERSION. ExtInfo is sent empty on this login path,
            // unlike SendMsgLoginBySDK, which fills it with a JSON string.
            csLogin.Version = Common.AppDefine.CLIENT_VERSION;
            csLogin.ExtInfo = string.Empty;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSLogin>(csLogin);
            m_socket.SendMessage((int)MsgID.CSLogin, stream.GetBuffer());
        }

        /** 发送Logout消息 */
        public void SendMsgLogout()
        {
        }

        /** 发送创建角色 */
        public void SendMsgCreateRole(uint head, string name)
        {
            // Head is sent as given. Only the name goes through ConvertEx.StrToUTF8 before being
            // packed.
            packet.CSCreateRole csCreateRole = new packet.CSCreateRole();
            csCreateRole.Head = head;
            csCreateRole.Name = Common.ConvertEx.StrToUTF8(name);
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSCreateRole>(csCreateRole);
            m_socket.SendMessage((int)MsgID.CSCreateRole, stream.GetBuffer());
        }

        /** 发送资源建筑创建消息 */
        public void SendMsgResBuildCreate(uint buidingID, uint resCellID)
        {
            // resCellID is written into the packet's Pos field, so the caller's cell ID is what
            // the request carries as the position.
            packet.CSResBuildCreate csResBuildCreat = new packet.CSResBuildCreate();
            csResBuildCreat.BuidingID = buidingID;
            csResBuildCreat.Pos = resCellID;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSResBuildCreate>(csResBuildCreat);
            m_socket.SendMessage((int)MsgID.CSResBuildCreate, stream.GetBuffer());
        }

        /** 建筑升级消息 */
        public void SendMsgBuildingUp(uint cellID, uint index, uint buidingID)
        {
            // Cell ID, index and building ID are copied unchanged. SendMsgBuildingUpCancel below
            // takes the same three values in the same order.
            packet.CSBuildingUp csBuildingUp = new packet.CSBuildingUp();
            csBuildingUp.CellID = cellID;
            csBuildingUp.Index = index;
            csBuildingUp.BuidingID = buidingID;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSBuildingUp>(csBuildingUp);
            m_socket.SendMessage((int)MsgID.CSBuildingUp, stream.GetBuffer());
        }

        /** 建筑升级取消消息 */
        public void SendMsgBuildingUpCancel(uint cellID, uint index, uint buidingID)
        {
            // This uses the same three fields as the upgrade request, with its own packet type and
            // id CSBuildingUpCancel.
            packet.CSBuildingUpCancel csBuildingUpCancel = new packet.CSBuildingUpCancel();
            csBuildingUpCancel.CellID = cellID;
            csBuildingUpCancel.Index = index;
            csBuildingUpCancel.BuidingID = buidingID;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSBuildingUpCancel>(csBuildingUpCancel);
            m_socket.SendMessage((int)MsgID.CSBuildingUpCancel, stream.GetBuffer());
        }

        /** 战车生产消息 */
        public void SendMsgTroopsProduce(uint factoryIndex, uint tankID, uint count)
        {
            // The factory index, tank ID and count go into the like-named fields with no range
            // check, so a count of 0 is sent as 0.
            packet.CSTroopsProduce csTroopsProduce = new packet.CSTroopsProduce();
            csTroopsProduce.FactoryIndex = factoryIndex;
            csTroopsProduce.TankID = tankID;
            csTroopsProduce.Count = count;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSTroopsProduce>(csTroopsProduce);
            m_socket.SendMessage((int)MsgID.CSTroopsProduce, stream.GetBuffer());
        }

        /** 战车生产取消消息 */
        public void SendMsgTroopsProduceCancel(uint factoryIndex, uint index)
        {
            // The cancel carries the factory index plus an index, which locates the queued
            // production to cancel.
            packet.CSTroopsProduceCancel csTroopsProduceCancel = new packet.CSTroopsProduceCancel();
            csTroopsProduceCancel.FactoryIndex = factoryIndex;
            csTroopsProduceCancel.Index = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSTroopsProduceCancel>(csTroopsProduceCancel);
            m_socket.SendMessage((int)MsgID.CSTroopsProduceCancel, stream.GetBuffer());
        }

        /** 进攻副本 */
        public void SendMsgCheckpoint(uint checkpointID, System.Collections.Generic.List<Data.TroopData> troopsList)
        {
            // The troop list is copied element by element into the packet in list order. An empty
            // list sends an attack with no troops, and a null list throws when the foreach starts.
            packet.CSCheckpoint csCheckpoint = new packet.CSCheckpoint();
            csCheckpoint.ID = checkpointID;

            foreach (Data.TroopData data in troopsList)
            {
                packet.CSCheckpoint.Troop troop = new packet.CSCheckpoint.Troop();
                // Only Pos, ID and Count are copied from each TroopData. Any other field on it is
                // not sent.
                troop.Pos = data.Pos;
                troop.ID = data.ID;
                troop.Count = data.Count;
                csCheckpoint.Troops.Add(troop);
            }

            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSCheckpoint>(csCheckpoint);

            m_socket.SendMessage((int)MsgID.CSCheckpoint, stream.GetBuffer());
        }

        /** 领取章节奖励 */
        public void SendMsgGetChapterReward(uint chapterID, uint rewardIndex)
        {
            // Chapter ID and reward index are sent together. The reply arrives under
            // SCGetChapterRewardResult, which Init registers.
            packet.CSGetChapterReward csGetChapterReward = new packet.CSGetChapterReward();
            csGetChapterReward.ChapterID = chapterID;
            csGetChapterReward.RewardIndex = rewardIndex;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetChapterReward>(csGetChapterReward);
            m_socket.SendMessage((int)MsgID.CSGetChapterReward, stream.GetBuffer());
        }

        /** 战车维修 */
        public void SendMsgRepairTroops(uint tankID, uint count, uint repairType)
        {
            packet.CSRepairTroops csRepairTroops = new packet.CSRepairTroops();
            csRepairTroops.TankID = tankID;
            csRepairTroops.Count = count;
            // repairType is cast to the packet's RepairType enum without validation. C# enum casts
            // accept any number, so a value outside the enum is still sent as that number.
            csRepairTroops.Type = (packet.CSRepairTroops.RepairType)repairType;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSRepairTroops>(csRepairTroops);
            m_socket.SendMessage((int)MsgID.CSRepairTroops, stream.GetBuffer());
        }

        /** 删除一个资源建筑 */
        public void SendMsgRemoveBuild(uint index)
        {
            packet.CSResBuildRemove csRemoveBuild = new packet.CSResBuildRemove();
            // Only the index identifies the resource building to remove. The removal reply comes
            // back as SCResBuildRemoveBack.
            csRemoveBuild.Index = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSResBuildRemove>(csRemoveBuild);
            m_socket.SendMessage((int)MsgID.CSResBuildRemove, stream.GetBuffer());
        }

        /** 请求升级指挥官 */
        public void SendMsgCommandUp()
        {
            // An empty packet; the commander-upgrade request carries no parameters.
            packet.CSCommandUp csCommandUp = new packet.CSCommandUp();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSCommandUp>(csCommandUp);
            m_socket.SendMessage((int)MsgID.CSCommandUp, stream.GetBuffer());
        }

        /// <summary>
        /// Sends a decorate request carrying only the given id. The reply id SCDecorateBack is
        /// registered in Init.
        /// </summary>
        public void SendMsgCSDecorate(uint id)
        {
            packet.CSDecorate csDecorate = new packet.CSDecorate();
            csDecorate.ID = id;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSDecorate>(csDecorate);
            m_socket.SendMessage((int)MsgID.CSDecorate,stream.GetBuffer());
        }

        /** 请求升级技能 */
        public void SendMsgSkillUp(uint id)
        {
            packet.CSSkillUp csSkillUp = new packet.CSSkillUp();
            // The id is written to the SkillID field, while the science requests below write their
            // id to a field called ID.
            csSkillUp.SkillID = id;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSSkillUp>(csSkillUp);
            m_socket.SendMessage((int)MsgID.CSSkillUp, stream.GetBuffer());
        }

        /** 请求升级科技 */
        public void SendMsgScienceLvlUp(uint id)
        {
            packet.CSScienceLvlUp csScienceLvlUp = new packet.CSScienceLvlUp();
            csScienceLvlUp.ID = id;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSScienceLvlUp>(csScienceLvlUp);
            m_socket.SendMessage((int)MsgID.CSScienceLvlUp, stream.GetBuffer());
        }

        /** 科技升级取消 */
        public void SendMsgScienceUpCancel(uint id)
        {
            // Science cancel takes only the science ID. No index is needed, unlike the building
            // cancel, which needs cell, index and building.
            packet.CSScienceUpCancel csScienceUpCancel = new packet.CSScienceUpCancel();
            csScienceUpCancel.ID = id;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSScienceUpCancel>(csScienceUpCancel);
            m_socket.SendMessage((int)MsgID.CSScienceUpCancel, stream.GetBuffer());
        }

        /** 邮件发送消息 */
        public void SendMsgMailSend(string to, string title, string content)
        {
            packet.CSMailSend csMailSend = new packet.CSMailSend();
            // Recipient, title and content are converted with Encoding.UTF8.GetBytes directly,
            // which throws on a null string. Other text fields in this class go through
            // ConvertEx.StrToUTF8 instead.
            csMailSend.To = System.Text.Encoding.UTF8.GetBytes(to);
            csMailSend.Title = System.Text.Encoding.UTF8.GetBytes(title);
            csMailSend.Content = System.Text.Encoding.UTF8.GetBytes(content);
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSMailSend>(csMailSend);
            m_socket.SendMessage((int)MsgID.CSMailSend, stream.GetBuffer());
        }

        /** 发送邮件已读 */
        public void SendMsgMailRead(uint index)
        {
            packet.CSMailRead csMailRead = new packet.CSMailRead();
            // Mail and report read, delete and clear requests carry either a single index or
            // nothing. The index refers to an entry the client already received.
            csMailRead.Index = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSMailRead>(csMailRead);
            m_socket.SendMessage((int)MsgID.CSMailRead, stream.GetBuffer());
        }

        /** 发送战报已读 */
        public void SendMsgReportRead(uint index)
        {
            packet.CSReportRead csRead = new packet.CSReportRead();
            csRead.Index = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSReportRead>(csRead);
            m_socket.SendMessage((int)MsgID.CSReportRead, stream.GetBuffer());
        }

        /** 发送邮件删除消息 */
        public void SendMsgMailSendDel(uint index)
        {
            packet.CSMailSendDel csMailSendDel = new packet.CSMailSendDel();
            // Sent and received mails are deleted through different ids (CSMailSendDel and
            // CSMailAcceptDel). The caller must pick the method that matches the list the index
            // came from.
            csMailSendDel.Index = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSMailSendDel>(csMailSendDel);
            m_socket.SendMessage((int)MsgID.CSMailSendDel, stream.GetBuffer());
        }

        /** 发送邮件删除消息 */
        public void SendMsgMailAcceptDel(uint index)
        {
            packet.CSMailAcceptDel csMailAcceptDel = new packet.CSMailAcceptDel();
            csMailAcceptDel.Index = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSMailAcceptDel>(csMailAcceptDel);
            m_socket.SendMessage((int)MsgID.CSMailAcceptDel, stream.GetBuffer());
        }

        /** 战报删除 */
        public void SendMsgReportDel(uint index)
        {
            // Reports are deleted through their own id, separate from both mail lists, even though
            // all three take a bare index.
            packet.CSReportDel csReportDel = new packet.CSReportDel();
            csReportDel.Index = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSReportDel>(csReportDel);
            m_socket.SendMessage((int)MsgID.CSReportDel, stream.GetBuffer());
        }

        /** 清空邮件发送消息 */
        public void SendMsgMailSendClear()
        {
            // The clear variants send empty packets. Which list is cleared is decided only by the
            // id: sent mail, received mail or reports.
            packet.CSMailSendClear csMailSendClear = new packet.CSMailSendClear();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSMailSendClear>(csMailSendClear);
            m_socket.SendMessage((int)MsgID.CSMailSendClear, stream.GetBuffer());
        }

        /** 清空邮件接收消息 */
        public void SendMsgMailAcceptClear()
        {
            packet.CSMailAcceptClear csMailAcceptClear = new packet.CSMailAcceptClear();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSMailAcceptClear>(csMailAcceptClear);
            m_socket.SendMessage((int)MsgID.CSMailAcceptClear, stream.GetBuffer());
        }

        /** 报告清空 */
        public void SendMsgReportClear()
        {
            packet.CSReportClear csReportClear = new packet.CSReportClear();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSReportClear>(csReportClear);
            m_socket.SendMessage((int)MsgID.CSReportClear, stream.GetBuffer());
        }

        /** 获取地图数据 */
        public void SendMsgLookMap(uint coordX, uint coordY)
        {
            packet.CSLookMap csLookMap = new packet.CSLookMap();
            // The coordinates are sent as CenterX and CenterY, so the request names a map centre
            // rather than a corner.
            csLookMap.CenterX = coordX;
            csLookMap.CenterY = coordY;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSLookMap>(csLookMap);
            m_socket.SendMessage((int)MsgID.CSLookMap, stream.GetBuffer());
        }

        /** 获取移动路线 */
        public void SendMsgLookMarchRoute(uint coordX, uint coordY)
        {
            packet.CSLookMarchRoute csLookMarchRoute = new packet.CSLookMarchRoute();
            // The same coordinate pair goes into lowercase x and y fields on this packet type.
            csLookMarchRoute.x = coordX;
            csLookMarchRoute.y = coordY;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSLookMarchRoute>(csLookMarchRoute);
            m_socket.SendMessage((int)MsgID.CSLookMarchRoute, stream.GetBuffer());
        }

        /** 刷新已经看过的格子周围数字 */
        public void SendMsgLookBaseMapArea()
        {
            // The packet type CSLookBaseAreaMap is sent under the id CSLookBaseMapArea. The names
            // differ, but this method fixes the pairing.
            packet.CSLookBaseAreaMap csLookBaseAreaMap = new packet.CSLookBaseAreaMap();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSLookBaseAreaMap>(csLookBaseAreaMap);
            m_socket.SendMessage((int)MsgID.CSLookBaseMapArea, stream.GetBuffer());
        }


        /** 获取已看过的所有地图区块 */
        public void SendMsgGetLookedAreas()
        {
            // An empty request; the client sends no coordinates here.
            packet.CSGetLookedAreas csGetLookedAreas = new packet.CSGetLookedAreas();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetLookedAreas>(csGetLookedAreas);
            m_socket.SendMessage((int)MsgID.CSGetLookedAreas, stream.GetBuffer());
        }

        /** 获取可探格子状态 */
        public void SendMsgCheckMapRoleInfo(uint coordX, uint coordY)
        {
            // The cell coordinates go into X and Y. The reply SCCheckMapRoleInfoBack is registered
            // in Init.
            packet.CSCheckMapRoleInfo csCheckMapRoleInfo = new packet.CSCheckMapRoleInfo();
            csCheckMapRoleInfo.X = coordX;
            csCheckMapRoleInfo.Y = coordY;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSCheckMapRoleInfo>(csCheckMapRoleInfo);
            m_socket.SendMessage((int)MsgID.CSCheckMapRoleInfo, stream.GetBuffer());
        }

        /***** 配件 *****/

        /** 装备配件 */
        public void SendMsgEquipPart(uint uID)
        {
            packet.CSEquipPart csEquipPart = new packet.CSEquipPart();
            // Parts are addressed by UID in every part request below: equip, unequip, strengthen,
            // refit and decompose.
            csEquipPart.UID = uID;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSEquipPart>(csEquipPart);
            m_socket.SendMessage((int)MsgID.CSEquipPart, stream.GetBuffer());
        }

        /** 卸下配件 */
        public void SendMsgUnEquipPart(uint uID)
        {
            packet.CSUnEquipPart csUnEquipPart = new packet.CSUnEquipPart();
            csUnEquipPart.UID = uID;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSUnEquipPart>(csUnEquipPart);
            m_socket.SendMessage((int)MsgID.CSUnEquipPart, stream.GetBuffer());
        }

        /** 强化配件 */
        public void SendMsgStrengthPart(uint uID, uint itemCount)
        {
            packet.CSStrengPart csStrengPart = new packet.CSStrengPart();
            csStrengPart.UID = uID;
            // Alongside the part's UID, itemCount is sent unchanged in ItemCount.
            csStrengPart.ItemCount = itemCount;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSStrengPart>(csStrengPart);
            m_socket.SendMessage((int)MsgID.CSStrengPart, stream.GetBuffer());
        }

        /** 改装配件 */
        public void SendMsgRefitPart(uint uID, bool isProtectStrengthLvl)
        {
            packet.CSRefitPart csRefitPart = new packet.CSRefitPart();
            csRefitPart.UID = uID;
            // The caller's bool is sent as IsProtect, with true and false passed through
            // unchanged.
            csRefitPart.IsProtect = isProtectStrengthLvl;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSRefitPart>(csRefitPart);
            m_socket.SendMessage((int)MsgID.CSRefitPart, stream.GetBuffer());
        }

        /** 分解配件 */
        public void SendMsgDecPart(uint uID)
        {
            packet.CSDecPart csDecPart = new packet.CSDecPart();
            csDecPart.UID = uID;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSDecPart>(csDecPart);
            m_socket.SendMessage((int)MsgID.CSDecPart, stream.GetBuffer());
        }

        /** 分解配件碎片 */
        public void SendMsgDecPiece(uint id, uint count)
        {
            packet.CSDecPiece csDecPiece = new packet.CSDecPiece();
            // Piece decomposition uses a piece ID and a count rather than a UID, unlike the
            // single-part decompose above.
            csDecPiece.ID = id;
            csDecPiece.Count = count;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSDecPiece>(csDecPiece);
            m_socket.SendMessage((int)MsgID.CSDecPiece, stream.GetBuffer());
        }

        /***** 配件图纸 *****/

        /** 发起补给资源消息 */
        public void SendMsgAttackSupplyLine(uint id, System.Collections.Generic.List<Data.TroopData> troopsList)
        {
            // The supply-line attack packs its troop list in the same way as SendMsgCheckpoint:
            // Pos, ID and Count per entry, in list order, with an empty list sending no troops.
            packet.CSSupplyLine csSupplyLine = new packet.CSSupplyLine();
            csSupplyLine.ID = id;

            foreach (Data.TroopData data in troopsList)
            {
                packet.CSSupplyLine.Troop troop = new packet.CSSupplyLine.Troop();
                troop.Pos = data.Pos;
                troop.ID = data.ID;
                troop.Count = data.Count;
                csSupplyLine.Troops.Add(troop);
            }

            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSSupplyLine>(csSupplyLine);
            m_socket.SendMessage((int)MsgID.CSSupplyLine, stream.GetBuffer());
        }

        public void SendMsgRefSupplyLine()
        {
            // An empty request under the id CSRefSupplyLine. The reply SCRefSupplyLineBack is
            // registered in Init.
            packet.CSRefSupplyLine csRefSupplyLine = new packet.CSRefSupplyLine();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSRefSupplyLine>(csRefSupplyLine);
            m_socket.SendMessage((int)MsgID.CSRefSupplyLine, stream.GetBuffer());
        }

        /** 配件图纸拼合 */
        public void SendMsgPieceAssemble(uint pieceID)
        {
            packet.CSPieceAssemble csPieceAssemble = new packet.CSPieceAssemble();
            // Assembling takes only the piece ID; the count consumed is not part of the request.
            csPieceAssemble.PieceID = pieceID;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSPieceAssemble>(csPieceAssemble);
            m_socket.SendMessage((int)MsgID.CSPieceAssemble, stream.GetBuffer());
        }

        /** 批量分解配件 */
        public void SendMsgBatDecPart(uint typeSet)
        {
            packet.CSBatDecPart csBatDecPart = new packet.CSBatDecPart();
            // typeSet is copied unchanged into Types. The same holds for the batch piece decompose
            // below.
            csBatDecPart.Types = typeSet;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSBatDecPart>(csBatDecPart);
            m_socket.SendMessage((int)MsgID.CSBatDecPart, stream.GetBuffer());
        }

        /** 批量分解配件碎片 */
        public void SendMsgBatDecPiece(uint typeSet)
        {
            packet.CSBatDecPiece csBatDecPiece = new packet.CSBatDecPiece();
            csBatDecPiece.Types = typeSet;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSBatDecPiece>(csBatDecPiece);
            m_socket.SendMessage((int)MsgID.CSBatDecPiece, stream.GetBuffer());
        }

        /** 一键扫荡 */
        public void SendMsgSupplyLineSweep()
        {
            // One-step sweep with an empty packet. Its reply id SCSupplyLineSweepBack is
            // registered in Init.
            packet.CSSupplyLineSweep csSupplyLineSweep = new packet.CSSupplyLineSweep();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSSupplyLineSweep>(csSupplyLineSweep);
            m_socket.SendMessage((int)MsgID.CSSupplyLineSweep, stream.GetBuffer());
        }

        /** 快速完成升级 */
        public void SendMsgBuildingUpQuicken(uint cellID, uint index)
        {
            packet.CSBuildingUpQuicken csBuildingUpQuicken = new packet.CSBuildingUpQuicken();
            // Quick completion of a building upgrade needs only the cell ID and index, not the
            // building ID used when starting or cancelling.
            csBuildingUpQuicken.CellID = cellID;
            csBuildingUpQuicken.Index = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSBuildingUpQuicken>(csBuildingUpQuicken);
            m_socket.SendMessage((int)MsgID.CSBuildingUpQuicken, stream.GetBuffer());
        }

        /** 快速完成科技升级 */
        public void SendMsgScieneUpQuicken(uint scienceID)
        {
            packet.CSScieneUpQuicken csScieneUpQuicken = new packet.CSScieneUpQuicken();
            // The science ID is written to ID on the science quick-complete packet.
            csScieneUpQuicken.ID = scienceID;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSScieneUpQuicken>(csScieneUpQuicken);
            m_socket.SendMessage((int)MsgID.CSScieneUpQuicken, stream.GetBuffer());
        }

        /** 侦察消息 */
        public void SendMsgSpy(uint coordX, uint coordY)
        {
            packet.CSSpy csSpy = new packet.CSSpy();
            // A spy request carries only the target X and Y.
            csSpy.X = coordX;
            csSpy.Y = coordY;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSSpy>(csSpy);
            m_socket.SendMessage((int)MsgID.CSSpy, stream.GetBuffer());
        }

        /** 抢掠基地反击 */
        public void SendMsgPlunderStrikeBack(uint coordX, uint coordY, System.Collections.Generic.List<Data.TroopData> troopDataList)
        {
            // Unlike SendMsgPlunder, this counter-attack path runs no troop-limit, cell or
            // protection checks. It always sends PlunderCity as the plunder type.
            packet.CSPlunder csPlunder = new packet.CSPlunder();
            csPlunder.X = coordX;
            csPlunder.Y = coordY;
            csPlunder.Type = packet.CSPlunder.PlunderType.PlunderCity;

            foreach (Data.TroopData data in troopDataList)
            {
                packet.CSPlunder.Troop troop = new packet.CSPlunder.Troop();
                troop.Pos = data.Pos;
                troop.ID = data.ID;
                troop.Count = data.Count;
                csPlunder.Troops.Add(troop);
            }

            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSPlunder>(csPlunder);
            m_socket.SendMessage((int)MsgID.CSPlunder, stream.GetBuffer());
        }

        /** 抢掠消息 */
        public void SendMsgPlunder(uint coordX, uint coordY, System.Collections.Generic.List<Data.TroopData> troopDataList)
        {
            // The troop cap is the TroopCount of the VIP config row for the player's current VIP
            // level. With a cap of 3 and RolePerformTaskData reporting 3, the check below stops
            // the request.
            uint troopCountUpLimit = Common.Singleton<Config.ConfigManager>.Instance.VIPConfig.GetInfo(Common.Singleton<Data.RoleBaseData>.Instance.VIP).TroopCount;

            // 军队上限判断，有履行军令令牌可以突破上限
            if (Common.Singleton < Data.RolePerformTaskData>.Instance.GetCount() >= troopCountUpLimit)
            {
                // Nothing is sent on this path, so the Wait popup is closed before the dialog is
                // shown.
                Common.Singleton<UILogic.PopupManager>.Instance.HidePopup(UILogic.PopupType.Wait);
          
                string dlg = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo().troopCountReachLimitDlg;

                // The confirm button is bound before ShowTips, so confirming runs
                // OnClickShowPerformTask, which opens the PerformTask tab.
                Common.Singleton<UILogic.PopupManager>.Instance.TwoButtonPopup.BindingComfirm(OnClickShowPerformTask);
                Common.Singleton<UILogic.PopupManager>.Instance.TwoButtonPopup.ShowTips(dlg, string.Empty);

                // Returning here sends nothing. The method has no return value, so the dialog is
                // the only sign that the request was stopped.
                return;
            }

            // Worked cases: a static cell type of 1 gives 1, a type of 5 gives 3, a player cell in
            // the same legion gives 2, and any other player cell gives 0. The number is cast to
            // PlunderType when the packet is built.
            uint plunderType = 0;

            // 数据区分，攻打副本还是大本营或者野地
            Config.CellStaticData cellStaticData = Common.Singleton<Config.ConfigManager>.Instance.MapConfig.GetCellStaticData(coordX, coordY);

            // Static cell data is checked first, so cell types 1 and 5 skip the dynamic lookup,
            // the legion test and the protection check entirely.
            if (cellStaticData.CellType == 1)
            {
                plunderType = 1;
            }
            else if (cellStaticData.CellType == 5)
            {
                plunderType = 3;
            }
            else
            {
                Data.CellDynamicData cellDynamicData = Common.Singleton<Data.MapAreaData>.Instance.GetCellDynamicData(coordX, coordY);

                // Any other cell must be a player cell according to the dynamic map data. If it is
                // not, an error is logged and the method returns without sending.
                if (cellDynamicData.CellType != (uint)Data.MapCellType.CellTypePlayer)
                {
     
                    Common.Output.Error("NetworkClient.SendMsgPlunder() data error!");
                    return;
                }

                Data.PlayerData playerData = cellDynamicData.PlayerData;

                // A player cell whose PlayerData is null is also logged and dropped, before the
                // ArmyID and IsProtected fields are read.
                if (playerData == null)
                {
      
                    Common.Output.Error("NetworkClient.SendMsgPlunder() data error!");
                    return;
                }

                // 同一军团内的抢掠单独区分
                if (Common.Singleton<Data.RoleBaseData>.Instance.ArmyID != 0 && cellDynamicData.PlayerData.ArmyID == Common.Singleton<Data.RoleBaseData>.Instance.ArmyID)
                {
                    // The ArmyID != 0 test stops two players without a legion from counting as
                    // allies. With own ArmyID 0 and target 0 the type is 0; with own 7 and target
                    // 7 it is 2.
                    plunderType = 2;
                }
                else
                {
                    plunderType = 0;
                }

                // Protection blocks only types other than 2. A protected target in the same legion
                // is still sent, while a protected target of type 0 shows protectTips and nothing
                // is sent.
                if (cellDynamicData.PlayerData.IsProtected && plunderType != 2)
                {
                    Common.Singleton<UILogic.PopupManager>.Instance.HidePopup(UILogic.PopupType.Wait);
                    string protectTips = Common.Singleton<Config.ConfigManager>.Instance.SingleConfig.GetInfo().protectTips;
                    UILogic.FlyTips.ShowSingle(protectTips);
                    return;
                }
            }
      
            // At this point the troop cap and, for player cells, the protection rule have passed.
            // The packet is built with the chosen type and the troop list in order.
            packet.CSPlunder csPlunder = new packet.CSPlunder();
            csPlunder.X = coordX;
            csPlunder.Y = coordY;
            csPlunder.Type = (packet.CSPlunder.PlunderType)plunderType;

            foreach (Data.TroopData data in troopDataList)
            {
                packet.CSPlunder.Troop troop = new packet.CSPlunder.Troop();
                troop.Pos = data.Pos;
                troop.ID = data.ID;
                troop.Count = data.Count;
                csPlunder.Troops.Add(troop);
            }

            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSPlunder>(csPlunder);
            m_socket.SendMessage((int)MsgID.CSPlunder, stream.GetBuffer());
        }

        /// <summary>
        /// Confirm callback bound in SendMsgPlunder; the clicked GameObject is ignored. The
        /// two-button popup is closed before the embattle UI switches to its PerformTask tab.
        /// </summary>
        private void OnClickShowPerformTask(UnityEngine.GameObject go)
        {
            Common.Singleton<UILogic.PopupManager>.Instance.HidePopup(UILogic.PopupType.TwoButton);
            Common.Singleton<UILogic.UIManager>.Instance.EmbattleUI.ShowTab(UILogic.EEmbattleTab.PerformTask);
        }

        /** 使用道具 */
        public void SendMsgItemUse(uint id, uint count = 1, string parms = "")
        {
            // count defaults to 1 and parms to an empty string, and Param receives parms unchanged
            // with no UTF-8 conversion.
            packet.CSItemUse csItemUse = new packet.CSItemUse();
            csItemUse.ID = id;
            csItemUse.Count = count;
            csItemUse.Param = parms;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSItemUse>(csItemUse);
            m_socket.SendMessage((int)MsgID.CSItemUse, stream.GetBuffer());
        }

        /** 购买能量 */
        public void SendMsgBuyEnergy()
        {
            // Buying energy and buying a building slot both send empty packets; the server decides
            // the price.
            packet.CSBuyEnergy csBuyEnergy = new packet.CSBuyEnergy();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSBuyEnergy>(csBuyEnergy);
            m_socket.SendMessage((int)MsgID.CSBuyEnergy, stream.GetBuffer());
        }

        /** 购买建筑队列 */
        public void SendMsgBuyBuildingPos()
        {
            packet.CSBuyBuildingPos csBuyBuildingPos = new packet.CSBuyBuildingPos();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSBuyBuildingPos>(csBuyBuildingPos);
            m_socket.SendMessage((int)MsgID.CSBuyBuildingPos, stream.GetBuffer());
        }

        /** 行军加速 */
        public void SendMsgActionQuicken(uint index)
        {
            packet.CSActionQuicken csActionQuicken = new packet.CSActionQuicken();
            // The march index is sent as ActIdx. The return request below uses the same field name
            // for the same index.
            csActionQuicken.ActIdx = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSActionQuicken>(csActionQuicken);
            m_socket.SendMessage((int)MsgID.CSActionQuicken, stream.GetBuffer());
        }

        /** 行军回撤 */
        public void SendMsgActionRetrun(uint index)
        {
            packet.CSActionRetrun csActionRetrun = new packet.CSActionRetrun();
            csActionRetrun.ActIdx = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSActionRetrun>(csActionRetrun);
            m_socket.SendMessage((int)MsgID.CSActionRetrun, stream.GetBuffer());
        }

        /** 重置技能点数 */
        public void SendMsgSkillReset()
        {
            // An empty packet; resetting skill points takes no arguments from the client.
            packet.CSSkillReset csSkillReset = new packet.CSSkillReset();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSSkillReset>(csSkillReset);
            m_socket.SendMessage((int)MsgID.CSSkillReset, stream.GetBuffer());
        }

        /** 最新邮件 */
        public void SendMsgLastMail(uint mailType, uint pageNum)
        {
            packet.CSLastMail csLastMail = new packet.CSLastMail();
            // mailType is cast to MailType by its number, and pageNum goes into Page. The reply
            // comes back as one of the SCLast*Mail ids.
            csLastMail.Type = (packet.CSLastMail.MailType)mailType;
            csLastMail.Page = pageNum;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSLastMail>(csLastMail);
            m_socket.SendMessage((int)MsgID.CSLastMail, stream.GetBuffer());
        }

        /** 新增收藏消息 */
        public void SendMsgCollectAdd(Data.CollectData data)
        {
            packet.CSMapCollectAdd csMapCollectAdd = new packet.CSMapCollectAdd();
            // Each collected map point sends its coordinates, its Name converted to UTF-8 as
            // Remarks, and its Type as Label.
            csMapCollectAdd.X         = data.CoordX;
            csMapCollectAdd.Y         = data.CoordY;
            csMapCollectAdd.Remarks   = Common.ConvertEx.StrToUTF8(data.Name);
            csMapCollectAdd.Label     = data.Type;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSMapCollectAdd>(csMapCollectAdd);
            m_socket.SendMessage((int)MsgID.CSMapCollectAdd, stream.GetBuffer());
        }

        /** 收藏更新消息 */
        public void SendMsgCollectUpdate(Data.CollectData data)
        {
            // A single update still goes through the list-based CSMapCollectUpdate, as one
            // ModifyInfo of type Update.
            packet.CSMapCollectUpdate csMapCollectUpdate    = new packet.CSMapCollectUpdate();
            packet.CSMapCollectUpdate.ModifyInfo updateInfo = new packet.CSMapCollectUpdate.ModifyInfo();
            updateInfo.Type                                 = packet.CSMapCollectUpdate.ModifyType.Update;
            updateInfo.X                                    = data.CoordX;
            updateInfo.Y                                    = data.CoordY;
            updateInfo.Remarks                              = Common.ConvertEx.StrToUTF8(data.Name);
            updateInfo.Label                                = data.Type;
            csMapCollectUpdate.List.Add(updateInfo);
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSMapCollectUpdate>(csMapCollectUpdate);
            m_socket.SendMessage((int)MsgID.CSMapCollectUpdate, stream.GetBuffer());
        }

        /** 收藏删除消息 */
        public void SendMsgCollectDelect(Data.CollectData data)
        {
            packet.CSMapCollectUpdate csMapCollectUpdate = new packet.CSMapCollectUpdate();
            packet.CSMapCollectUpdate.ModifyInfo updateInfo = new packet.CSMapCollectUpdate.ModifyInfo();
            // Deletion reuses the update message with ModifyType.Del. Remarks and label are still
            // filled in from data, not left empty.
            updateInfo.Type = packet.CSMapCollectUpdate.ModifyType.Del;
            updateInfo.X = data.CoordX;
            updateInfo.Y = data.CoordY;
            updateInfo.Remarks = Common.ConvertEx.StrToUTF8(data.Name);
            updateInfo.Label = data.Type;
            csMapCollectUpdate.List.Add(updateInfo);
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSMapCollectUpdate>(csMapCollectUpdate);
            m_socket.SendMessage((int)MsgID.CSMapCollectUpdate, stream.GetBuffer());
        }

        /** 批量收藏消息 */
        public void SendMsgCollectUpdate(System.Collections.Generic.List<Data.CollectData> updateDataList, System.Collections.Generic.List<Data.CollectData> deleteDataList)
        {
            // Batch form: all updates are added before all deletes in one message. Two updates and
            // one delete give the list Update, Update, Del. Empty lists add nothing, and a null
            // list throws at its foreach.
            packet.CSMapCollectUpdate csMapCollectUpdate = new packet.CSMapCollectUpdate();

            foreach (Data.CollectData data in updateDataList)
            {
                packet.CSMapCollectUpdate.ModifyInfo updateInfo = new packet.CSMapCollectUpdate.ModifyInfo();
                updateInfo.Type = packet.CSMapCollectUpdate.ModifyType.Update;
                updateInfo.X = data.CoordX;
                updateInfo.Y = data.CoordY;
                updateInfo.Remarks = Common.ConvertEx.StrToUTF8(data.Name);
                updateInfo.Label = data.Type;
                csMapCollectUpdate.List.Add(updateInfo);
            }

            foreach (Data.CollectData data in deleteDataList)
            {
                packet.CSMapCollectUpdate.ModifyInfo updateInfo = new packet.CSMapCollectUpdate.ModifyInfo();
                updateInfo.Type = packet.CSMapCollectUpdate.ModifyType.Del;
                updateInfo.X = data.CoordX;
                updateInfo.Y = data.CoordY;
                updateInfo.Remarks = Common.ConvertEx.StrToUTF8(data.Name);
                updateInfo.Label = data.Type;
                csMapCollectUpdate.List.Add(updateInfo);
            }

            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSMapCollectUpdate>(csMapCollectUpdate);
            m_socket.SendMessage((int)MsgID.CSMapCollectUpdate, stream.GetBuffer());
        }

        /** 提交任务 */
        public void SendMsgSubmitTask(uint id)
        {
            packet.CSSubmitQuest csSubmitQuest = new packet.CSSubmitQuest();
            // The quest ID is sent alone. The reply SCSubmitQuestBackHandler is registered in
            // Init.
            csSubmitQuest.ID = id;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSSubmitQuest>(csSubmitQuest);
            m_socket.SendMessage((int)MsgID.CSSubmitQuest, stream.GetBuffer());
        }

        /** 世界聊天消息 */
        public void SendMsgWorldCommonChat(string content)
        {
            packet.CSWorldCommonChat csWorldCommonChat = new packet.CSWorldCommonChat();
            // Chat content is converted with ConvertEx.StrToUTF8 before sending; the same applies
            // to legion chat below.
            csWorldCommonChat.Content = Common.ConvertEx.StrToUTF8(content);
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSWorldCommonChat>(csWorldCommonChat);
            m_socket.SendMessage((int)MsgID.CSWorldCommonChat, stream.GetBuffer());
        }

        /** 世界邮件聊天 */
        public void SendMsgWorldMailChat(uint index)
        {
            packet.CSWorldMailChat csWorldMailChat = new packet.CSWorldMailChat();
            // Shares an existing mail by its index instead of sending text; legion mail chat does
            // the same with its own id.
            csWorldMailChat.MailIdx = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSWorldMailChat>(csWorldMailChat);
            m_socket.SendMessage((int)MsgID.CSWorldMailChat, stream.GetBuffer());
        }

        /** 军团聊天消息 */
        public void SendMsgArmyCommonChat(string content)
        {
            packet.CSArmyCommonChat csArmyCommonChat = new packet.CSArmyCommonChat();
            csArmyCommonChat.Content = Common.ConvertEx.StrToUTF8(content);
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSArmyCommonChat>(csArmyCommonChat);
            m_socket.SendMessage((int)MsgID.CSArmyCommonChat, stream.GetBuffer());
        }

        /** 基地迁移消息 */
        public void SendMsgMoveBase(uint coordX, uint coordY, MoveBaseCostType costType)
        {
            packet.CSPointMove csPointMove  = new packet.CSPointMove();
            csPointMove.X                   = coordX;
            csPointMove.Y                   = coordY;
            // costType is cast by its number from MoveBaseCostType to the packet's CostType, so
            // the two enums must keep matching values.
            csPointMove.Cost                = (packet.CSPointMove.CostType)costType;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSPointMove>(csPointMove);
            m_socket.SendMessage((int)MsgID.CSPointMove, stream.GetBuffer());
        }

        /** 购买商品 */
        public void SendMsgBuyGoods(uint index, uint count = 1)
        {
            packet.CSBuyGoods csBuyGoods = new packet.CSBuyGoods();
            // The goods index goes into Idx, and count defaults to 1 when the caller omits it.
            csBuyGoods.Idx = index;
            csBuyGoods.Count = count;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSBuyGoods>(csBuyGoods);
            m_socket.SendMessage((int)MsgID.CSBuyGoods, stream.GetBuffer());
        }

        /** 军团邮件消息 */
        public void SendMsgArmyMailChat(uint index)
        {
            packet.CSArmyMailChat csArmyMailChat = new packet.CSArmyMailChat();
            csArmyMailChat.MailIdx = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSArmyMailChat>(csArmyMailChat);
            m_socket.SendMessage((int)MsgID.CSArmyMailChat, stream.GetBuffer());
        }

        /** 发送私聊 */
        public void SendMsgPrivateChatByName(string toName,string content)
        {
            packet.CSPrivateChatByName csPrivateChat = new packet.CSPrivateChatByName();
            // By-name private chat converts both the recipient name and the content.
            csPrivateChat.ToName = Common.ConvertEx.StrToUTF8(toName);
            csPrivateChat.Content = Common.ConvertEx.StrToUTF8(content);
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSPrivateChatByName>(csPrivateChat);
            m_socket.SendMessage((int)MsgID.CSPrivateChatByName, stream.GetBuffer());
        }

        /// <summary>
        /// Addresses the recipient by numeric ID rather than by name. Only the content is
        /// converted, and the ID is copied unchanged into ToID.
        /// </summary>
        public void SendMsgPrivateChatByID(ulong id, string content)
        {
            packet.CSPrivateChatByID csPrivateChat = new packet.CSPrivateChatByID();
            csPrivateChat.ToID = id;
            csPrivateChat.Content = Common.ConvertEx.StrToUTF8(content);
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSPrivateChatByID>(csPrivateChat);
            m_socket.SendMessage((int)MsgID.CSPrivateChatByID, stream.GetBuffer());
        }

        /** 获取自己的名将战力排名 */
        public void SendMsgGetSelfFightRank()
        {
            // Rank lookups for the player's own position send empty packets; only the id says
            // which ranking is meant.
            packet.CSGetSelfFightRank csGetSelfFightRank = new packet.CSGetSelfFightRank();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetSelfFightRank>(csGetSelfFightRank);
            m_socket.SendMessage((int)MsgID.CSGetSelfFightRank, stream.GetBuffer());
        }

        /** 获取自己的副本进度排名 */
        public void SendMsgGetSelfCheckpointRank()
        {
            packet.CSGetSelfCheckpointRank csGetSelfCheckpointRank = new packet.CSGetSelfCheckpointRank();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetSelfCheckpointRank>(csGetSelfCheckpointRank);
            m_socket.SendMessage((int)MsgID.CSGetSelfCheckpointRank, stream.GetBuffer());
        }

        /** 获取副本进度排名 */
        public void SendMsgGetCheckpointList(uint pageNum)
        {
            packet.CSGetCheckpointList csGetCheckpointList = new packet.CSGetCheckpointList();
            // pageNum is written to a field named Index. The level list and fight list requests
            // below do the same.
            csGetCheckpointList.Index = pageNum;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetCheckpointList>(csGetCheckpointList);
            m_socket.SendMessage((int)MsgID.CSGetCheckpointList, stream.GetBuffer());
        }

        /** 获取自己的等级排名 */
        public void SendMsgGetSelfLevelRank()
        {
            packet.CSGetSelfLevelRank csGetSelfLevelRank = new packet.CSGetSelfLevelRank();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetSelfLevelRank>(csGetSelfLevelRank);
            m_socket.SendMessage((int)MsgID.CSGetSelfLevelRank, stream.GetBuffer());
        }

        /** 获取等级排名 */
        public void SendMsgGetLevelList(uint pageNum)
        {
            packet.CSGetLevelList csGetLevelList = new packet.CSGetLevelList();
            csGetLevelList.Index = pageNum;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetLevelList>(csGetLevelList);
            m_socket.SendMessage((int)MsgID.CSGetLevelList, stream.GetBuffer());
        }
       
        /** 礼品兑换 */
        public void SendMsgGiftsExchange(string key)
        {
            packet.CSGiftsExchange csGiftsExchange = new packet.CSGiftsExchange();
            // The gift key is assigned as a plain string with no UTF-8 conversion step.
            csGiftsExchange.Key = key;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGiftsExchange>(csGiftsExchange);
            m_socket.SendMessage((int)MsgID.CSGiftsExchange, stream.GetBuffer());
        }

        /** 防守队列设置 */
        public void SendMsgSetTroopDefense(System.Collections.Generic.List<Data.TroopData> troopsList)
        {
            // The defence lineup packs the troop list like the attack messages do. An empty list
            // sends a lineup with no troops.
            packet.CSSetTroopDefense csSetTroopDefense = new packet.CSSetTroopDefense();

            foreach (Data.TroopData data in troopsList)
            {
                packet.CSSetTroopDefense.Troop troop = new packet.CSSetTroopDefense.Troop();
                troop.Pos = data.Pos;
                troop.ID = data.ID;
                troop.Count = data.Count;
                csSetTroopDefense.Troops.Add(troop);
            }

            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSSetTroopDefense>(csSetTroopDefense);
            m_socket.SendMessage((int)MsgID.CSSetTroopDefense, stream.GetBuffer());
        }

        /** 战车生产加速消息 */
        public void SendMsgTroopProQuicken(uint index)
        {
            packet.CSTroopProQuicken csTroopProQuicken = new packet.CSTroopProQuicken();
            // The production queue index is the only value sent to speed up troop production.
            csTroopProQuicken.Index = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSTroopProQuicken>(csTroopProQuicken);
            m_socket.SendMessage((int)MsgID.CSTroopProQuicken, stream.GetBuffer());
        }

        /** GM设置玩家等级 */
        public void SendMsgGMLvlSet(uint lvl)
        {
            packet.GMLvlSet gmLvlSet = new packet.GMLvlSet();
            // The GM methods pack values into GM-prefixed packet types and ids in the same way as
            // the other requests; nothing here checks the values.
            gmLvlSet.Lvl = lvl;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.GMLvlSet>(gmLvlSet);
            m_socket.SendMessage((int)MsgID.GMLvlSet, stream.GetBuffer());
        }

        /** GM设置玩家体力 */
        public void SendMsgGMEnergyChange(int energy)
        {
            packet.GMEnergyChange gmEnergyChange = new packet.GMEnergyChange();
            // energy is a signed int and is passed unchanged into Energy.
            gmEnergyChange.Energy = energy;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.GMEnergyChange>(gmEnergyChange);
            m_socket.SendMessage((int)MsgID.GMEnergyChange, stream.GetBuffer());
        }

        /** GM设置玩家军衔 */
        public void SendMsgGMPrestigeLvlSet(uint lvl)
        {
            packet.GMPrestigeLvlSet gmPrestigeLvlSet = new packet.GMPrestigeLvlSet();
            gmPrestigeLvlSet.Lvl = lvl;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.GMPrestigeLvlSet>(gmPrestigeLvlSet);
            m_socket.SendMessage((int)MsgID.GMPrestigeLvlSet, stream.GetBuffer());
        }

        /** GM设置资源 */
        public void SendMsgGMResChange(long iron, long lead, long oil, long ti, long crys)
        {
            packet.GMResChange gmResChange = new packet.GMResChange();
            // The five resource amounts are longs copied field by field, each into its like-named
            // field.
            gmResChange.Iron    = iron;
            gmResChange.Lead    = lead;
            gmResChange.Oil     = oil;
            gmResChange.Ti      = ti;
            gmResChange.Crys    = crys;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.GMResChange>(gmResChange);
            m_socket.SendMessage((int)MsgID.GMResChange, stream.GetBuffer());
        }

        /** GM增减战车数量 */
        public void SendMsgGMTroopChange(uint id, int count)
        {
            packet.GMTroopChange gmTroopChange  = new packet.GMTroopChange();
            // Tank ID and a signed count are copied into TankID and Count.
            gmTroopChange.TankID                = id;
            gmTroopChange.Count                 = count;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.GMTroopChange>(gmTroopChange);
            m_socket.SendMessage((int)MsgID.GMTroopChange, stream.GetBuffer());
        }

        /** GM设置功勋 */
        public void SendMsgGMDayExploitSet(ulong exploit)
        {
            packet.GMDayExploitSet gmDayExploitSet  = new packet.GMDayExploitSet();
            // The exploit value is a ulong copied unchanged.
            gmDayExploitSet.Exploit                 = exploit;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.GMDayExploitSet>(gmDayExploitSet);
            m_socket.SendMessage((int)MsgID.GMDayExploitSet, stream.GetBuffer());
        }

        /** GM设置vip等级 */
        public void SendMsgGMVipSet(uint lvl)
        {
            packet.GMVipSet gmVipSet = new packet.GMVipSet();
            gmVipSet.Lvl = lvl;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.GMVipSet>(gmVipSet);
            m_socket.SendMessage((int)MsgID.GMVipSet, stream.GetBuffer());
        }

        /** GM增加减少道具 */
        public void SendMsgGMItemChange(uint id, uint count)
        {
            packet.GMItemChange gmItemChange = new packet.GMItemChange();
            gmItemChange.ItemID      = id;
            // count is a uint but the field is an int. The cast keeps the bits, so 4294967295
            // would arrive as -1.
            gmItemChange.Count       = (int)count;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.GMItemChange>(gmItemChange);
            m_socket.SendMessage((int)MsgID.GMItemChange, stream.GetBuffer());
        }

        /** GM改变军资 */
        public void SendMsgGoldChange(int count)
        {
            packet.GMGoldChange gmGoldChange    = new packet.GMGoldChange();
            // The gold count is a signed int sent unchanged.
            gmGoldChange.Count                  = count;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.GMGoldChange>(gmGoldChange);
            m_socket.SendMessage((int)MsgID.GMGoldChange, stream.GetBuffer());
        }

        /** GM基地建筑等级设置 */
        public void SendMsgSetBaseBuildLvl(int cell_id, int level)
        {
            packet.GMBaseBuildSet csSetBaseBuildLvl = new packet.GMBaseBuildSet();
            // The int arguments are cast to uint, so -1 would arrive as 4294967295. The same casts
            // appear in the two methods below.
            csSetBaseBuildLvl.CellID = (uint)cell_id;
            csSetBaseBuildLvl.Lvl = (uint)level;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.GMBaseBuildSet>(csSetBaseBuildLvl);
            m_socket.SendMessage((int)MsgID.GMBaseBuildSet, stream.GetBuffer());
        }

        /** GM矿井建筑等级设置 */
        public void SendMsgSetResBuildLvl(int pos, int level)
        {
            packet.GMResBuildSet csSetResBuildLvl = new packet.GMResBuildSet();
            csSetResBuildLvl.Pos = (uint)pos;
            csSetResBuildLvl.Lvl = (uint)level;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.GMResBuildSet>(csSetResBuildLvl);
            m_socket.SendMessage((int)MsgID.GMResBuildSet, stream.GetBuffer());
        }

        /** GM科技等级设置 */
        public void SendMsgSetScieneLvl(int type, int level)
        {
            packet.GMScieneSet csSetScieneLvl = new packet.GMScieneSet();
            csSetScieneLvl.Type = (uint)type;
            csSetScieneLvl.Lvl = (uint)level;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.GMScieneSet>(csSetScieneLvl);
            m_socket.SendMessage((int)MsgID.GMScieneSet, stream.GetBuffer());
        }

        /** 请求每日签到 */
        public void SendMsgDailySignin()
        {
            // An empty packet; the daily sign-in has no client-side arguments.
            packet.CSDailySignin csDailySignin = new packet.CSDailySignin();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSDailySignin>(csDailySignin);
            m_socket.SendMessage((int)MsgID.CSDailySignin, stream.GetBuffer());
        }

        /** 请求领取升阶化奖励 */
        public void SendMsgLvlingGetReward(uint index, uint rewardType)
        {
            packet.CSLvlingGetReward csLvlingGetReward = new packet.CSLvlingGetReward();
            csLvlingGetReward.Idx = index;
            // rewardType is cast to RewardType by its number, and the index goes into Idx.
            csLvlingGetReward.Type = (packet.CSLvlingGetReward.RewardType)rewardType;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSLvlingGetReward>(csLvlingGetReward);
            m_socket.SendMessage((int)MsgID.CSLvlingGetReward, stream.GetBuffer());
        }

        /** 请求填写联系方式 */
        public void SendMsgCSFillContact(string name,string phone,string qq)
        {
            packet.CSFillContact csFillContact      = new packet.CSFillContact();
            // Name, phone and the third contact string are each converted with ConvertEx.StrToUTF8
            // before packing.
            csFillContact.Name                      = Common.ConvertEx.StrToUTF8(name);
            csFillContact.Phone                     = Common.ConvertEx.StrToUTF8(phone);
            csFillContact.QQ                        = Common.ConvertEx.StrToUTF8(qq);
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSFillContact>(csFillContact);
            m_socket.SendMessage((int)MsgID.CSFillContact, stream.GetBuffer());
        }

        /** 请求充值 */
        public void SendMsgRecharge(uint index, string channelid = "", string playerid = "" )
        {
            packet.CSRecharge csRecharge            = new packet.CSRecharge();
            // channelid and playerid default to empty strings and are assigned without conversion;
            // the index goes into Idx.
            csRecharge.Idx                          = index;
            csRecharge.ChannelId                    = channelid;
            csRecharge.PlayerId                     = playerid;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSRecharge>(csRecharge);
            m_socket.SendMessage((int)MsgID.CSRecharge, stream.GetBuffer());
        }

        /** 设置新手引导步骤 */
        public void SendMsgSetNewbieGuideStep(uint step)
        {
            packet.CSSetNewbieStep csStep = new packet.CSSetNewbieStep();
            // The guide step number is sent unchanged in Step.
            csStep.Step = step;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSSetNewbieStep>(csStep);
            m_socket.SendMessage((int)MsgID.CSSetNewbieStep, stream.GetBuffer());
        }

        /** 名将战力排名 */
        public void SendMsgGetFightList(uint pageNum)
        {
            packet.CSGetFightList csGetFightList = new packet.CSGetFightList();
            csGetFightList.Index = pageNum;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetFightList>(csGetFightList);
            m_socket.SendMessage((int)MsgID.CSGetFightList, stream.GetBuffer());
        }

        /** 发起创建军团 */
        public void SendMsgCreateLegion(int costType, string name, string manifesto, int joinType)
        {
            packet.CSCreateLegion csCreateLegion   = new packet.CSCreateLegion();
            // costType and joinType are cast by number to ConsumeType and PBEnterType. Name and
            // manifesto are converted to UTF-8.
            csCreateLegion.CType                     = (packet.CSCreateLegion.ConsumeType)costType;
            csCreateLegion.Name                     = Common.ConvertEx.StrToUTF8(name);
            csCreateLegion.Manifesto                = Common.ConvertEx.StrToUTF8(manifesto);
            csCreateLegion.EnterType                = (packet.PBEnterType)joinType;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSCreateLegion>(csCreateLegion);
            m_socket.SendMessage((int)MsgID.CSCreateLegion, stream.GetBuffer());
        }

        /** 获取军团列表 */
        public void SendMsgGetLegionList(uint pageNum)
        {
            packet.CSGetLegionList csGetLegionList   = new packet.CSGetLegionList();
            // Legion list pages are requested by number through Idx.
            csGetLegionList.Idx                      = pageNum;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetLegionList>(csGetLegionList);
            m_socket.SendMessage((int)MsgID.CSGetLegionList, stream.GetBuffer());
        }

        /** 发起查看军团信息 */
        public void SendMsgSeeLegionInfo(ulong id)
        {
            packet.CSSeeLegionInfo csSeeLegionInfo   = new packet.CSSeeLegionInfo();
            csSeeLegionInfo.ID                       = id;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSSeeLegionInfo>(csSeeLegionInfo);
            m_socket.SendMessage((int)MsgID.CSSeeLegionInfo, stream.GetBuffer());
        }

        /** 发起「申请」/「直接加入」军团 */
        public void SendMsgJoinLegion(ulong id)
        {
            packet.CSJoinLegion csJoinLegion         = new packet.CSJoinLegion();
            // Joining takes only the legion ID; the same request covers both applying and direct
            // entry.
            csJoinLegion.ID                          = id;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSJoinLegion>(csJoinLegion);
            m_socket.SendMessage((int)MsgID.CSJoinLegion, stream.GetBuffer());
        }

        /** 发起「取消」申请加入军团 */
        public void SendMsgCancelJoinLegion(ulong id)
        {
            // Cancelling an application also takes only the legion ID, in its own packet type.
            packet.CSCancelJoinLegion csCancelJoinLegion     = new packet.CSCancelJoinLegion();
            csCancelJoinLegion.ID                            = id;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSCancelJoinLegion>(csCancelJoinLegion);
            m_socket.SendMessage((int)MsgID.CSCancelJoinLegion, stream.GetBuffer());
        }

        /** 处理军团申请人 */
        public void SendMsgLegionApplyOp(ulong roleID, uint op)
        {
            packet.CSLegionApplyOp csLegionApplayOp = new packet.CSLegionApplyOp();
            csLegionApplayOp.RoleID = roleID;
            // op is cast to Operation by its number, and the applicant is identified by RoleID.
            csLegionApplayOp.Op = (packet.CSLegionApplyOp.Operation)op;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSLegionApplyOp>(csLegionApplayOp);
            m_socket.SendMessage((int)MsgID.CSLegionApplyOp, stream.GetBuffer());
        }

        /** 查看自己的军团 */
        public void SendMsgSeeSelfLegion()
        {
            // Viewing the player's own legion sends an empty packet.
            packet.CSSeeSelfLegion csSeeSelfLegion = new packet.CSSeeSelfLegion();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSSeeSelfLegion>(csSeeSelfLegion);
            m_socket.SendMessage((int)MsgID.CSSeeSelfLegion, stream.GetBuffer());
        }

        /** 请求查询军团列表 */
        public void SendMsgQueryLegions(string key)
        {
            packet.CSQueryLegions csQueryLegions = new packet.CSQueryLegions();
            // The search key is converted with ConvertEx.StrToUTF8, unlike the gift key, which is
            // sent as a plain string.
            csQueryLegions.Key = Common.ConvertEx.StrToUTF8(key);
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSQueryLegions>(csQueryLegions);
            m_socket.SendMessage((int)MsgID.CSQueryLegions, stream.GetBuffer());
        }

        // 指定军团成员职位
        public void SendMsgLegionChangePos(ulong roleId, uint post)
        {
            packet.CSLegionPostSet csLegionChangePos = new packet.CSLegionPostSet();
            csLegionChangePos.RoleID = roleId;
            // post is cast to PBLegionPos. SendChangePosName below uses the same enum for its pos
            // argument.
            csLegionChangePos.Post = (packet.PBLegionPos)post;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSLegionPostSet>(csLegionChangePos);
            m_socket.SendMessage((int)MsgID.CSLegionPostSet, stream.GetBuffer());
        }

        /** 发送军团长移交 */
        public void SendMsgLegionTransferLeader(ulong toID)
        {
            packet.CSLegionTransferLeader csLegionTransLeader = new packet.CSLegionTransferLeader();
            // The new leader is identified by the ulong ToID.
            csLegionTransLeader.ToID = toID;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSLegionTransferLeader>(csLegionTransLeader);
            m_socket.SendMessage((int)MsgID.CSLegionTransferLeader, stream.GetBuffer());
        }

        /** 请求提升团长 */
        public void SendMsgLegionPromotion(ulong id)
        {
            packet.CSLegionPromotion csLegionPromotion = new packet.CSLegionPromotion();
            // Promotion, removal of a vice leader and kicking each send one member ID in a field
            // named ID.
            csLegionPromotion.ID = id;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSLegionPromotion>(csLegionPromotion);
            m_socket.SendMessage((int)MsgID.CSLegionPromotion, stream.GetBuffer());
        }

        /** 请求罢免副团长 */
        public void SendMsgLegionResignVice(ulong id)
        {
            packet.CSLegionResignVice csLegionResignVice = new packet.CSLegionResignVice();
            csLegionResignVice.ID = id;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSLegionResignVice>(csLegionResignVice);
            m_socket.SendMessage((int)MsgID.CSLegionResignVice, stream.GetBuffer());
        }

        /** 请求军团踢人 */
        public void SendMsgLegionKick(ulong id)
        {
            packet.CSLegionKick csLegionKick =  new packet.CSLegionKick();
            csLegionKick.ID = id;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSLegionKick>(csLegionKick);
            m_socket.SendMessage((int)MsgID.CSLegionKick, stream.GetBuffer());
        }

        /** 请求退出军团 */
        public void SendMsgOutLegion()
        {
            // Leaving the legion is an empty request.
            packet.CSOutLegion csOutLegion = new packet.CSOutLegion();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSOutLegion>(csOutLegion);
            m_socket.SendMessage((int)MsgID.CSOutLegion, stream.GetBuffer());
        }

        /**请求更改职位名称*/
        public void SendChangePosName(uint pos, string name)
        {
            packet.CSLegionPostFlagSet csSet = new packet.CSLegionPostFlagSet();
            // The post's display name is converted to UTF-8 as Flag, and the post number is cast
            // to PBLegionPos.
            csSet.Flag = Common.ConvertEx.StrToUTF8(name);
            csSet.Post = (packet.PBLegionPos)pos;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSLegionPostFlagSet>(csSet);
            m_socket.SendMessage((int)MsgID.CSLegionPostFlagSet, stream.GetBuffer());
        }

        /** 请求设置军团信息 */
        public void SendMsgLegionInfoSet(string manifesto, string notice, uint joinType, uint reqLvl, uint reqPower)
        {
            packet.CSLegionInfoSet csLegionInfoSet   = new packet.CSLegionInfoSet();
            // Manifesto and notice are converted; joinType is cast to PBEnterType; required level
            // and power go into NeedLvl and NeedFight unchanged.
            csLegionInfoSet.Manifesto                = Common.ConvertEx.StrToUTF8(manifesto);
            csLegionInfoSet.Notice                   = Common.ConvertEx.StrToUTF8(notice);
            csLegionInfoSet.EnterType               = (packet.PBEnterType)joinType;
            csLegionInfoSet.NeedLvl                  = reqLvl;
            csLegionInfoSet.NeedFight                = reqPower;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSLegionInfoSet>(csLegionInfoSet);
            m_socket.SendMessage((int)MsgID.CSLegionInfoSet, stream.GetBuffer());
        }

        /** 科技捐献 */
        public void SendMsgScieneDonation(uint scienceID, uint donationType, uint resType)
        {
            packet.CSScieneDonation csScieneDonation    = new packet.CSScieneDonation();
            csScieneDonation.ScieneID                   = scienceID;
            // Donation and resource types are cast by number to PBDonationType and PBResType.
            csScieneDonation.DonationType               = (packet.PBDonationType)donationType;
            csScieneDonation.ResType                    = (packet.PBResType)resType;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSScieneDonation>(csScieneDonation);
            m_socket.SendMessage((int)MsgID.CSScieneDonation, stream.GetBuffer());
        }

        /** 升阶捐献 */
        public void SendMsgLevelDonation(uint donationType, uint resType)
        {
            packet.CSLevelDonation csLevelDonation  = new packet.CSLevelDonation();
            // Level donation uses the same two enums as science donation but carries no science
            // ID.
            csLevelDonation.DonationType            = (packet.PBDonationType)donationType;
            csLevelDonation.ResType                 = (packet.PBResType)resType;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSLevelDonation>(csLevelDonation);
            m_socket.SendMessage((int)MsgID.CSLevelDonation, stream.GetBuffer());
        }

        /** 请求军团成员信息 */
        public void SendMsgGetLegionMems()
        {
            // Member, science and applier queries are empty requests distinguished only by their
            // ids.
            packet.CSGetLegionMems csGetLegionMems = new packet.CSGetLegionMems();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetLegionMems>(csGetLegionMems);
            m_socket.SendMessage((int)MsgID.CSGetLegionMems, stream.GetBuffer());
        }

        /** 请求军团科技信息 */
        public void SendMsgGetLegionScieneInfos()
        {
            packet.CSGetLegionScieneInfos csGetLegionScieneInfos = new packet.CSGetLegionScieneInfos();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetLegionScieneInfos>(csGetLegionScieneInfos);
            m_socket.SendMessage((int)MsgID.CSGetLegionScieneInfos, stream.GetBuffer());
        }

        /** 请求获取申请人信息 */
        public void SendMsgGetLegionApplierInfo()
        {
            packet.CSGetLegionApplierInfo csGetLegionApplierInfo = new packet.CSGetLegionApplierInfo();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetLegionApplierInfo>(csGetLegionApplierInfo);
            m_socket.SendMessage((int)MsgID.CSGetLegionApplierInfo, stream.GetBuffer());
        }

        /** 请求军团设置个性签名 */
        public void SendMsgLegionSetSignature(string signature)
        {
            packet.CSLegionSetSignature csLegionSetSignature = new packet.CSLegionSetSignature();
            // The signature is converted to UTF-8 before packing.
            csLegionSetSignature.Signature = Common.ConvertEx.StrToUTF8(signature);
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSLegionSetSignature>(csLegionSetSignature);
            m_socket.SendMessage((int)MsgID.CSLegionSetSignature, stream.GetBuffer());
        }

        /** 请求领取微活动奖励 */
        public void SendMsgGetMiniActReward(uint miniActivityIndex)
        {
            packet.CSGetMiniActReward csGetMiniActReward = new packet.CSGetMiniActReward();
            // The mini-activity index is sent as ActIdx.
            csGetMiniActReward.ActIdx = miniActivityIndex;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetMiniActReward>(csGetMiniActReward);
            m_socket.SendMessage((int)MsgID.CSGetMiniActReward, stream.GetBuffer());
        }

        /** 攻打军团副本 */
        public void SendMsgAtkLegionCpy(uint id, System.Collections.Generic.List<Data.TroopData> troopsList)
        {
            // The legion instance attack packs troops like SendMsgCheckpoint, with the instance ID
            // in ID.
            packet.CSAtkLegionCpy csAtkLegionCpy = new packet.CSAtkLegionCpy();
            csAtkLegionCpy.ID = id;

            foreach (Data.TroopData data in troopsList)
            {
                packet.CSAtkLegionCpy.Troop troop = new packet.CSAtkLegionCpy.Troop();
                troop.Pos = data.Pos;
                troop.ID = data.ID;
                troop.Count = data.Count;
                csAtkLegionCpy.Troops.Add(troop);
            }

            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSAtkLegionCpy>(csAtkLegionCpy);
            m_socket.SendMessage((int)MsgID.CSAtkLegionCpy, stream.GetBuffer());
        }

        /** 请求军团副本信息 */
        public void SendMsgGetLegionCpysInfo()
        {
            // The plural request asks about all legion instances without arguments; the singular
            // one below names a single instance by ID.
            packet.CSGetLegionCpysInfo csGetLegionCpysInfo = new packet.CSGetLegionCpysInfo();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetLegionCpysInfo>(csGetLegionCpysInfo);
            m_socket.SendMessage((int)MsgID.CSGetLegionCpysInfo, stream.GetBuffer());
        }

        /** 请求军团副本信息 */
        public void SendMsgGetLegionCpyInfo(uint id)
        {
            packet.CSGetLegionCpyInfo csGetLegionCpyInfo = new packet.CSGetLegionCpyInfo();
            csGetLegionCpyInfo.ID = id;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetLegionCpyInfo>(csGetLegionCpyInfo);
            m_socket.SendMessage((int)MsgID.CSGetLegionCpyInfo, stream.GetBuffer());
        }

        /** 请求领取副本奖励 */
        public void SendMsgGetLegionCpyReward(uint id)
        {
            packet.CSGetLegionCpyReward csGetLegionCpyReward = new packet.CSGetLegionCpyReward();
            // Reward claims name the instance by ID.
            csGetLegionCpyReward.ID = id;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetLegionCpyReward>(csGetLegionCpyReward);
            m_socket.SendMessage((int)MsgID.CSGetLegionCpyReward, stream.GetBuffer());
        }

        /**  请求购买军团商店物品*/
        public void SendMsgBuyLegionShopItem(uint index)
        {
            packet.CSBuyLegionShopItem csBuyLegionShopItem = new packet.CSBuyLegionShopItem();
            // Shop and gem purchases send only an index in Idx.
            csBuyLegionShopItem.Idx = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSBuyLegionShopItem>(csBuyLegionShopItem);
            m_socket.SendMessage((int)MsgID.CSBuyLegionShopItem, stream.GetBuffer());
        }

        /**  请求购买军团宝石物品*/
        public void SendMsgBuyLegionGemItem(uint index)
        {
            packet.CSBuyLegionGemItem csBuyLegionGemItem = new packet.CSBuyLegionGemItem();
            csBuyLegionGemItem.Idx = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSBuyLegionGemItem>(csBuyLegionGemItem);
            m_socket.SendMessage((int)MsgID.CSBuyLegionGemItem, stream.GetBuffer());
        }

        /** 请求军团商店信息 */
        public void SendMsgGetLegionShopMemInfo()
        {
            // Shop, gem and donation info requests are empty packets.
            packet.CSGetLegionShopMemInfo csGetLegionShopMemInfo = new packet.CSGetLegionShopMemInfo();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetLegionShopMemInfo>(csGetLegionShopMemInfo);
            m_socket.SendMessage((int)MsgID.CSGetLegionShopMemInfo, stream.GetBuffer());
        }

        /** 请求军团宝石信息 */
        public void SendMsgGetLegionGemInfo()
        {
            packet.CSGetLegionGemInfo csGetLegionGemInfo = new packet.CSGetLegionGemInfo();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetLegionGemInfo>(csGetLegionGemInfo);
            m_socket.SendMessage((int)MsgID.CSGetLegionGemInfo, stream.GetBuffer());
        }

        /** 请求军团成员捐献信息 */
        public void SendMsgGetLegionMemsDonation()
        {
            packet.CSGetLegionMemsDonation csGetLegionMemsDonation = new packet.CSGetLegionMemsDonation();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetLegionMemsDonation>(csGetLegionMemsDonation);
            m_socket.SendMessage((int)MsgID.CSGetLegionMemsDonation, stream.GetBuffer());
        }

        /** 请求军团事件，并更新索引 */
        public void SendMsgGetLegionEvent(uint askIndex)
        {
            packet.CSGetLegionEvent csGetLegionEvent = new packet.CSGetLegionEvent();
            // askIndex is copied into Idx. Nothing in this class stores or advances it, so the
            // caller keeps track of it.
            csGetLegionEvent.Idx = askIndex;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetLegionEvent>(csGetLegionEvent);
            m_socket.SendMessage((int)MsgID.CSGetLegionEvent, stream.GetBuffer());
        }

        /** 征兵消息 */
        public void SendMsgTroopRefit(uint tankID, uint count)
        {
            packet.CSTroopRefit csTroopRefit    = new packet.CSTroopRefit();
            // The tank ID goes into ID and the count into Count.
            csTroopRefit.ID                     = tankID;
            csTroopRefit.Count                  = count;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSTroopRefit>(csTroopRefit);
            m_socket.SendMessage((int)MsgID.CSTroopRefit, stream.GetBuffer());
        }

        /** 征兵取消消息 */
        public void SendMsgTroopRefitCancel(uint index)
        {
            packet.CSTroopRefitCancel csTroopRefitCancel    = new packet.CSTroopRefitCancel();
            // The refit cancel and quicken requests below each take only a queue index.
            csTroopRefitCancel.Idx                          = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSTroopRefitCancel>(csTroopRefitCancel);
            m_socket.SendMessage((int)MsgID.CSTroopRefitCancel, stream.GetBuffer());
        }

        /** 征兵加速消息 */
        public void SendMsgTroopRefitQuicken(uint index)
        {
            packet.CSTroopRefitQuicken csTroopRefitQuicken  = new packet.CSTroopRefitQuicken();
            csTroopRefitQuicken.Idx                         = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSTroopRefitQuicken>(csTroopRefitQuicken);
            m_socket.SendMessage((int)MsgID.CSTroopRefitQuicken, stream.GetBuffer());
        }

        /** 配装消息 */
        public void SendMsgProEquip(uint index, uint count)
        {
            packet.CSProEquip csProEquip    = new packet.CSProEquip();
            // The equip production index goes into ProIdx and the count into Cnt.
            csProEquip.ProIdx               = index;
            csProEquip.Cnt                  = count;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSProEquip>(csProEquip);
            m_socket.SendMessage((int)MsgID.CSProEquip, stream.GetBuffer());
        }

        /** 配装取消消息 */
        public void SendMsgProEquipCancel(uint index)
        {
            packet.CSProEquipCancel csProEquipCancel    = new packet.CSProEquipCancel();
            // Equip cancel and quick requests take only the queue index in Idx.
            csProEquipCancel.Idx                        = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSProEquipCancel>(csProEquipCancel);
            m_socket.SendMessage((int)MsgID.CSProEquipCancel, stream.GetBuffer());
        }

        /** 配装加速消息 */
        public void SendMsgProEquipQuick(uint index)
        {
            packet.CSProEquipQuick csTroopRefitQuicken  = new packet.CSProEquipQuick();
            csTroopRefitQuicken.Idx                     = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSProEquipQuick>(csTroopRefitQuicken);
            m_socket.SendMessage((int)MsgID.CSProEquipQuick, stream.GetBuffer());
        }

        /** 请求改变自己的城防主动状态 */
        public void SendMsgChangeBeDefenseState(string key, Data.StationTroopsState state)
        {
            packet.CSChangeBeDefenseState csChangeBeDefenseState    = new packet.CSChangeBeDefenseState();
            csChangeBeDefenseState.Key                = Common.ConvertEx.StrToUTF8(key);
            // The key is converted to UTF-8, and state is cast by its number from
            // StationTroopsState to PBDefenseState.
            csChangeBeDefenseState.State              = (packet.PBDefenseState)state;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSChangeBeDefenseState>(csChangeBeDefenseState);
            m_socket.SendMessage((int)MsgID.CSChangeBeDefenseState, stream.GetBuffer());
        }

        /** 请求上层返回防御军团 */
        public void SendMsgToDefenseTroopReturn(uint index)
        {
            packet.CSToDefenseTroopReturn csToDefenseTroopReturn = new packet.CSToDefenseTroopReturn();
            // Returning a defence troop uses the action index ActIdx; the method below uses a
            // string key instead.
            csToDefenseTroopReturn.ActIdx = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSToDefenseTroopReturn>(csToDefenseTroopReturn);
            m_socket.SendMessage((int)MsgID.CSToDefenseTroopReturn, stream.GetBuffer());
        }

        /** 请求上层返回出征修复军队 */
        public void SendMsgBeDefenseTroopReturn(string key)
        {
            packet.CSBeDefenseTroopReturn csBeDefenseTroopReturn = new packet.CSBeDefenseTroopReturn();
            // The key is converted with ConvertEx.StrToUTF8 before it is sent.
            csBeDefenseTroopReturn.Key = Common.ConvertEx.StrToUTF8(key);
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSBeDefenseTroopReturn>(csBeDefenseTroopReturn);
            m_socket.SendMessage((int)MsgID.CSBeDefenseTroopReturn, stream.GetBuffer());
        }

        /** 购买并使用（新手专用） */
        public void SendMsgBuyAndUse(uint index, int count = 1)
        {
            packet.CSBuyAndUse csBuyAndUse = new packet.CSBuyAndUse();
            csBuyAndUse.Idx = index;
            // count is cast to uint, so a negative value such as -1 would arrive as 4294967295.
            csBuyAndUse.Count = (uint)count;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSBuyAndUse>(csBuyAndUse);
            m_socket.SendMessage((int)MsgID.CSBuyAndUse, stream.GetBuffer());
        }

        /** 合成道具 */
        public void SendMsgCombineItem(uint itemid)
        {
            packet.CSCombineItem csCobmineItem = new packet.CSCombineItem();
            // Combining sends only the item ID.
            csCobmineItem.ID = itemid;

            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSCombineItem>(csCobmineItem);
            m_socket.SendMessage((int)MsgID.CSCombineItem, stream.GetBuffer());
        }

        /** 登陆通过session */
        public void SendMsgLoginBySession()
        {
            packet.CSLoginBySession csLogin = new packet.CSLoginBySession();
            // Session is read from the static SessionData.Session at call time, so it must be set
            // before this is called. Equipment here is a single space rather than an empty string.
            csLogin.Session                 = Data.SessionData.Session;
            csLogin.Equipment               = Common.ConvertEx.StrToUTF8(" ");
            csLogin.Version                 = Common.AppDefine.CLIENT_VERSION;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSLoginBySession>(csLogin);
            m_socket.SendMessage((int)MsgID.CSLoginBySession, stream.GetBuffer());
        }

        /** 获取系统公告详细信息 */
        public void SendMsgGetNoticeInfo(ulong index)
        {
            packet.CSGetNoticeInfo csGetNoticeInfo   = new packet.CSGetNoticeInfo();
            // The notice index is a ulong sent in Idx; the reward request below uses the same
            // field.
            csGetNoticeInfo.Idx                      = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetNoticeInfo>(csGetNoticeInfo);
            m_socket.SendMessage((int)MsgID.CSGetNoticeInfo, stream.GetBuffer());
        }

        /** 获取系统公告奖励 */
        public void SendMsgGetNoticeReward(ulong index)
        {
            packet.CSGetNoticeReward csGetNoticeReward = new packet.CSGetNoticeReward();
            csGetNoticeReward.Idx = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetNoticeReward>(csGetNoticeReward);
            m_socket.SendMessage((int)MsgID.CSGetNoticeReward, stream.GetBuffer());
        }

        /** SDK 登陆开发平台 */
        public void SendMsgLoginByAnySDK(string account, string channel, string userID, string loginToken)
        {
            packet.CSLoginByAnySDK csLogin = new packet.CSLoginByAnySDK();
            // Account, channel, user ID and login token are copied as given, along with the device
            // ID, the push token and the client version.
            csLogin.Account = account;
            csLogin.Channel = channel;
            csLogin.Uid = userID;
            csLogin.LoginToken = loginToken;
            csLogin.PushAccount = UnityEngine.SystemInfo.deviceUniqueIdentifier;
            csLogin.PushToken = Common.Singleton<Plugin.PushMsgProxy>.Instance.GetToken();
            csLogin.Version = Common.AppDefine.CLIENT_VERSION;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSLoginByAnySDK>(csLogin);
            m_socket.SendMessage((int)MsgID.CSLoginByAnySDK, stream.GetBuffer());
        }

        /** 获取邮件附件*/
        public void SendMsgMailGetItem(uint index)
        {
            packet.CSMailGetItem csMailGetItem = new packet.CSMailGetItem();
            // The mail index is sent to collect that mail's attachment.
            csMailGetItem.Index = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSMailGetItem>(csMailGetItem);
            m_socket.SendMessage((int)MsgID.CSMailGetItem, stream.GetBuffer());
        }

        /** 领取黄金卡奖励*/
        public void SendMsgGetGoldCardReward(uint index)
        {
            packet.CSGetGoldCardReward csGetGoldCardReward = new packet.CSGetGoldCardReward();
            // The gold card index is the only value sent.
            csGetGoldCardReward.Idx = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetGoldCardReward>(csGetGoldCardReward);
            m_socket.SendMessage((int)MsgID.CSGetGoldCardReward, stream.GetBuffer());
        }

        /** 请求获取竞技场基本信息 */
        public void SendMsgGetMEBaseInfo()
        {
            // Requesting arena base info sends an empty packet.
            packet.CSGetMEBaseInfo csGetMEBaseInfo = new packet.CSGetMEBaseInfo();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetMEBaseInfo>(csGetMEBaseInfo);
            m_socket.SendMessage((int)MsgID.CSGetMEBaseInfo, stream.GetBuffer());
        }

        /** 竞技场队列设置 */
        public void SendMsgMESetTroops(System.Collections.Generic.List<Data.TroopData> troopsList)
        {
            packet.CSMESetTroops csMESetTroops = new packet.CSMESetTroops();

            foreach (Data.TroopData data in troopsList)
            {
                // Arena lineups use the TroopParam type, whose count field is named Cnt rather
                // than Count.
                packet.CSMESetTroops.TroopParam troop = new packet.CSMESetTroops.TroopParam();
                troop.Pos = data.Pos;
                troop.ID = data.ID;
                troop.Cnt = data.Count;
                csMESetTroops.Troops.Add(troop);
            }

            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSMESetTroops>(csMESetTroops);
            m_socket.SendMessage((int)MsgID.CSMESetTroops, stream.GetBuffer());
        }

        /** 竞技场开打 */
        public void SendMsgMEFight(uint rank)
        {
            packet.CSMEFight csMEFight = new packet.CSMEFight();
            // The opponent is picked by rank number.
            csMEFight.Rank = rank;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSMEFight>(csMEFight);
            m_socket.SendMessage((int)MsgID.CSMEFight, stream.GetBuffer());
        }

        /** 发送开启或者关闭收取演习奖励消息 */
        public void SendMsgSetExerciseSyncState(bool isOpen)
        {
            packet.CSSetExerciseSyncState csSetExerciseSyncState = new packet.CSSetExerciseSyncState();
            // The bool is sent as Open and switches syncing of exercise rewards.
            csSetExerciseSyncState.Open = isOpen;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSSetExerciseSyncState>(csSetExerciseSyncState);
            m_socket.SendMessage((int)MsgID.CSSetExerciseSyncState, stream.GetBuffer());
        }

        /** 请求查看竞技场战斗回放 */
        public void SendMsgGetMEReportFight(uint index)
        {
            packet.CSGetMEReportFight csGetMEReportFight = new packet.CSGetMEReportFight();
            // Fight replay and report info each name the report by index.
            csGetMEReportFight.Index = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetMEReportFight>(csGetMEReportFight);
            m_socket.SendMessage((int)MsgID.CSGetMEReportFight, stream.GetBuffer());
        }

        /** 请求查看演习战报信息 */
        public void SendMsgGetMEReportInfo(uint index)
        {
            packet.CSGetMEReportInfo csGetMEReportInfo = new packet.CSGetMEReportInfo();
            csGetMEReportInfo.Index = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetMEReportInfo>(csGetMEReportInfo);
            m_socket.SendMessage((int)MsgID.CSGetMEReportInfo, stream.GetBuffer());
        }

        /** 请求使用军演次数道具 */
        public void SendMsgMEUseCntItem()
        {
            // The item-use and count-purchase requests for the arena are empty packets.
            packet.CSMEUseCntItem csMEUseCntItem = new packet.CSMEUseCntItem();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSMEUseCntItem>(csMEUseCntItem);
            m_socket.SendMessage((int)MsgID.CSMEUseCntItem, stream.GetBuffer());
        }

        /** 请求购买军演次数 */
        public void SendMsgMEBuyCnt()
        {
            packet.CSMEBuyCnt csMEBuyCnt = new packet.CSMEBuyCnt();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSMEBuyCnt>(csMEBuyCnt);
            m_socket.SendMessage((int)MsgID.CSMEBuyCnt, stream.GetBuffer());
        }

        /** 请求查看演习排行榜场景 */
        public void SendMsgGetMERankList()
        {
            // The rank list request is also empty.
            packet.CSGetMERankList csGetMERankList = new packet.CSGetMERankList();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetMERankList>(csGetMERankList);
            m_socket.SendMessage((int)MsgID.CSGetMERankList, stream.GetBuffer());
        }

        /** 请求删除演习战报 */
        public void SendMsgDelExerciseReport(uint index)
        {
            packet.CSDelExerciseReport csDelExerciseReport = new packet.CSDelExerciseReport();
            // Deleting an exercise report takes only its index.
            csDelExerciseReport.Index = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSDelExerciseReport>(csDelExerciseReport);
            m_socket.SendMessage((int)MsgID.CSDelExerciseReport, stream.GetBuffer());
        }

        /** 请求军演战报分享 */
        public void SendMsgExerciseFightChat(uint index, UILogic.ESendReportChatType reportChatType)
        {
            packet.CSExerciseFightChat csExerciseFightChat = new packet.CSExerciseFightChat();
            csExerciseFightChat.Index = index;
            // reportChatType is cast by its number from the UI enum to the packet's Channel enum,
            // so both enums must keep matching values.
            csExerciseFightChat.ToChannel = (packet.CSExerciseFightChat.Channel)reportChatType;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSExerciseFightChat>(csExerciseFightChat);
            m_socket.SendMessage((int)MsgID.CSExerciseFightChat, stream.GetBuffer());
        }

        /** 请求发送消息活动数据 */
        public void SendActivityMessage(uint act_id, uint msg_id, string info)
        {
            packet.CSActivityMessage csGetNotice = new packet.CSActivityMessage();
            // The activity ID and inner message ID are sent unchanged; only the info text is
            // converted to UTF-8.
            csGetNotice.ID = act_id;
            csGetNotice.MsgID = msg_id;
            csGetNotice.Info = Common.ConvertEx.StrToUTF8(info);
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSActivityMessage>(csGetNotice);
            m_socket.SendMessage((int)MsgID.CSActivityMessage, stream.GetBuffer());
        }

        /** 请求基础数据 */
        public void SendMsgGetBaseData()
        {
            // An empty request for base data.
            packet.CSGetBaseData csBaseData = new packet.CSGetBaseData();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetBaseData>(csBaseData);
            m_socket.SendMessage((int)MsgID.CSGetBaseData, stream.GetBuffer());
        }

        /** SDK 登陆开发平台 */
        public void SendMsgLoginBySDK(string channelID, string platformParam)
        {
            // Channel and platform parameters, the device ID, the push token and the version fill
            // the fixed fields; ExtInfo is then built below.
            packet.CSLoginBySDK csLogin = new packet.CSLoginBySDK();
            csLogin.Channel = channelID;
            csLogin.PlatformParam = platformParam;
            csLogin.PushAccount = UnityEngine.SystemInfo.deviceUniqueIdentifier;
            csLogin.PushToken = Common.Singleton<Plugin.PushMsgProxy>.Instance.GetToken();
            csLogin.Version = Common.AppDefine.CLIENT_VERSION;

            // ChannelName and SubChannelName come from the channel config's single entry.
            Config.ChannelInfo channelInfo = Common.Singleton<Config.ConfigManager>.Instance.ChannelConfig.GetInfo();

            // ExtInfo is assembled as a JSON object by string concatenation, with each value
            // placed between quotes as it is. Resolution reads as width*height, for example
            // 1280*720. GPSPosition, NetworkType and NetworkCarrier are always empty strings.
            string str = "{";
            str += "\"ChannelName\":" + "\"" + channelInfo.ChannelName + "\"" + ",";
            str += "\"SubChannelName\":" + "\"" + channelInfo.SubChannelName + "\"" + ",";
            str += "\"DeviceId\":" + "\"" + UnityEngine.SystemInfo.deviceUniqueIdentifier + "\"" + ",";
            str += "\"DeviceModel\":" + "\"" + UnityEngine.SystemInfo.deviceModel + "\"" + ",";
            str += "\"DeviceOS\":" + "\"" + UnityEngine.SystemInfo.operatingSystem + "\"" + ",";
            str += "\"DeviceResolution\":" + "\"" + string.Format("{0}*{1}", UnityEngine.Screen.width, UnityEngine.Screen.height) + "\"" + ",";
            str += "\"GPSPosition\":" + "\"" + "" + "\"" + ",";
            str += "\"NetworkType\":" + "\"" + "" + "\"" + ",";
            str += "\"NetworkCarrier\":" + "\"" + "" + "\"" + ",";
            str += "\"IMEI\":" + "\"" + Common.Util.GetIMEI() + "\"" + ",";
            // The last key-value pair has no trailing comma, so the brace added next closes the
            // object.
            str += "\"IMSI\":" + "\"" + Common.Util.GetIMSI() + "\"";
            str += "}";

            csLogin.ExtInfo = str;

            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSLoginBySDK>(csLogin);
            m_socket.SendMessage((int)MsgID.CSLoginBySDK, stream.GetBuffer());
        }

        /** SDK 登陆开发平台 */
        public void SendMsgLoginBy1SDK(string channelID, string userID, string token)
        {
            // Channel, user ID and token go into Channel, UID and Session, along with the device
            // ID and push token.
            packet.CSLoginBy1SDK csLogin = new packet.CSLoginBy1SDK();
            csLogin.Channel = channelID;
            csLogin.UID = userID;
            csLogin.Session = token;
            csLogin.PushAccount = UnityEngine.SystemInfo.deviceUniqueIdentifier;
            csLogin.PushToken = Common.Singleton<Plugin.PushMsgProxy>.Instance.GetToken();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSLoginBy1SDK>(csLogin);
            m_socket.SendMessage((int)MsgID.CSLoginBy1SDK, stream.GetBuffer());
        }

        /** 获取KK SDK token */
        public void SendMsgGetKKToken(string dpid)
        {
            packet.CSGetKKToken csGetKKToken = new packet.CSGetKKToken();
            // dpid is copied into DpID. The reply is handled by SCGetKKTokenBackHandler, which
            // Init registers.
            csGetKKToken.DpID = dpid;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetKKToken>(csGetKKToken);
            m_socket.SendMessage((int)MsgID.CSGetKKToken, stream.GetBuffer());
        }

        /** 请求军团宝库信息 */
        public void SendMsgGetLegionStoreInfo()
        {
            // The legion store info request is empty.
            packet.CSGetLegionStoreInfo csGetLegionStoreInfo = new packet.CSGetLegionStoreInfo();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetLegionStoreInfo>(csGetLegionStoreInfo);
            m_socket.SendMessage((int)MsgID.CSGetLegionStoreInfo, stream.GetBuffer());
        }

        /** 同步或者停止同步BossHp */
        public void SendMsgSetSyncBossHpState(bool open)
        {
            packet.CSSetSyncBossHpState csSetSyncBossHpState = new packet.CSSetSyncBossHpState();
            // The bool is sent as Open to start or stop boss HP syncing.
            csSetSyncBossHpState.Open = open;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSSetSyncBossHpState>(csSetSyncBossHpState);
            m_socket.SendMessage((int)MsgID.CSSetSyncBossHpState, stream.GetBuffer());
        }

        /** 获取世界Boss个人信息*/
        public void SendMsgGetBossRoleInfo()
        {
            // The boss personal info and damage list requests are empty packets.
            packet.CSGetBossRoleInfo csGetBossRoleInfo = new packet.CSGetBossRoleInfo();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetBossRoleInfo>(csGetBossRoleInfo);
            m_socket.SendMessage((int)MsgID.CSGetBossRoleInfo, stream.GetBuffer());
        }

        /** Boss战 军团队列设置 */
        public void SendMsgBossSetTroop(System.Collections.Generic.List<Data.TroopData> troopsList)
        {
            // Boss lineups pack troops like the other troop messages: Pos, ID and Count, in list
            // order.
            packet.CSBossSetTroop csBossSetTroop = new packet.CSBossSetTroop();

            foreach (Data.TroopData data in troopsList)
            {
                packet.CSBossSetTroop.Troop troop = new packet.CSBossSetTroop.Troop();
                troop.Pos = data.Pos;
                troop.ID = data.ID;
                troop.Count = data.Count;
                csBossSetTroop.Troops.Add(troop);
            }

            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSBossSetTroop>(csBossSetTroop);
            m_socket.SendMessage((int)MsgID.CSBossSetTroop, stream.GetBuffer());
        }

        /** 请求提升战功 */
        public void SendMsgUpBossGain(uint index)
        {
            packet.CSUpBossGain csUpBossGain = new packet.CSUpBossGain();
            // The gain index is sent in Idx.
            csUpBossGain.Idx = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSUpBossGain>(csUpBossGain);
            m_socket.SendMessage((int)MsgID.CSUpBossGain, stream.GetBuffer());
        }

        /** BossFight*/
        public void SendMsgBossFight(Data.BossWarChallengeType type)
        {
            packet.CSBossFight csBossFight = new packet.CSBossFight();
            // The challenge type is cast by its number from BossWarChallengeType to OpType.
            csBossFight.Op = (packet.CSBossFight.OpType)type;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSBossFight>(csBossFight);
            m_socket.SendMessage((int)MsgID.CSBossFight, stream.GetBuffer());
        }

        /** 世界Boss 伤害列表*/
        public void SendMsgGetBossHurtList()
        {
            packet.CSGetBossHurtList csGetBossHurtList = new packet.CSGetBossHurtList();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetBossHurtList>(csGetBossHurtList);
            m_socket.SendMessage((int)MsgID.CSGetBossHurtList, stream.GetBuffer());
        }

        /** 请求获取军团宝库历史log */
        public void SendMsgGetLegionStoreLogs()
        {
            // The store log request is empty.
            packet.CSGetLegionStoreLogs csGetLegionStoreLogs = new packet.CSGetLegionStoreLogs();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetLegionStoreLogs>(csGetLegionStoreLogs);
            m_socket.SendMessage((int)MsgID.CSGetLegionStoreLogs, stream.GetBuffer());
        }

        /** 申请宝库物品*/
        public void SendMsgApplyLegionStoreItem(Data.EGuildGoodsType goodsType, uint itemID, ulong itemCount)
        {
            packet.CSApplyLegionStoreItem csApplyLegionStoreItem = new packet.CSApplyLegionStoreItem();
            // goodsType is cast by its number to PBLegionStoreItemType; the item ID and the ulong
            // count follow unchanged.
            csApplyLegionStoreItem.Type = (packet.PBLegionStoreItemType)goodsType; ;
            csApplyLegionStoreItem.ItemID = itemID;
            csApplyLegionStoreItem.ItemCnt = itemCount;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSApplyLegionStoreItem>(csApplyLegionStoreItem);
            m_socket.SendMessage((int)MsgID.CSApplyLegionStoreItem, stream.GetBuffer());
        }

        /** 同意或者拒绝宝库物品领取请求 */
        public void SendMsgOpLegionStoreItemApply(bool op, string order)
        {
            packet.CSOpLegionStoreItemApply csOpLegionStoreItemApply = new packet.CSOpLegionStoreItemApply();
            // op carries approve or reject as a bool, and order names the application being
            // answered.
            csOpLegionStoreItemApply.Op = op;
            csOpLegionStoreItemApply.Order = order;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSOpLegionStoreItemApply>(csOpLegionStoreItemApply);
            m_socket.SendMessage((int)MsgID.CSOpLegionStoreItemApply, stream.GetBuffer());
        }

        /** 取消宝库物品申请 */
        public void SendMsgCancleLegionStoreItemApply(string order)
        {
            packet.CSCancleLegionStoreItemApply csCancleLegionStoreItemApply = new packet.CSCancleLegionStoreItemApply();
            // Cancelling names the application by the same order string.
            csCancleLegionStoreItemApply.Order = order;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSCancleLegionStoreItemApply>(csCancleLegionStoreItemApply);
            m_socket.SendMessage((int)MsgID.CSCancleLegionStoreItemApply, stream.GetBuffer());
        }

        /** 道具加速建筑升级*/
        public void SendMsgBuildingUpQuickenByItem(uint cellID, uint index, uint itemID, uint count)
        {
            packet.CSBuildingUpQuickenByItem csIUpQuicken = new packet.CSBuildingUpQuickenByItem();
            // Cell ID and index locate the upgrade; item ID and count say which speed-up items are
            // used and how many.
            csIUpQuicken.CellID = cellID;
            csIUpQuicken.Index = index;
            csIUpQuicken.ItemID = itemID;
            csIUpQuicken.Count = count;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSBuildingUpQuickenByItem>(csIUpQuicken);
            m_socket.SendMessage((int)MsgID.CSBuildingUpQuickenByItem, stream.GetBuffer());
        }

        /**  道具加速战车生产 */
        public void SendMsgTrooProQuickenByItem(uint index, uint item_id, uint count)
        {
            packet.CSTroopProQuickenByItem csTroopProQuickenByItem = new packet.CSTroopProQuickenByItem();
            // Production speed-up by item sends the queue index, item ID and count.
            csTroopProQuickenByItem.Index = index;
            csTroopProQuickenByItem.ItemID = item_id;
            csTroopProQuickenByItem.Count = count;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSTroopProQuickenByItem>(csTroopProQuickenByItem);
            m_socket.SendMessage((int)MsgID.CSTroopProQuickenByItem, stream.GetBuffer());
        }

        /** 道具加速征兵 */
        public void SendMsgTroopRefQuickenByItem(uint id, uint itemID, uint itemCount)
        {
            packet.CSTroopRefQuickenByItem csTroopRefQuickenByItem = new packet.CSTroopRefQuickenByItem();
            // Refit speed-up writes the index to Idx, unlike the production packet's Index.
            csTroopRefQuickenByItem.Idx = id;
            csTroopRefQuickenByItem.ItemID = itemID;
            csTroopRefQuickenByItem.Count = itemCount;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSTroopRefQuickenByItem>(csTroopRefQuickenByItem);
            m_socket.SendMessage((int)MsgID.CSTroopRefQuickenByItem, stream.GetBuffer());
        }

        /**科技升级加速 */
        public void SendMsgSicenceUpQuickenByItem(uint scienceID, uint itemID, uint count)
        {
            packet.CSScieneUpQuickenByItem csScieneUpQuickenByItem = new packet.CSScieneUpQuickenByItem();
            // The science ID goes into ID, alongside the item ID and count.
            csScieneUpQuickenByItem.ID = scienceID;
            csScieneUpQuickenByItem.ItemID = itemID;
            csScieneUpQuickenByItem.Count = count;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSScieneUpQuickenByItem>(csScieneUpQuickenByItem);
            m_socket.SendMessage((int)MsgID.CSScieneUpQuickenByItem, stream.GetBuffer());
        }

        /**道具加速配装 */
        public void SendMsgProEquipQuickenByItem(uint idx, uint itemID, uint itemCount)
        {
            packet.CSProEquipQuickByItem csProEquipQuickByItem = new packet.CSProEquipQuickByItem();
            // The equip queue index goes into Idx, with the item ID and count.
            csProEquipQuickByItem.Idx = idx;
            csProEquipQuickByItem.ItemID = itemID;
            csProEquipQuickByItem.Count = itemCount;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSProEquipQuickByItem>(csProEquipQuickByItem);
            m_socket.SendMessage((int)MsgID.CSProEquipQuickByItem, stream.GetBuffer());
        }

        /**道具加速行军 */
        public void SendMsgActionQuickenByItem(uint idx, uint itemID)
        {
            packet.CSActionQuickenByItem csActionQuickByItem = new packet.CSActionQuickenByItem();
            // A march speed-up carries the action index and item ID but no count.
            csActionQuickByItem.ActIdx = idx;
            csActionQuickByItem.ItemID = itemID;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSActionQuickenByItem>(csActionQuickByItem);
            m_socket.SendMessage((int)MsgID.CSActionQuickenByItem, stream.GetBuffer());
        }

        /** 请求军团战行动恢复 */
        public void SendMsgLegionFightActBack(uint index)
        {
            packet.CSLegionFightActBack csLegionFightBack = new packet.CSLegionFightActBack();
            // The action index is sent as ActIdx to restore a legion fight action.
            csLegionFightBack.ActIdx = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSLegionFightActBack>(csLegionFightBack);
            m_socket.SendMessage((int)MsgID.CSLegionFightActBack, stream.GetBuffer());
        }

        /** 请求查询据点防守信息 */
        public void SendMsgGetLegionFightPointDefs(uint id)
        {
            packet.CSGetLegionFightPointDefs csGetLegionFightPointDefs = new packet.CSGetLegionFightPointDefs();
            // The point to inspect is named by ID.
            csGetLegionFightPointDefs.ID = id;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetLegionFightPointDefs>(csGetLegionFightPointDefs);
            m_socket.SendMessage((int)MsgID.CSGetLegionFightPointDefs, stream.GetBuffer());
        }

        /**  请求查询军团战战报*/
        public void SendMsgGetLegionFightLogs()
        {
            // Legion fight logs, gains and results are requested with empty packets.
            packet.CSGetLegionFightLogs csGetLegionFightLogs = new packet.CSGetLegionFightLogs();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetLegionFightLogs>(csGetLegionFightLogs);
            m_socket.SendMessage((int)MsgID.CSGetLegionFightLogs, stream.GetBuffer());
        }

        /** 请求战斗详情*/
        public void SendMsgGetLegionFightLogFight(ulong index)
        {
            packet.CSGetLegionFightLogFight csGetLegionFightLogFight = new packet.CSGetLegionFightLogFight();
            // The fight log entry is named by a ulong index.
            csGetLegionFightLogFight.Idx = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetLegionFightLogFight>(csGetLegionFightLogFight);
            m_socket.SendMessage((int)MsgID.CSGetLegionFightLogFight, stream.GetBuffer());
        }

        /** 军团战战报分享 */
        public void SendMsgLegionFightChat(ulong index, uint channel)
        {
            packet.CSLegionFightChat csLegionFightChat = new packet.CSLegionFightChat();
            csLegionFightChat.Index = index;
            // channel is cast by its number to the packet's Channel enum. Unlike
            // SendMsgExerciseFightChat, the argument is already a plain uint.
            csLegionFightChat.ToChannel = (packet.CSLegionFightChat.Channel)channel;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSLegionFightChat>(csLegionFightChat);
            m_socket.SendMessage((int)MsgID.CSLegionFightChat, stream.GetBuffer());
        }

        /** 请求购买加成 */
        public void SendMsgLegionFightBuyGain(uint index)
        {
            packet.CSLegionFightBuyGain csLegionFightBuyGain = new packet.CSLegionFightBuyGain();
            // The gain to buy is named by its index in Idx.
            csLegionFightBuyGain.Idx = index;
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSLegionFightBuyGain>(csLegionFightBuyGain);
            m_socket.SendMessage((int)MsgID.CSLegionFightBuyGain, stream.GetBuffer());
        }

        /** 请求查询加成信息 */
        public void SendMsgGetLegionFightGain()
        {
            packet.CSGetLegionFightGain csGetLegionFightGain = new packet.CSGetLegionFightGain();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetLegionFightGain>(csGetLegionFightGain);
            m_socket.SendMessage((int)MsgID.CSGetLegionFightGain, stream.GetBuffer());
        }

        /**  请求查询结算排行*/
        public void SendMsgGetLegionFightResult()
        {
            // The final request asks for the settlement ranking without arguments; its reply id
            // SCGetLgeionFightResultBack is registered in Init.
            packet.CSGetLegionFightResult csGetLegionFightResult = new packet.CSGetLegionFightResult();
            System.IO.MemoryStream stream = MessageHandler.Serialize<packet.CSGetLegionFightResult>(csGetLegionFightResult);
            m_socket.SendMessage((int)MsgID.CSGetLegionFightResult, stream.GetBuffer());
        }
        #endregion 发送数据

        #endregion 函数方法
    }
}
