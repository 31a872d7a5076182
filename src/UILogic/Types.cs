/*
 * Declares the shared numeric codes that UI code and message handling pass around: screen and
 * popup identifiers, tab, state, slot and card codes, callback signatures, protobuf-mapped enums
 * for message fields, and a sprite-collection rebuild contract. None of these types holds state or
 * logic, so each member means only the integer behind it. In the UI enums most members take the
 * value one past the previous member, with a few explicit anchors, so inserting or reordering a
 * member renumbers everything after it up to the next anchor. In the packet enums each ProtoEnum
 * Value repeats the member's own number, because that number is what protobuf-net writes into
 * serialized messages.
 */
using packet;
using UnityEngine;

namespace UILogic
{
    /// <summary>
    /// Screen identifiers. Counting from Unknown = 0, ProduceTanks lands on 10 and DepotStore jumps
    /// to 12, so no screen has the value 11. Embattle = 13 only restates the running count.
    /// </summary>
    public enum UIType
    {
        Unknown = 0,  //未知UI
        ServerList,   //服务器列表
        Login,        //登陆
        CreateRole,   //创建角色     
        Main,         //主界面
        RoleInfo,      //角色信息        
        CmdCenter,     //指挥中心
        CommonBuild,   //通用建筑信息面板
        Set,           //设置
        ResBuilding,   //资源建造
        ProduceTanks,  //生产
        DepotStore = 12, //仓库
        Embattle = 13, //布阵
        Fight,         //战场
        MinPoints,     //抢夺
        Points,        //挑战
        Decorate,      //装饰
        Rank,          //排行榜
        ScienceCenter, //科技研究
        Part,          //零件
        PartStrengthen,//零件强化
        SpyReport,     //间谍报告
        CollectList,   //收藏列表
        Goods,         //道具列表
        /// <summary>
        /// Equal to the running count (Goods is 24), so this anchor only matters after an edit
        /// above it: one extra member between Embattle and here would give Goods 25 too, and C#
        /// accepts two members sharing a value.
        /// </summary>
        TroopDetaile = 25, //军队详情
        Mail,              //邮箱列表
        ReadWriteMail,     //邮箱读写界面
        ReturnReport,      //返回报告
        BattleReport,      //战斗报告
        Task,              //任务
        Chat,              //聊天
        PowerLead,         //战力主导
        TankDepot,         //坦克仓库
        ActivityNotice,    //活动公告
        SevenDaysAward = 35,    //七日礼包
        SignIn,            //签到
        Recharge,          //充值
        VIP,               //vip
        OtherSet,          //其他设置界面
        ResBuildArea,      //资源建造区
        BuildRes,          //建造资源
        RankingList = 42,  //排行榜
        CreateGuild,       //创建军团
        Guild,             //军团
        GuildScience,      //军团科技
        InstanceList,      //挑战主界面
        InstancePoints,    //挑战副本界面
        InstancePointsDetaile, //副本详情界面        
        GuildShop,         //军团商店
        GuildEvent,        //军团事件        
        StationTroopsDetaile, //驻扎详情
        DeviceWorkshop,    //装置工厂
        BuffInfo,          //状态信息界面
        TankInfo,          //坦克查询
        Help,              //帮助
        FirstRechargeDouble, //首充双倍
        FirstRechargeGift,   //首充礼包
        Notce,               //Notce
        TankSlot,            //研究所
        GrowthPlan,          //成长计划
        KeepPossy,           //占领矿点
        KafkaTreasure,       //卡夫卡宝藏
        GuildPowerRace,      //军团战力竞赛
        /// <summary>
        /// GuildPowerRace counts to 63, so 64 is skipped. The members after VIPWelfare run on to
        /// RedBag = 79 and PositionReport = 80.
        /// </summary>
        VIPWelfare = 65,     //vip界面
        Lottery,             //抽卡界面
        LimitBuy,            //限时抢购
        RechargeReward,      //充值返利
        FightCurtain,        //抽卡界面
        MilitaryExercise,    //演武
        PracticeRecord,      //演武记录
        GuildDepot,          //军团仓库
        BossWar,             //军团boss
        BossWarSetTroop,     //军团boss选择军队
        ContactCS,           //客服联系界面
        NewEmbattle,         //布阵
        ArmyWarPointDetail,  //镇守军情报界面
        ArmyWar,             //军团战
        RedBag,              //红包

