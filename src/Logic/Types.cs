namespace Logic
{
    /// <summary>
    /// Activity ids, in the order ActivityManager registers them. The screens send the same ids as
    /// literals (Shouchong 1, ArmyGroup 2, XinShou 9, Zudui_fuli 10, QiTian 11, VIP 12, KeepPossy 13,
    /// Laba 14, Xingyunhuodong 15, ChongBang 16, XianGou 17, Kafka 18, ZaiXianQianDao 20, VIPLiBao 21).
    /// </summary>
    public enum ActivityMsgId
    {
        Shouchong = 1,      //首冲
        ArmyGroup = 2,      //军团礼包
        Shouchong6 = 3,     //首充送6
        Shouchong18 = 4,    //双倍充值
        Shouchong50 = 5,
        Shouchong98 = 6,
        Shouchong328 = 7,
        Shouchong648 = 8,
        XinShou = 9,        //新手
        Zudui_fuli = 10,    //补给
        QiTian = 11,        //七天
        VIP = 12,           //成长计划
        KeepPossy = 13,     //持之以恒
        Laba = 14,          //坦克老虎机
        Xingyunhuodong = 15,
        ChongBang = 16,     //充值排行
        XianGou = 17,       //限购
        Kafka = 18,         //卡夫卡
        ChongZhiQianDao = 19,   //充值签到
        ZaiXianQianDao = 20,    //在线签到
        VIPLiBao = 21,      //VIP礼包
        LvlReward = 22,     //等级奖励
        QuanMinFuLi = 23,   //全民福利
        PackageDelivery = 24,   //包裹领取
        LvlReward1 = 25,    //等级奖励
    }

    /// <summary>
    /// Server to client activity messages: 1 init, 2 state change, 3 reward, 4 reward back, 7 close
    /// (the numbers ActivityXinShou and the other activities switch on); the activity's own messages
    /// are its id * 100 + n.
    /// </summary>
    public enum ActivitySC
    {
        Init = 1,
        StateChange = 2,
        GetReward = 3,
        GetRewardBack = 4,
        ComplateRateChange = 5,
        Close = 7,
        DrawBack = 1805,
        GetRankListBack = 1806,
    }

    /// <summary>
    /// Client activity messages: 3 reward, else the activity id * 100 + n, as the screens send them
    /// (PopupAwardSelect 1101/1102, UITankSlot 1301/1302, UIKafkaTreasure 1801..1804, 201 from the
    /// command center upgrade).
    /// </summary>
    public enum ActivityCS
    {
        GetReward = 3,
        GuildJoinReq = 201,
        GetQBReward = 1101,
        GetGoldReward = 1102,
        GetReward_Once = 1301,
        GetReward_Ten = 1302,
        DrawOnce = 1801,
        DrawTen = 1802,
        GetRankList = 1803,
        GetAward = 1804,
        GetRewardOnce = 2401,
        GetRewardTen = 2402,
    }

    public enum ActivityMsgErr
    {
        Kafka_NoErr = 0,
        KeepPossy_NoErr = 0,
        Laba_NoErr = 0,
    }

    /// <summary>
    /// Activity config ids passed to ActivityNoticeUI.AddActivityItem.
    /// </summary>
    public enum emActivityParamId
    {
        ShouChong = 2,
        KeepPossyId = 3,
        Laba = 4,
        Kafka = 5,
    }

    /// <summary>
    /// The command center upgrade is reported to activity 2 (ArmyGroup) as message 201.
    /// </summary>
    public enum ActivityOP
    {
        CmdCenterUpLvl = 2,
    }

    /// <summary>
    /// Tank type from the tank config; the numbers of packet.PBTankType.
    /// </summary>
    public enum TankType
    {
        Destroyer = 1,
        Tank = 2,
        SelfPropelledGun = 3,
        RocketArtillery = 4,
    }

    public enum TankModelType
    {
        Tank = 0,
        BossBody,
        BossPart,
    }

    /// <summary>
    /// Camp 0 is the attacker and camp 1 the defender (FightTankManager).
    /// </summary>
    public enum CampType
    {
        Attacker = 0,
        Attack = Attacker,
        Defenser = 1,
    }

    public enum FightStage
    {
        Enter = 0,
        Cutscenes,
        Fight,
    }

    /// <summary>
    /// Hurt flags tested on the report's HurtType bits; Crit is packet SCBattleReport.HurtType.Crit,
    /// the others use the free bits between 8 and 1024.
    /// </summary>
    public enum BurstHurtType
    {
        Crit = 8,
        Ignoring = 16,
        OutHead = 32,
        MaskHead = 64,
    }

    public enum BattleHurtType
    {
        Crit = 8,
        ArmoryBlock = 128,
    }

    public enum HurtType
    {
        Conjoined = 256,
    }

    /// <summary>
    /// Ballistic config id.
    /// </summary>
    public enum BallisticType
    {
        Rocket = 1,
    }

    /// <summary>
    /// Static map cell type: 1 resource, 5 legion point (SCLookMapBackHandler, NetworkClient).
    /// </summary>
    public enum CELL_TYPE
    {
        CT_Resource = 1,
        CT_Boss = 4,
        CT_LegionPoint = 5,
    }

    /// <summary>
    /// Map cell type: static cells 1, 4, 5 hold a configured building; 2 is a player in the dynamic
    /// data.
    /// </summary>
    public enum ECellType
    {
        Land = 1,
        Player = 2,
        Sand = 4,
        Rail = 5,
    }

    public enum WorldBuildingType
    {
        MyBase = 0,
        EnemyBase,
        Resource,
    }
}
