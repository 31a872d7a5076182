/*
 * Bounds the world camera's area and sets separate Android and iOS move speeds.
 */
namespace Config
{
    public class WorldSceneCameraInfo
    {
        public double areaLeft;
        public double areaRight;
        public double areaTop;
        public double areaBottom;
        public double moveSpeedAndroid;
        public double moveSpeedIOS;
    }
}
