namespace Config
{
    /// <summary>
    /// Camera bounds on four sides, the camera's distance in front of the map (z = 0), plus separate
    /// move speeds for Android and iOS.
    /// </summary>
    public class WorldSceneCameraInfo
    {
        public double areaLeft;
        public double areaRight;
        public double areaTop;
        public double areaBottom;
        public double distance;
        public double moveSpeedAndroid;
        public double moveSpeedIOS;
    }
}
