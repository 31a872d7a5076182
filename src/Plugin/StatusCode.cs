/*
 * Result codes: zero for success, negative values for failure and for cancel.
 */
namespace Plugin
{
    public class StatusCode
    {
        public const int SUCCESS = 0;
        public const int FAIL = -1;
        public const int Cancel = -2;
    }
}
