namespace Logic
{
    /// <summary>
    /// An activity registered with ActivityManager under its activity id; the manager hands it the
    /// messages of that id.
    /// </summary>
    public interface IActivityBase
    {
        /// <summary>
        /// 服务器发来的活动消息
        /// </summary>
        void OnServerEvent(uint msg_id, string info);

        /// <summary>
        /// 客户端发起的活动事件
        /// </summary>
        void OnClientEvent(uint msg_id, string info);
    }
}
