/*
 * Per building level: yield and capacity, each with a type and an amount, plus totals and notes.
 */
using Common;
using LitJson;

namespace Config
{
    public class ResourceInfo
    {
        public uint ID;
        public int BuildingLevel;
        public int ResYieType;
        public int ResYie;
        public int ResCapType;
        public int ResCap;
        public int TotalResYie;
        public int TotalResCap;
        public string notes;
    }
}
