using System;
using LitJson;

namespace Config
{
    public class LegionDepotLogInfo
    {
        /// <summary>
        /// Depot log row: a Type code and its message text.
        /// </summary>
        public uint Type;               //类型，0=添加，1=取出
        public string LogStr;           //变化信息
    }
}
