// Stands in for the game's server, which is not part of this project: a plain loopback server
// for running the client. It computes no game rules: it logs what the client sends and answers
// as its reply script says.
//
// Start: dotnet run --project stubs/GameServer -- [--port 7001] [--http-port 7002]
//        [--replies replies.json] [--www www]
// (or the environment GAMESERVER_PORT, GAMESERVER_HTTP_PORT, GAMESERVER_REPLIES, GAMESERVER_WWW).
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = int.Parse(Option(args, "--port", "GAMESERVER_PORT", "7001"));
            int httpPort = int.Parse(Option(args, "--http-port", "GAMESERVER_HTTP_PORT", "7002"));
            string baseDir = AppContext.BaseDirectory;
            string replies = Option(args, "--replies", "GAMESERVER_REPLIES", Path.Combine(baseDir, "replies.json"));
            string www = Option(args, "--www", "GAMESERVER_WWW", Path.Combine(baseDir, "www"));

            ReplyScript script = ReplyScript.Load(replies);
            HttpServer http = new HttpServer(httpPort, www);
            http.Start();
            TcpServer tcp = new TcpServer(port, script);
            tcp.Start();
            Log.Write("game-server stand-in: tcp 127.0.0.1:" + port + ", http 127.0.0.1:" + httpPort + " serving " + www + ", replies " + replies);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        private static string Option(string[] args, string name, string env, string fallback)
        {
            for (int i = 0; i + 1 < args.Length; ++i)
            {
                if (args[i] == name)
                {
                    return args[i + 1];
                }
            }
            string value = Environment.GetEnvironmentVariable(env);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
    }

    public static class Log
    {
        private static readonly object s_lock = new object();

        public static void Write(string text)
        {
            lock (s_lock)
            {
                Console.WriteLine("[server " + DateTime.Now.ToString("HH:mm:ss") + "] " + text);
                Console.Out.Flush();
            }
        }
    }
}
