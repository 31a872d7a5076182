namespace Plugin
{
    /// <summary>
    /// Login parameter of the Huawei channel sent to the server as JSON: the SDK's access token.
    /// </summary>
    public class HWPlatformParam
    {
        public string access_token;
    }
}
