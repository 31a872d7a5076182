/*
 * Describes one legion science's display data, required level and exp type.
 */
using Common;
using UnityEngine;

namespace Config
{
    public class LegionScienceInfo
    {
        public uint ID;
        public string Name;
        public string Icon;
        public uint ReqLevel;
        public uint ExpType;
        public string Desc;
    }
}
