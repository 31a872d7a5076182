/*
 * Holds one unsigned guide step number, zero until set.
 */
namespace Config
{
    public class RoleLvlGuideStepInfo
    {
        public uint Step;
    }
}
