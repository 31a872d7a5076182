/*
 * Describes one battle side: camp, name, level, head and power values.
 */
using Common;
using UnityEngine;

namespace Config
{
    public class BattleCampInfo
    {
        public uint Camp;
        public string Name;
        public uint Level;
        public uint Head;
        public uint Power;
    }
}
