namespace Data
{
    /// <summary>
    /// Base building cell index. Cell ids are cast straight to it, so each value is the cell id of
    /// that building: 5 command center, 6 science center, 7/8 tank factories, 9 refit factory,
    /// 11 device workshop, 14 army group (literals in the handlers and screens). Iron..HeavyOil are
    /// the resource building types (BuildingLvlInfo.Type is cast to it, EBuildingID numbers).
    /// Factory1..3, Lab and Workshop are the names the base scene uses for the same cells.
    /// </summary>
    public enum EBuildingIndex
    {
        Null = 0,
        Iron = 1,           //铁矿场
        Nickel = 2,         //镍矿场
        DU = 3,             //贫铀矿场
        HeavyOil = 4,       //重油井
        CmdCenter = 5,      //指挥中心
        ScienceCenter = 6,  //科技中心
        Lab = ScienceCenter,
        TankFact1 = 7,      //基地兵工一厂
        Factory1 = TankFact1,
        TankFact2 = 8,      //基地兵工二厂
        Factory2 = TankFact2,
        RefitFactory = 9,   //改造兵工厂
        Factory3 = RefitFactory,
        AmethystFactory = 10,   //紫晶工坊
        DeviceWorkshop = 11,    //道具工坊
        Workshop = DeviceWorkshop,
        Depot1 = 12,        //物资仓库1
        Depot2 = 13,        //物资仓库2
        ArmyGroup = 14,     //联盟大厅
        FightCenter = 15,   //出征中心
        TankDepot = 16,     //战斗兵车库
        PartWorkshop = 17,  //部件工坊
        Activity = 18,      //活动
        Notice = 19,        //通告
        StationTroops = 20, //留守部队
        Unknown = 100,
    }

    /// <summary>
    /// Building state; Idle and LevelUp keep the numbers of packet SCBuildingTimerInfo.BuildState.
    /// Free and Normal are the not-upgrading state under the names the base scene uses.
    /// </summary>
    public enum BuildState
    {
        BuildState_Idle = 0,
        BuildState_LevelUp = 1,
        BuildState_Free = BuildState_Idle,
        BuildState_Normal = BuildState_Idle,
    }

    /// <summary>
    /// Troop action state; the numbers of packet SCActionTimerInfo.TroopState (Go, Back, Gather,
    /// DefendWait = Standby, Defend, LegionDefense = LegionFightDefend). ActionMove and March are
    /// the outward march (Go).
    /// </summary>
    public enum TroopState
    {
        Go = 0,
        ActionMove = Go,
        March = Go,
        Back = 1,
        Gather = 2,
        Standby = 3,
        Defend = 4,
        LegionFightDefend = 5,
    }

    /// <summary>
    /// Task state; Doing, Finish, Submit keep the numbers of packet.PBQuestState. Unfinish and End
    /// are the daily task names for Doing and Submit.
    /// </summary>
    public enum TaskState
    {
        Doing = 0,
        Unfinish = Doing,
        Finish = 1,
        Submit = 2,
        End = Submit,
        NotAccept = 3,
    }

    /// <summary>
    /// Production queue state; the numbers of packet.PBQueueState (QueueDoing, QueueWait).
    /// </summary>
    public enum ProduceState
    {
        Doing = 0,
        Wait = 1,
    }

    /// <summary>
    /// Science queue state; Doing and Waiting keep the numbers of packet.PBQueueState.
    /// </summary>
    public enum ScienceState
    {
        Doing = 0,
        Waiting = 1,
        Idle = 2,
    }

    /// <summary>
    /// Station troops state; Wait and Defense keep the numbers of packet.PBDefenseState.
    /// </summary>
    public enum StationTroopsState
    {
        Go = 0,
        Wait = 1,
        Defense = 2,
        Reach = 3,
        GiveBack = 4,
    }

    /// <summary>
    /// Army war state; the numbers of packet.PBLegionFightState.
    /// </summary>
    public enum EArmyWarState
    {
        Open = 0,
        Begin = 1,
        End = 2,
        Close = 3,
    }

    public enum ArmyBattleType
    {
        Attack = 0,
        Defense = 1,
    }

    /// <summary>
    /// Battle report type; the numbers of packet.SCBattleReportMail.BType, plus Expedition and
    /// Practice.
    /// </summary>
    public enum EBattleType
    {
        BTypeAttackBase = 0,
        BTypeAttackRes = 1,
        BTypeAttackResPlayer = 2,
        BTypeBaseDef = 3,
        BTypeResDef = 4,
        BTypeLegionDef = 5,
        BTypeExpedition = 6,
        BTypePractice = 7,
    }

    /// <summary>
    /// Practice type; Attack (Offence, SelfPractice: our own attack) and Defense keep the numbers
    /// of packet.PBMEFightType.
    /// </summary>
    public enum EPracticeType
    {
        Attack = 0,
        Offence = Attack,
        Defense = 1,
        SelfPractice = Attack,
        Unknown = 3,
    }

    /// <summary>
    /// Guild depot goods type; the numbers of packet.PBLegionStoreItemType (GoldType, ItemType).
    /// </summary>
    public enum EGuildGoodsType
    {
        Gold = 1,
        Item = 7,
    }

    public enum EPartState
    {
        Idle = 0,
        Use = 1,
    }

    /// <summary>
    /// Resource building type; the building type numbers of UILogic.EBuildingID.
    /// </summary>
    public enum EResBuildingType
    {
        Iron = 1,
        Nickel = 2,
        DU = 3,
        HeavyOil = 4,
        CmdBuilding = 5,
    }

    /// <summary>
    /// Cast straight to packet CSBossFight.OpType, so both share values.
    /// </summary>
    public enum BossWarChallengeType
    {
        Common = 0,
        Quick = 1,
    }

    public enum BroadcastType
    {
        Common = 0,
        HighHurt,
        DestroyBattery,
        Win,
        GetItem,
    }

    /// <summary>
    /// Dynamic map cell type; 2 is a player (SCWatchAreaRoleUpdateHandler).
    /// </summary>
    public enum MapCellType
    {
        CellTypePlayer = 2,
        MAP_CELL_TYPE_PLAYER = CellTypePlayer,
    }

    public enum SpeedType
    {
        Building_Speed = 0,
        TechnologyUpgrade_Speed,
        ArmyMove_Speed,
    }
}
