/*
 * Range, rate and duration of a screen shake.
 */
namespace Config
{
    public class ScreenShakeInfo
    {
        public double shakeRange;
        public double shakeRate;
        public double shakeTime;
    }
}
