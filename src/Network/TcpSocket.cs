/*
 * Runs one TCP connection at a time across background threads and the main thread. Connect starts
 * a thread that connects, and a successful connect starts a second thread that reads frames. Both
 * threads hand results to Post, which queues closures under m_lock, and Update runs those closures
 * on its caller's thread. m_generation ties each closure to the connection that made it, and Close
 * bumps it. m_state, m_pendingFrames and m_stream are used without the lock, by SendMessage and by
 * the closures Update runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace Network
{
    /// <summary>
    /// The game's TCP connection. Connecting and reading run on background threads; Update hands
    /// the connect result, each received message and a lost connection to HandleMessage on the
    /// main thread.
    ///
    /// Framing (both directions), big-endian:
    ///   4 bytes  length of the rest of the frame (4 + body length)
    ///   4 bytes  message id (MsgID)
    ///   n bytes  protobuf body
    /// A body is sent as given (MessageHandler.Serialize hands on GetBuffer(), so a client body may
    /// end in zero bytes).
    ///
    /// Messages sent while the connect is still running are kept and sent once it succeeds, after
    /// what OnConnected sends (after a reconnect, the session login goes first).
    /// DisConnect closes quietly: OnDisconnected is only reported for a connection that was lost.
    /// </summary>
    public class TcpSocket
    {
        /// <summary>
        /// None before the first Connect and after any Close; Connecting from Connect until its
        /// result runs in Update; Connected from OnConnectDone until the next Close.
        /// </summary>
        private enum State
        {
            None,
            Connecting,
            Connected,
        }

        private ITcpHandler m_handler = null;
        private TcpClient m_client = null;
        private NetworkStream m_stream = null;
        private State m_state = State.None;
        private string m_ip = null;
        private ushort m_port = 0;
        // Each Connect/DisConnect starts a new generation; reports of an older one are dropped.
        private int m_generation = 0;
        private List<byte[]> m_pendingFrames = new List<byte[]>();
        /// <summary>
        /// Closures posted by the connect and reader threads; this queue is the only state guarded
        /// by m_lock.
        /// </summary>
        private Queue<Action> m_events = new Queue<Action>();
        private object m_lock = new object();

        public TcpSocket()
        {
        }

        /// <summary>
        /// Holds the receiver of every report despite its name; reports that find it null are
        /// skipped.
        /// </summary>
        public ITcpHandler HandleMessage
        {
            get { return m_handler; }
            set { m_handler = value; }
        }

        /** 每帧调用: 在主线程派发连接结果和收到的消息 */
        public void Update()
        {
            // Each event is taken under the lock but run outside it, so background threads can
            // keep posting while a handler runs; events posted in the meantime are drained in the
            // same call.
            while (true)
            {
                Action action = null;
                lock (m_lock)
                {
                    if (m_events.Count == 0)
                    {
                        break;
                    }
                    action = m_events.Dequeue();
                }
                // A throwing handler is logged and the loop moves on, so one bad message does not
                // hold back those queued behind it.
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    Common.Output.Exception(ex);
                }
            }
        }

        public bool IsConnected()
        {
            return m_state == State.Connected;
        }

        /** 连接(不阻塞), 结果为OnConnected或OnConnectedFailed */
        public void Connect(string ip, ushort port)
        {
            // Close bumps the generation, so any result from an earlier attempt or reader is
            // dropped.
            Close();
            m_ip = ip;
            m_port = port;
            m_state = State.Connecting;
            int generation = m_generation;
            TcpClient client = new TcpClient();
            m_client = client;

            Thread thread = new Thread(() =>
            {
                try
                {
                    client.NoDelay = true;
                    // The blocking connect runs off the main thread; any failure, including a bad
                    // address, becomes OnConnectFail.
                    client.Connect(ip, port);
                    Post(generation, () => OnConnectDone(client));
                }
                catch (Exception)
                {
                    Post(generation, OnConnectFail);
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /** 用上次的地址重新连接 */
        public void ReConnect()
        {
            // There is nothing to reconnect to before the first Connect, and an attempt already in
            // flight is left to finish; the address survives Close.
            if (m_ip == null || m_state == State.Connecting)
            {
                return;
            }
            Connect(m_ip, m_port);
        }

        /** 主动断开 */
        public void DisConnect()
        {
            Close();
        }

        /** 发送消息: 长度 + 消息ID + 消息体 */
        public void SendMessage(int msgId, byte[] body)
        {
            // Example: a 10-byte body gives an 18-byte frame whose first four bytes hold 14 (4 for
            // the id plus 10), followed by the id and then the body.
            byte[] frame = new byte[8 + body.Length];
            WriteInt(frame, 0, 4 + body.Length);
            WriteInt(frame, 4, msgId);
            Buffer.BlockCopy(body, 0, frame, 8, body.Length);

            if (m_state == State.Connecting)
            {
                // Held frames are written by OnConnectDone, or discarded by Close if the attempt
                // fails or is replaced.
                m_pendingFrames.Add(frame);
            }
            else if (m_state == State.Connected)
            {
                Write(frame);
            }
            else
            {
                Common.Output.Warning("TcpSocket: not connected, message " + msgId + " dropped");
            }
        }

        private void OnConnectDone(TcpClient client)
        {
            m_state = State.Connected;
            m_stream = client.GetStream();

            // The reader gets this connection's generation and stream, so its posts are ignored
            // after a Close.
            int generation = m_generation;
            NetworkStream stream = m_stream;
            Thread thread = new Thread(() => Receive(generation, stream));
            thread.IsBackground = true;
            thread.Start();

            if (m_state == State.Connected && m_handler != null)
            {
                m_handler.OnConnected();
            }

            // The list is swapped out before writing because a failed Write calls OnLost, whose
            // Close clears m_pendingFrames and would otherwise change the list while it is being
            // enumerated.
            List<byte[]> pending = m_pendingFrames;
            m_pendingFrames = new List<byte[]>();
            foreach (byte[] frame in pending)
            {
                Write(frame);
            }
        }

        private void OnConnectFail()
        {
            // Closing first bumps the generation, so any late report of this attempt is dropped.
            Close();
            if (m_handler != null)
            {
                m_handler.OnConnectedFailed();
            }
        }

        private void OnLost()
        {
            // The socket is closed before the handler hears of it, so a ReConnect started from
            // OnDisconnected finds the None state and goes ahead.
            Close();
            if (m_handler != null)
            {
                m_handler.OnDisconnected();
            }
        }

        private void Write(byte[] frame)
        {
            try
            {
                // The write blocks on the calling thread; any failure is treated as a lost
                // connection.
                m_stream.Write(frame, 0, frame.Length);
            }
            catch (Exception)
            {
                OnLost();
            }
        }

        /** 接收线程: 每个完整的帧派发一次 */
        private void Receive(int generation, NetworkStream stream)
        {
            byte[] head = new byte[4];
            try
            {
                while (true)
                {
                    // Example: a length of 14 reads 14 more bytes, a 4-byte id and a 10-byte body;
                    // a length of exactly 4 gives an empty body.
                    ReadFully(stream, head, 4);
                    int length = ReadInt(head, 0);
                    // Below 4 there is no room for the id; the exception ends the loop through the
                    // catch below.
                    if (length < 4)
                    {
                        throw new IOException("bad frame length " + length);
                    }
                    byte[] rest = new byte[length];
                    ReadFully(stream, rest, length);
                    int msgId = ReadInt(rest, 0);
                    byte[] body = new byte[length - 4];
                    Buffer.BlockCopy(rest, 4, body, 0, body.Length);
                    // msgId and body are new locals on each pass, so every posted closure keeps
                    // its own frame.
                    Post(generation, () =>
                    {
                        if (m_handler != null)
                        {
                            m_handler.HandleMessage(msgId, new MemoryStream(body));
                        }
                    });
                }
            }
            catch (Exception)
            {
                // Any read error is reported as a lost connection for this generation. A Close on
                // the main thread also makes the read fail, but the generation check then drops
                // that report.
                Post(generation, OnLost);
            }
        }

        private void Post(int generation, Action action)
        {
            lock (m_lock)
            {
                m_events.Enqueue(() =>
                {
                    // Reports of a connection that was closed or replaced meanwhile are dropped.
                    if (generation == m_generation)
                    {
                        action();
                    }
                });
            }
        }

        private void Close()
        {
            // Bumping first invalidates every report already queued or still to come from the old
            // threads.
            m_generation++;
            m_state = State.None;
            m_pendingFrames.Clear();
            if (m_client != null)
            {
                // Closing the client makes the reader thread's blocked Read fail, which ends that
                // thread.
                m_client.Close();
                m_client = null;
            }
            m_stream = null;
        }

        private static void ReadFully(NetworkStream stream, byte[] buffer, int count)
        {
            int offset = 0;
            while (offset < count)
            {
                // Read may return fewer bytes than asked, so the loop continues until count bytes
                // are in; a return of 0 means the peer closed.
                int read = stream.Read(buffer, offset, count - offset);
                if (read <= 0)
                {
                    throw new IOException("connection closed");
                }
                offset += read;
            }
        }

        private static void WriteInt(byte[] buffer, int offset, int value)
        {
            // Big-endian, highest byte first: 14 is written as 00 00 00 0E.
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        private static int ReadInt(byte[] buffer, int offset)
        {
            // Inverse of WriteInt. The top byte shifted by 24 lands in the sign bit, so a value of
            // 0x80000000 or more reads as negative and fails the length check in Receive.
            return (buffer[offset] << 24) | (buffer[offset + 1] << 16) | (buffer[offset + 2] << 8) | buffer[offset + 3];
        }
    }
}
