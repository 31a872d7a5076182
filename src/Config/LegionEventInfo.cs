using Common;
using UnityEngine;


namespace Config
{
    /// <summary>
    /// Event text, keyed by Index.
    /// </summary>
    public class LegionEventInfo
    {
        public uint Index;
        public string EventStr;
    }
}
