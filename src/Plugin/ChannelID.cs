/*
 * Groups the distribution-channel identifiers as string constants, so callers can pass or compare
 * a channel code by name instead of repeating its digits.
 */
namespace Plugin
{
    public class ChannelID
    {
        public const string YOUAI = "1000001";
        public const string UC = "1000002";
        public const string HUAWEI = "1000003";
        public const string JinLi = "1000004";
        public const string GP = "1000005";
        public const string Sijiu = "1000006";
        public const string KF = "1000007";
        public const string Quick = "1000008";
        public const string YT = "1000009";

        public const string QiHoo = "1000101";

        public const string Vivo = "10000102";

        public const string Oppo = "10000103";
    }
}
