/*
 * Carries a platform user ID and its token as two public string fields.
 */
namespace Plugin
{
    public class PlatformParam
    {
        public string UserID;
        public string Token;
    }
}