        PositionReport,       //侦查军情报
        /// <summary>
        /// Placed at 1020, so members added after PositionReport can take 81 onward without
        /// colliding. A member declared after this one would become 1021.
        /// </summary>
        OpenServerOnlineGift = 1020,//OpenServericonlineGift

    }

    /// <summary>
    /// Popup identifiers use their own number space, apart from UIType, so one integer can name a
    /// screen in one enum and a popup in the other. RoleInfo, for example, is 5 in UIType but 24
    /// here.
    /// </summary>
    public enum PopupType
    {
        Unknown = 0,      //未知界面
        TwoButton,        //有2个按钮
        Loading,          //加载
        SelectArmy,       //选择军队       
        FightVictory,     //胜利
        FightFail,        //失败
        FlyTips,          //飞的提示
        Wait,             //等待      
        Tips,             //提示
        BuildTips,        //建造界面      
        ResearchTips,     //研究
        Register,         //注册
        PartInfo,         //零件信息
        ResolveSingle,    //分解零件
        Comfirm,          //确认提示界面
        ResolveMulti,     //多个零件分解
        ChipInfo,         //碎片信息
        TargetInfo,       //点击目标的情报
        MyBaseInfo,       //主基地矿点
        PlayerInfo,       //玩家信息
        Collect,          //队列界面
        ItemsInfo,        //道具信息
        Contacts,         //联系人
        /// <summary>
        /// Contacts counts to 22, so 23 is skipped and SignInInfo continues at 25.
        /// </summary>
        RoleInfo = 24,    //角色信息
        SignInInfo,       //签到信息
        EditData,         //编辑资料
        AwardSelect,      //奖励选择
        NewbieGuide,      //新人指引
        Warning,          //警告
        SearchGuild,      //搜索军团
        CheckGuild,       //查看军团
        TwoButtonTips,    //两个按钮不包含关闭X按钮
        EditGuild,        //编辑军团
        MemberSet,        //成员设定
        RadarScan,        //雷达扫描面板
        SendReport,       //发送情报
        JoinGuild,        //申请加入军团
        Donate,           //军团捐献
        FightFailReward,  //战斗失败奖励界面
        StationTroops,     //军队驻扎
        ChangeScene,      //场景切换
        NewbieGift,       //新手礼包
        Exchange,         //兑换
        KafkaPart,        //卡夫卡宝藏碎片
        CommonGoods,      //通用物品领取       
        RedWarning,       //大红色警告界面
        MovingMsg,        //移动消息提示
        Welcome,          //欢迎界面   
        OnlineReward,     //在线奖励
        QuitGame,         //退出游戏   
        BuyCountComfirm,  //购买数值改变
        NumChange,        //资源数值改变     
        SimpleFlyTips,    //简单的效果
        /// <summary>
        /// SimpleFlyTips counts to 53, so 54 is skipped. The rest run from 56 through
        /// GuildChangePosName = 73.
        /// </summary>
        UpdateBuyRes = 55, //购买增加   
        WorldBuildingDesc, //世界建筑描述  
        OpGuildGoods,      //获取到的军团宝库道具显示    
        BossWarReward,  //Boss挑战奖励
        BossWarUpBuff,  //Boss增加Buff
        RewardGoods,    //奖励物品
        ArmyWarRule,    //军团战规则说明界面
        ArmyWarBuff,    //军团战玩家获得的Buff信息展示界面
        Speed,          //加速,
        SendLegionReport, //分享军团
        ConfirmTips,      //物品确认不再提示
        UseCountComfirm,  //使用数量确认
        GotoPoint,        //坐标传送
        UsePosition,      //侦查军情报使用界面
        RedBag,           //红包
        InviteJoinGuild,  //邀请加入军团
        ChangeMemberPos,  //改变行政官员
        GuildMemberDefence, //军团成员除主基地外防守
        GuildChangePosName, // 改变军团职位命令
    }

    /// <summary>
    /// Numbers the screens that exist before entering the game. Login is 1 and ServerList 2 here,
    /// the reverse of UIType, so casting a value between the two enums changes its meaning.
    /// </summary>
    public enum LoginUIType
    {
        Unknown = 0,  //未知UI
        Login,        //登陆
        ServerList,   //服务器列表
        CreateRole,   //创建角色                                                
        Loading,      //加载 
        Register,     //注册    
        FlyTips,      //飞的提示
        Wait,         //等待 
    }

    /// <summary>
    /// Starts at 1, so a default-initialised field of this type holds 0, which matches no member.
    /// The same holds for every enum below that begins at 1.
    /// </summary>
    public enum EUseType
    {
        CanUse = 1,//可以使用
        CannotUse,//不可以使用
        ChangeBasePos,//可以直接更换主基地位置
    }

