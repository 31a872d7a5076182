/*
 * Describes one movement: start and end points as separate floats, a move time and two interval
 * times.
 */
namespace Config
{
    public class MovePathInfo
    {
        /// <summary>
        /// Uses float rather than double, unlike most records here, so values are single precision.
        /// </summary>
        public float StartPosX;             //启始坐标_X
        public float StartPosY;             //启始坐标_Y
        public float StartPosZ;             //启始坐标_Z
        public float EndPosX;               //目标坐标_X
        public float EndPosY;               //目标坐标_Y
        public float EndPosZ;               //目标坐标_Z
        public float MoveTime;              //移动时间
        public float MinTime;               //Cell间的移动间隔时间
        public float MaxTime;               //AllCamp间的移动间隔时间
    }
}
