namespace UILogic
{
    public enum ESetTroopTarget
    {
        /// <summary>
        /// Starts at 1; SetTroop is 4.
        /// </summary>
        Normal = 1,     //设置防御
        Practice,       //军事演习
        Boss,           //罪潮之源boss
        SetTroop        //布阵
    }
}