    /// <summary>
    /// Name_Type is 1 and Id_Type is 2, so 0 is unnamed.
    /// </summary>
    public enum SeltectType
    {
        Name_Type = 1,
        Id_Type,
    }
    /// <summary>
    /// Tab codes run 1 through 9 in declaration order, from MainLine to Privilege.
    /// </summary>
    public enum ETaskTabType
    {
        MainLine = 1,//主线
        Daily,       //日常
        Role,        //主角
        Build,       //建造
        Res,         //资源
        Develop,     //发展
        Fight,       //战斗
        Army,        //兵力
        Privilege,   //特权
    }


    //资源状态
    public enum ResState
    {
        /// <summary>
        /// Zero-based, unlike most of the neighbouring state enums, so a default value reads as
        /// ProtectedState.
        /// </summary>
        ProtectedState = 0, //受保护
        RobbedState,        //被掠夺
        StoppedState,       //已停止生产
    }

    public enum ESupplyState
    {
        /// <summary>
        /// Numbered 1 to 3 in declaration order: locked, unlocked but not cleared with full stars,
        /// and cleared with full stars.
        /// </summary>
        NotUnlock = 1,//未解锁
        NotFullStarBeat,//解锁，未全星通关
        FullStarBeat,//解锁，全星通关
    }

    public enum EVIPDescType
    {
        /// <summary>
        /// Values 1 to 3. A default 0 is none of the three description kinds.
        /// </summary>
        BaseDesc = 1,//基础特权描述
        UpDesc,//升级后增加特权描述
        NewDesc,//升级后解锁新特权
    }

    public enum ETroopsPos
    {
        /// <summary>
        /// Zero-based, so Troop1 through Troop6 map to 0 through 5 and can index a six-element
        /// collection directly.
        /// </summary>
        Troop1 = 0,
        Troop2,
        Troop3,
        Troop4,
        Troop5,
        Troop6,
    }

    public enum ESlotTargetType
    {
        /// <summary>
        /// Zero-based and ordered differently from PBTankType. Rockets is 0 and Destroyer 2 here,
        /// while PBTankType has Destroyer = 1, so adding one to these values does not give the
        /// matching tank code.
        /// </summary>
        Rockets = 0,
        Artillery,
        Destroyer,
        Tank,
    }

    public enum ETankFactoryState
    {
        /// <summary>
        /// Both values are explicit, 1 and 2, so only these two numbers name a factory state.
        /// </summary>
        Idle = 1, //空闲
        Production = 2, //生产中
    }

    public enum ETankFactTab
    {
        /// <summary>
        /// Build, Produce and Production take 1, 2 and 3.
        /// </summary>
        Build = 1,
        Produce,
        Production,
    }

    public enum ETankFactIndex
    {
        /// <summary>
        /// The factories take 0, 1 and 2, and InitValue follows at 3, one past the last factory.
        /// </summary>
        Fact1 = 0,
        Fact2,
        RefitFact,
        InitValue,
    }

    public enum ESignInState
    {
        /// <summary>
        /// Sign-in states run 1 to 3, from NotSignIn to AlreadySignIn.
        /// </summary>
        NotSignIn = 1,
        CanSignIn,
        AlreadySignIn,
    }
    public enum LoadBatch
    {
        /// <summary>
        /// Both values are explicit, so a batch number of 0 or above 2 names no batch.
        /// </summary>
        FirstBatch = 1,  //登录界面的东西
        SecondBatch = 2,  //进入到主城
    }

    public enum RepairType
    {
        /// <summary>
        /// Gold is 1 and Amethyst 2.
        /// </summary>
        Gold = 1,
        Amethyst,
    }

    public enum UIAnimatePlayStyle
    {
        /// <summary>
        /// Explicit 1 and 2, so a default value names neither style.
        /// </summary>
        Once = 1,  //只播放一次
        Loop = 2,  //循环播放
    }
    
    //充值卡类型
    public enum RechargeCardType
    {
        /// <summary>
        /// Card types run 100, 101 and 102 rather than starting at 0 or 1. Subtracting WeekCard
        /// gives a zero-based position from 0 to 2.
        /// </summary>
        WeekCard = 100,
        MonthCard = 101,
        SuperCard = 102,
    }

