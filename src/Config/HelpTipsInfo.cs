/*
 * Holds one help tip's ID, its text and a goto tip string.
 */
using UnityEngine;
using Config;
using LitJson;
using Common;

namespace Config
{
    public class HelpTipsInfo
    {
        public uint ID;
        public string Desc;
        public string GotoTips;
    }
}
