/*
 * Holds one buff: ID, description, duration and a raw effects string.
 */
using UnityEngine;
using Config;
using LitJson;
using Common;

namespace Config
{
    public class BuffInfo 
    {
        public uint ID;
        public string buffDesc;
        public uint BuffTime;
        public string Effects;
    }
}
