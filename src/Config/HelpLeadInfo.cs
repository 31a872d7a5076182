/*
 * Holds one guide help entry; limitCondition is kept as an unparsed string.
 */
namespace Config
{
    //引导帮助
    public class HelpLeadInfo
    {
        public uint index;
        public string icon;
        public string desc;
        public string limitCondition;
        public string tips;
    }
}
