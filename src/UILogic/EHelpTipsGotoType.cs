/*
 * Seven targets numbered 1 to 7, where AttackMinPoints's explicit 7 continues the implicit
 * sequence.
 */
namespace UILogic
{
    public enum EHelpTipsGotoType
    {
        BuildRes = 1,
        ProduceTank,
        ProduceProp,
        UpCmdLvl,
        UpSkillLvl,
        UpScience,

        AttackMinPoints = 7    //攻打主线关卡
    }
}
