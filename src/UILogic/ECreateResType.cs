/*
 * Two kinds, BaseRes=1 and SpecialRes=2, with the same names and values as EBuildAreaTab.
 */
namespace UILogic
{
    public enum ECreateResType
    {
        BaseRes = 1,
        SpecialRes
    }
}