    /// <summary>
    /// The page number is unsigned, so it can never be negative. The flag travels alongside it with
    /// each request.
    /// </summary>
    public delegate void RequestDataHandler(uint pageNum, bool isReuqestSelf);
    /// <summary>
    /// The count is signed, unlike the uint used by the page and parameter delegates.
    /// </summary>
    public delegate void UseCountComfirmEvent(int count);
    public delegate void UserUintDelegate(uint param);
    public delegate void UserVoidDelegate();
}

namespace packet
{
    //战场防守状态
    [global::ProtoBuf.ProtoContract(Name="PBDefenseState")]
    public enum PBDefenseState
    {
        
        /// <summary>
        /// Starts at 1, so a field holding 0 names no defense state. Waiting is the lower value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="PBDS_Wait", Value=1)]
        PBDS_Wait = 1,
        [global::ProtoBuf.ProtoEnum(Name="PBDS_Defense", Value=2)]
        PBDS_Defense = 2
    }

    //战斗编组类型
    [global::ProtoBuf.ProtoContract(Name = "PBBatDecType")]
    public enum PBBatDecType
    {
        /// <summary>
        /// The values are 1, 2 and 4, not 1, 2, 3: Class3 is 4 and no member carries 3.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "Class1", Value = 1)]
        Class1 = 1,
        [global::ProtoBuf.ProtoEnum(Name = "Class2", Value = 2)]
        Class2 = 2,
        [global::ProtoBuf.ProtoEnum(Name = "Class3", Value = 4)]
        Class3 = 4
    }

    [global::ProtoBuf.ProtoContract(Name = "PBBatDecCode")]
    public enum PBBatDecCode
    {
        /// <summary>
        /// Success is 0, so a default field of this type reads as Success, and only 1 marks
        /// failure.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "Success", Value = 0)]
        Success = 0,
        [global::ProtoBuf.ProtoEnum(Name = "Failure", Value = 1)]
        Failure = 1
    }

    //资源类型
    [global::ProtoBuf.ProtoContract(Name="PBResType")]
    public enum PBResType
    {
        
        /// <summary>
        /// Zero-based from ResTypeIron = 0 to ResTypeAmethyst = 4. These codes do not match
        /// PBLegionStoreItemType, where IronType is 2.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="ResTypeIron", Value=0)]
        ResTypeIron = 0,
        [global::ProtoBuf.ProtoEnum(Name="ResTypeNickel", Value=1)]
        ResTypeNickel = 1,
        [global::ProtoBuf.ProtoEnum(Name="ResTypeHeavyOil", Value=2)]
        ResTypeHeavyOil = 2,
        [global::ProtoBuf.ProtoEnum(Name = "ResTypeDU", Value = 3)]
        ResTypeDU = 3,
        [global::ProtoBuf.ProtoEnum(Name = "ResTypeAmethyst", Value = 4)]
        ResTypeAmethyst = 4
    }

    //坦克的等级
    [global::ProtoBuf.ProtoContract(Name="PBTankType")]
    public enum PBTankType
    {
        
        /// <summary>
        /// Tank classes run 1 to 4, so 0 is unnamed.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="Destroyer", Value=1)]
        Destroyer = 1,
        [global::ProtoBuf.ProtoEnum(Name="Tank", Value=2)]
        Tank = 2,
        [global::ProtoBuf.ProtoEnum(Name="Cannon", Value=3)]
        Cannon = 3,
        [global::ProtoBuf.ProtoEnum(Name="RocketCar", Value=4)]
        RocketCar = 4
    }

    //军团仓库物品类型
    [global::ProtoBuf.ProtoContract(Name="PBLegionStoreItemType")]
    public enum PBLegionStoreItemType
    {
        
        /// <summary>
        /// Store item kinds run 1 to 8. Currencies and resources come first, then ItemType = 7 and
        /// TankType = 8.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="GoldType", Value=1)]
        GoldType = 1,
        [global::ProtoBuf.ProtoEnum(Name="IronType", Value=2)]
        IronType = 2,
        [global::ProtoBuf.ProtoEnum(Name="OilType", Value=3)]
        OilType = 3,
        [global::ProtoBuf.ProtoEnum(Name="LeadType", Value=4)]
        LeadType = 4,
        [global::ProtoBuf.ProtoEnum(Name="TiType", Value=5)]
        TiType = 5,
        [global::ProtoBuf.ProtoEnum(Name="CrysType", Value=6)]
        CrysType = 6,
        [global::ProtoBuf.ProtoEnum(Name="ItemType", Value=7)]
        ItemType = 7,
        [global::ProtoBuf.ProtoEnum(Name="TankType", Value=8)]
        TankType = 8
    }

