/*
 * One points row: name, rank limit, section links and star number.
 */
namespace Config
{
    public class PointsInfo
    {
        public uint ID;
        public string Name;
        public uint RankLimit;
        public uint SectionPre;
        public uint SectionLimit;
        public uint StarNumber;
    }
}
