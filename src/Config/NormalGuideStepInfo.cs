/*
 * Holds one unsigned step number, zero until set.
 */
namespace Config
{
    public class NormalGuideStepInfo
    {
        public uint Step;
    }
}
