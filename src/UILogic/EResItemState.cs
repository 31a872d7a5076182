/*
 * States Lock=1, Idle=2, AlreadyBuild=3 and Upgrade=4; Order aliases AlreadyBuild, so both equal 3
 * and compare as the same value.
 */
namespace UILogic
{
    public enum EResItemState
    {
        Order = AlreadyBuild,   //已建造，按等级排序
        Upgrade = 4,            //建造中
        Lock = 1,
        Idle,
        AlreadyBuild
    }
}
