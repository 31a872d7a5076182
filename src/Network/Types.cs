namespace Network
{
    /// <summary>
    /// Reply code of the legion and login replies; None (0) is success.
    /// </summary>
    public enum ErrorCode
    {
        None = 0,
    }

    /// <summary>
    /// Guild member position as stored in RoleGuildData.GuildPos; the numbers of packet.PBLegionPos
    /// (PostR4 = 0 a member, PostR1 = 3 the leader).
    /// </summary>
    public enum EGuildMemPos
    {
        GMP_Member = 0,
        GMP_Leader = 3,
    }

    /// <summary>
    /// Land parcel config id; a building's cell is its parcel id minus one (command center cell 5).
    /// </summary>
    public enum ELandParcelConfig
    {
        CommandCenter = 6,
    }

    /// <summary>
    /// Message id shown with a supply line sweep error.
    /// </summary>
    public enum RingFunctionId
    {
        MopUpSupply = 1,
    }
}
