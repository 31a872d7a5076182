/*
 * One rank: level, name, icon, exploit and role level requirements, count and troop limits, attack
 * and blood bonuses, prestige, and description.
 */
namespace Config
{
    public class RankInfo
    {
        public uint ID;
        public uint Level;
        public string Name;
        public string Icon;
        public uint ReqExploit;
        public int ReqRoleLvl;
        public uint CountLimit;
        public uint TroopsCount;
        public double AttackAdd;
        public double BloodAdd;
        public uint Prestige;
        public string Des;
    }
}
