// Stands in for the game's server (TCP game protocol). Frames as the client's Network.TcpSocket
// writes them, big-endian: 4 bytes length of the rest (4 + body), 4 bytes MsgID, protobuf body.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    public class TcpServer
    {
        private readonly int m_port;
        private readonly ReplyScript m_script;
        private readonly List<NetworkStream> m_clients = new List<NetworkStream>();

        /// <summary>What the clients sent, in order: MsgID name and body (read by tests).</summary>
        public readonly List<KeyValuePair<string, byte[]>> Received = new List<KeyValuePair<string, byte[]>>();

        public TcpServer(int port, ReplyScript script)
        {
            m_port = port;
            m_script = script;
        }

        public void Start()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, m_port);
            listener.Start();
            Thread thread = new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    Thread session = new Thread(() => Serve(client));
                    session.IsBackground = true;
                    session.Start();
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        private void Serve(TcpClient client)
        {
            string peer = client.Client.RemoteEndPoint.ToString();
            Log.Write("tcp connected " + peer);
            try
            {
                NetworkStream stream = client.GetStream();
                lock (m_clients)
                {
                    m_clients.Add(stream);
                }
                Send(stream, m_script.OnConnect);
                byte[] head = new byte[4];
                while (ReadFully(stream, head))
                {
                    int length = ReadInt(head, 0);
                    byte[] rest = new byte[length];
                    if (length < 4 || !ReadFully(stream, rest))
                    {
                        break;
                    }
                    int msgId = ReadInt(rest, 0);
                    byte[] body = new byte[length - 4];
                    Buffer.BlockCopy(rest, 4, body, 0, body.Length);

                    string name = Enum.IsDefined(typeof(Network.MsgID), msgId) ? ((Network.MsgID)msgId).ToString() : msgId.ToString();
                    Log.Write("recv " + name + " " + Packets.Describe(name, body));
                    lock (Received)
                    {
                        Received.Add(new KeyValuePair<string, byte[]>(name, body));
                    }
                    Send(stream, m_script.RepliesTo(name));
                }
            }
            catch (Exception ex)
            {
                Log.Write("tcp " + peer + ": " + ex.Message);
            }
            lock (m_clients)
            {
                m_clients.RemoveAll(s => s.Socket == client.Client);
            }
            client.Close();
            Log.Write("tcp closed " + peer);
        }

        /// <summary>Sends one message to every connected client, outside the reply script.</summary>
        public void Push(string name, byte[] body)
        {
            int msgId = (int)Enum.Parse(typeof(Network.MsgID), name);
            byte[] frame = new byte[8 + body.Length];
            WriteInt(frame, 0, 4 + body.Length);
            WriteInt(frame, 4, msgId);
            Buffer.BlockCopy(body, 0, frame, 8, body.Length);
            lock (m_clients)
            {
                foreach (NetworkStream stream in m_clients)
                {
                    stream.Write(frame, 0, frame.Length);
                }
            }
            Log.Write("push " + name + " " + Packets.Describe(name, body));
        }

        /// <summary>Writes raw bytes to every connected client (tests: a frame split across reads, an unknown id).</summary>
        public void PushBytes(byte[] bytes)
        {
            lock (m_clients)
            {
                foreach (NetworkStream stream in m_clients)
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
        }

        /// <summary>Closes every client connection from the server's side (tests: a lost connection).</summary>
        public void DropClients()
        {
            lock (m_clients)
            {
                foreach (NetworkStream stream in m_clients)
                {
                    stream.Socket.Close();
                }
            }
            Log.Write("dropped the clients");
        }

        private static void Send(NetworkStream stream, List<ReplyScript.Message> messages)
        {
            foreach (ReplyScript.Message message in messages)
            {
                int msgId = (int)Enum.Parse(typeof(Network.MsgID), message.Name);
                byte[] body = Packets.Build(message.Name, message.Fields);
                byte[] frame = new byte[8 + body.Length];
                WriteInt(frame, 0, 4 + body.Length);
                WriteInt(frame, 4, msgId);
                Buffer.BlockCopy(body, 0, frame, 8, body.Length);
                stream.Write(frame, 0, frame.Length);
                Log.Write("send " + message.Name + " " + Packets.Describe(message.Name, body));
            }
        }

        private static bool ReadFully(Stream stream, byte[] buffer)
        {
            int offset = 0;
            while (offset < buffer.Length)
            {
                int read = stream.Read(buffer, offset, buffer.Length - offset);
                if (read <= 0)
                {
                    return false;
                }
                offset += read;
            }
            return true;
        }

        private static void WriteInt(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static int ReadInt(byte[] buffer, int offset)
        {
            return (buffer[offset] << 24) | (buffer[offset + 1] << 16) | (buffer[offset + 2] << 8) | buffer[offset + 3];
        }
    }
}
