/*
 * Same shape as ArmyWarStateInfo: an ID plus unparsed state and time strings.
 */
using System;
using LitJson;

namespace Config
{
    public class BossWarStateInfo
    {
        public uint ID;             //Index
        public string State;        //状态
        public string Time;         //时间
    }
}
