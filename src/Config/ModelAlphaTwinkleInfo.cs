/*
 * Alpha range and speed for a model's alpha twinkle.
 */
namespace Config
{
    public class ModelAlphaTwinkleInfo
    {
        public double maxAlphaValue;
        public double minAlphaValue;
        public double speed;
    }
}
