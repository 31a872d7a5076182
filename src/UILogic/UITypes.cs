namespace UILogic
{
    /// <summary>
    /// Stored in Global.sAfterBattleGotoUI next to EAfterBattleGotoUIType (1..7). Cancel is the
    /// value it starts at and is reset to (0), so closing the defence formation returns to the
    /// main screen; Embattle and WorldData follow on after 7.
    /// </summary>
    public enum EAfterBattleGotoUI
    {
        AGU_None = 0,
        Cancel = AGU_None,
        Embattle = 9,
        WorldData = 10,
    }

    /// <summary>
    /// Sent with CSLegionApplyOp: 0 agrees, 1 rejects (UIGuildApplierItem).
    /// </summary>
    public enum EApplyJoinGuildOperation
    {
        REJECT = 1,
    }

    /// <summary>
    /// Guild position; the numbers of packet.PBLegionPos (PostR4 .. PostR1).
    /// </summary>
    public enum EGuildPosition
    {
        Nightwish = 0,  //R4
        Treasurer = 1,  //R3
        Deputy = 2,     //R2
        Doyen = 3,      //R1 团长
    }

    /// <summary>
    /// Item config FunctionType.
    /// </summary>
    public enum EOperationType
    {
        USE_ITEM = 1,
        DEFENSE_BASE = 2,
    }

    /// <summary>
    /// Part class from PartInfo.Class (1..3).
    /// </summary>
    public enum EPartClass
    {
        Lv1 = 1,
        Lv2,
        Lv3,
    }

    /// <summary>
    /// Resource building type (Lead is nickel, Oil heavy oil); the numbers of EBuildingID.
    /// </summary>
    public enum EResBuildType
    {
        Iron = 1,
        Lead = 2,
        DU = 3,
        Oil = 4,
    }

    /// <summary>
    /// ResBuildingSumConfig key of the common and the special resource area; Special is the DU
    /// building type (3), as UIResBuildArea.FillData and RoleResBuildData.AddResBuildData read it.
    /// </summary>
    public enum EResType
    {
        Comm = 1,
        Special = 3,
    }

    /// <summary>
    /// Activity notice items, keyed by activity id (the seven-day activity is 11).
    /// </summary>
    public enum EActivityItem
    {
        EAct_7Days = 11,
    }

    public enum EActivityState
    {
        EActivityState_Open = 1,
        EActivityState_Award = 2,
    }

    /// <summary>
    /// Static map cell type; 1 is a function building with level and name.
    /// </summary>
    public enum CellType
    {
        CELL_TYPE_FUNCTION_STATION = 1,
    }

    /// <summary>
    /// Collect target flags (the toggles are combined as flags).
    /// </summary>
    public enum CollectTarget
    {
        PLAYER = 1,
        ROBOT = 2,
        GUARD = 4,
    }

    public static class TimeConst
    {
        public const uint cSecondsPerMinute = 60;
        public const uint cSecondsPerHour = 3600;
    }
}
