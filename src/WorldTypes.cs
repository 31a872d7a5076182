/// <summary>
/// Direction of a march route segment.
/// </summary>
public enum DirectionType
{
    Top = 0,
    TopRight,
    Right,
    BottomRight,
    Bottom,
    BottomLeft,
    Left,
    TopLeft,
}

/// <summary>
/// Neighbour of a map cell.
/// </summary>
public enum NeighbourType
{
    TopLeft = 0,
    TopRight,
    Right,
    BottomRight,
    BottomLeft,
    Left,
}

/// <summary>
/// What a click on the world map hit.
/// </summary>
public enum WorldTipType
{
    ClickGround = 0,
    ClickSelf,
    ClickAllian,
    ClickOther,
    ClickResource,
    ClickLegionPoint,
}

/// <summary>
/// Button slot of the world click tip.
/// </summary>
public enum WorldTipPosType
{
    Top = 0,
    Bottom,
    Left,
    Right,
}

public enum WorldTipButtonType
{
    Attack = 0,
    Buff,
    CheckInfo,
    CheckLegionPointInfo,
    Collect,
    LegionAttack,
    Move,
    ReturnBase,
    Scout,
    Support,
}

/// <summary>
/// Static map cell type: 1 resource, 5 legion point.
/// </summary>
public enum WorldMapCellBuildingType
{
    Resource = 1,
    Legion_build = 5,
}

/// <summary>
/// Map cell type: a static cell 1 is a building, a dynamic cell 2 a player's main city.
/// </summary>
public enum WorldMapCellObjectType
{
    Building = 1,
    OtherMainCity = 2,
}
