/*
 * Per level, three separate required exp values, one in each field.
 */
using Common;
using UnityEngine;

namespace Config
{
    public class LegionScienceLevelInfo
    {
        public uint Level;
        public uint ReqExp1;
        public uint ReqExp2;
        public uint ReqExp3;
    }
}
