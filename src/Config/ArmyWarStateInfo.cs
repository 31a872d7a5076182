/*
 * Holds an ID, with the state and the time kept as unparsed strings.
 */
using System;
using LitJson;

namespace Config
{
    public class ArmyWarStateInfo
    {
        public uint ID;             //Index
        public string State;        //状态
        public string Time;         //时间
    }
}
