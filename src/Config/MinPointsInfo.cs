/*
 * One stage row: chapter, CpPre and CpLast links, level, name, icon and description, six tank slot
 * strings Tank0 to Tank5, experience and prestige rewards, a FirstDrop string and a numeric
 * ItemDrop.
 */
namespace Config
{
    public class MinPointsInfo
    {
        public uint ID;
        public uint ChapterID;
        public uint CpPre;
        public uint CpLast;
        public string Name;
        public uint Level;
        public string Icon;
        public string desc;
        public string Tank0;
        public string Tank1;
        public string Tank2;
        public string Tank3;
        public string Tank4;
        public string Tank5;
        public uint Exp;
        public uint Prestige;
        public string FirstDrop;
        public uint ItemDrop;
    }
}
