namespace UILogic
{
    public enum EPartAddType
    {
        /// <summary>
        /// The values have gaps: 3 to 6 are not defined here.
        /// </summary>
        EHP = 1,    //生命
        EAttack = 2, //攻击
        EProtection = 7,    //防护
        EMopUp = 8,         //扫荡
    }
}
