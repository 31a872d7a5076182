/*
 * Holds SDK credentials and a login server address as plain fields; unset strings stay null.
 */
namespace Config
{
    public class AnySDKInfo
    {
        public string AppID;
        public string AppSecret;
        public string PrivateKey;
        public string AuthLoginServer;
        public uint ToolBarPlace;
    }
}
