namespace UILogic
{
    /// <summary>
    /// Starts at 1; 0 is not a fight type.
    /// </summary>
    public enum EFightType
    {
        Other = 1,
        Copy,   //主线推图 军团副本
        Practice,  //军事演习
    }
}
