namespace UILogic
{
    //点击获得资源图标后，跳转的属性页面
    public enum EGotoIndex
    {
        /// <summary>
        /// Numbered from 1 to 14 in declaration order. Inserting a member shifts every later value.
        /// </summary>
        GetExp = 1,     //获得经验
        GetPrestige,    //获得声望
        UpCmd,          //提升指挥中心等级
        UpSkill,        //提升技能等级
        GetRes,         //获得资源
        UpRes,          //提升资源等级
        ProduceProp,    //制作道具
        UpScience,      //提升科技等级
        GetGold,        //获得金币
        ProduceTank,    //生产坦克
        RefitTank,      //改装坦克
        GetPart,        //装配零件
        StrengthPart,   //强化零件
        ReformPart,     //改造零件
    }
}