    //军团身份事件
    [global::ProtoBuf.ProtoContract(Name="PBLegionEventIdx")]
    public enum PBLegionEventIdx
    {
        
        /// <summary>
        /// Event indexes run 1 to 9 in declaration order. The attribute Name and the member name
        /// are kept identical.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="LEIJoin", Value=1)]
        LEIJoin = 1,
        [global::ProtoBuf.ProtoEnum(Name="LEIOut", Value=2)]
        LEIOut = 2,
        [global::ProtoBuf.ProtoEnum(Name="LEIKick", Value=3)]
        LEIKick = 3,
        [global::ProtoBuf.ProtoEnum(Name="LEIContribution", Value=4)]
        LEIContribution = 4,
        [global::ProtoBuf.ProtoEnum(Name="LEISciene", Value=5)]
        LEISciene = 5,
        [global::ProtoBuf.ProtoEnum(Name="LEIDefenseFail", Value=6)]
        LEIDefenseFail = 6,
        [global::ProtoBuf.ProtoEnum(Name="LEIDefenseSuccess", Value=7)]
        LEIDefenseSuccess = 7,
        [global::ProtoBuf.ProtoEnum(Name="LEICopy", Value=8)]
        LEICopy = 8,
        [global::ProtoBuf.ProtoEnum(Name="LEILvlUp", Value=9)]
        LEILvlUp = 9
    }
    //军团战斗状态
    [global::ProtoBuf.ProtoContract(Name="PBLegionFightState")]
    public enum PBLegionFightState
    {
        
        /// <summary>
        /// Zero-based, with values 0 to 3 from LegionFightState_Opne to LegionFightState_Close, so
        /// a default field reads as the first state.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="LegionFightState_Opne", Value=0)]
        LegionFightState_Opne = 0,
        [global::ProtoBuf.ProtoEnum(Name="LegionFightState_Begin", Value=1)]
        LegionFightState_Begin = 1,
        [global::ProtoBuf.ProtoEnum(Name="LegionFightState_End", Value=2)]
        LegionFightState_End = 2,
        [global::ProtoBuf.ProtoEnum(Name="LegionFightState_Close", Value=3)]
        LegionFightState_Close = 3
    }

    //军团玩家职位
    [global::ProtoBuf.ProtoContract(Name="PBLegionPos")]
    public enum PBLegionPos
    {
        
        /// <summary>
        /// The numbers run opposite to the R labels. PostR4 is 0 and PostR1 is 3, so a larger value
        /// means a smaller R suffix.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="PostR4", Value=0)]
        PostR4 = 0,
        [global::ProtoBuf.ProtoEnum(Name="PostR3", Value=1)]
        PostR3 = 1,
        [global::ProtoBuf.ProtoEnum(Name="PostR2", Value=2)]
        PostR2 = 2,
        [global::ProtoBuf.ProtoEnum(Name="PostR1", Value=3)]
        PostR1 = 3
    }

    //遗迹战场
    [global::ProtoBuf.ProtoContract(Name="PBMEFightType")]
    public enum PBMEFightType
    {
        
        /// <summary>
        /// Attack is 0 and Defense 1, so a default field reads as Attack.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="Attack", Value=0)]
        Attack = 0,
        [global::ProtoBuf.ProtoEnum(Name="Defense", Value=1)]
        Defense = 1
    }
    //成长计划的成就状态
    [global::ProtoBuf.ProtoContract(Name="PBGrowUpState")]
    public enum PBGrowUpState
    {
        /// <summary>
        /// Zero-based, so an unset field reads as GUWait.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="GUWait", Value=0)]
        GUWait = 0,   //等待完成
        [global::ProtoBuf.ProtoEnum(Name="GUDoing", Value=1)]
        GUDoing = 1,  //完成一部分
        [global::ProtoBuf.ProtoEnum(Name="GUFinish", Value=2)]
        GUFinish = 2  //完成唯一的一个或者是最后一个成就		
    }

    //研究状态
    [global::ProtoBuf.ProtoContract(Name="PBLvlingState")]
    public enum PBLvlingState
    {
        
        /// <summary>
        /// Values 1 to 3, so 0 is none of the research states.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="LvlingDoing", Value=1)]
        LvlingDoing = 1,
        [global::ProtoBuf.ProtoEnum(Name="LvlingReward", Value=2)]
        LvlingReward = 2,
        [global::ProtoBuf.ProtoEnum(Name="LvlingComplete", Value=3)]
        LvlingComplete = 3
    }

