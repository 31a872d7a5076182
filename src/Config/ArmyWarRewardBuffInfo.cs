/*
 * Holds one reward buff's index, name and two icon names.
 */
using System;
using LitJson;

namespace Config
{
    public class ArmyWarRewardBuffInfo
    {
        public uint Index;
        public string BuffName;
        public string Icon;
        public string IconGround;
    }
}
