/*
 * Pairs an activity error code id with its tip text.
 */
namespace Config
{
    public class ActivityErrorCodeInfo
    {
        public uint id;
        public string tips;
    }
}