    //生产队列状态
    [global::ProtoBuf.ProtoContract(Name="PBQueueState")]
    public enum PBQueueState
    {        
        /// <summary>
        /// QueueDoing is 0 and QueueWait 1, so a default reads as in progress. This is the reverse
        /// of PBDefenseState, where waiting has the lower value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="QueueDoing", Value=0)]
        QueueDoing = 0,
        [global::ProtoBuf.ProtoEnum(Name="QueueWait", Value=1)]
        QueueWait = 1
    }

    //改造状态
    [global::ProtoBuf.ProtoContract(Name="PBRefitState")]
    public enum PBRefitState
    {        
        /// <summary>
        /// Same layout as the queue states: doing is 0, waiting is 1.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="RefitDoing", Value=0)]
        RefitDoing = 0,
        [global::ProtoBuf.ProtoEnum(Name="RefitWaiting", Value=1)]
        RefitWaiting = 1
    }

    //装置厂子生产
    [global::ProtoBuf.ProtoContract(Name="PBProEquipState")]
    public enum PBProEquipState
    {        
        /// <summary>
        /// Doing is 0 and waiting is 1, matching the queue and refit enums.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="PES_Doing", Value=0)]
        PES_Doing = 0,
        [global::ProtoBuf.ProtoEnum(Name="PES_Wait", Value=1)]
        PES_Wait = 1
    }

    //成长计划任务状态，已完成，已领取奖励，已提交
    [global::ProtoBuf.ProtoContract(Name="PBQuestState")]
    public enum PBQuestState
    {        
        /// <summary>
        /// Zero-based, with values 0 to 2 from Doing to Submit. The trailing comma after Submit has
        /// no effect on the values.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="Doing", Value=0)]
        Doing = 0,
        [global::ProtoBuf.ProtoEnum(Name="Finish", Value=1)]
        Finish = 1,
        [global::ProtoBuf.ProtoEnum(Name="Submit", Value=2)]
        Submit = 2,
    }

    //战报类型,情报类型
    [global::ProtoBuf.ProtoContract(Name = "PBReportType")]
    public enum PBReportType
    {
        /// <summary>
        /// Report kinds run 0 to 3, so a default field reads as ReportTypeBattle.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "ReportTypeBattle", Value = 0)]
        ReportTypeBattle = 0,
        [global::ProtoBuf.ProtoEnum(Name = "ReportTypeSpy", Value = 1)]
        ReportTypeSpy = 1,
        [global::ProtoBuf.ProtoEnum(Name = "ReportTypeReturn", Value = 2)]
        ReportTypeReturn = 2,
        [global::ProtoBuf.ProtoEnum(Name = "ReportTypeOther", Value = 3)]
        ReportTypeOther = 3
    }

    //军团捐献类型
    [global::ProtoBuf.ProtoContract(Name = "PBDonationType")]
    public enum PBDonationType
    {
        /// <summary>
        /// Resource donation is 0 and gold donation 1.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "DonationResource", Value = 0)]
        DonationResource = 0,
        [global::ProtoBuf.ProtoEnum(Name = "DonationGold", Value = 1)]
        DonationGold = 1
    }

    //军团加入方式
    [global::ProtoBuf.ProtoContract(Name = "PBEnterType")]
    public enum PBEnterType
    {
        /// <summary>
        /// EnterAll is 0, so a default field reads as open joining rather than by application.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = "EnterAll", Value = 0)]
        EnterAll = 0,
        [global::ProtoBuf.ProtoEnum(Name = "EnterApply", Value = 1)]
        EnterApply = 1
    }

    //军团boss战状态
    [global::ProtoBuf.ProtoContract(Name="PBBossActState")]
    public enum PBBossActState
    {
        /// <summary>
        /// Boss activity states run 0 to 3 from Close to FightEnd, so a default field reads as
        /// Close.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="Close", Value=0)]
        Close   = 0,
        [global::ProtoBuf.ProtoEnum(Name="Open", Value=1)]
        Open    = 1,
        [global::ProtoBuf.ProtoEnum(Name="Fight", Value=2)]
        Fight   = 2,
        [global::ProtoBuf.ProtoEnum(Name="FightEnd", Value=3)]
        FightEnd= 3
    }
}
namespace tk2dRuntime
{
    /// <summary>
    /// Implementers say whether they use a given sprite collection and rebuild themselves on
    /// ForceBuild. The interface holds no state of its own.
    /// </summary>
    public interface ISpriteCollectionForceBuild
    {
        bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);
        void ForceBuild();
    }
}
