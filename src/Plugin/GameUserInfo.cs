/// <summary>
/// The player as the chat (KK voice chat) login takes it: account, role and server, all as text.
/// </summary>
public class GameUserInfo
{
    public string accountInfo;
    public string roleId;
    public string roleName;
    public string serverId;
    public string serverName;
}
