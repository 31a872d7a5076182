/*
 * Holds signed layout numbers for the main UI activity icons, plus a second record type.
 */
using Common;
using UnityEngine;
using Config;

namespace Config
{
    public class MainUIIconPosInfo
    {
        public int SingleLineIconCount;       //活动图表每行数量
        public int FirstIconPosX;       //第一个活动图标的X轴坐标
        public int IconSize;            //图标的尺寸
    }
}

namespace Config
{
    /// <summary>
    /// Pairs a signed index with a ground name string.
    /// </summary>
    public class TankGroundColorInfo
    {
        public int index;
        public string tankGround;
    }
}
