namespace UILogic
{
    public enum EPartType
    {
        /// <summary>
        /// Starts at 1; 0 is not a part type.
        /// </summary>
        Part = 1,   //零件
        Chip,   //碎片
        Consume //消耗品
    }
}
