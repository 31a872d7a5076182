/*
 * Gives integer codes 1 to 5 to the platform events init, login, logout, pay and exit.
 */
namespace Plugin
{
   public class EventCallbackType
    {
        public const int Init = 1;
        public const int Login = 2;
        public const int Logout = 3;
        public const int Pay = 4;
        public const int Exit = 5;
    }
}
