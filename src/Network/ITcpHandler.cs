using System.IO;

namespace Network
{
    /// <summary>
    /// What a TcpSocket reports to its owner. Every call comes from TcpSocket.Update, so on the
    /// main thread.
    /// </summary>
    public interface ITcpHandler
    {
        /** 连接成功 */
        void OnConnected();

        /** 连接失败 */
        void OnConnectedFailed();

        /** 连接断开(不是主动断开) */
        void OnDisconnected();

        /** 收到一条消息: stream holds just the protobuf body */
        void HandleMessage(int msgID, MemoryStream stream);
    }
}
