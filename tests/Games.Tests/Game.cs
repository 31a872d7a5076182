// Test helper: boots the game once for the whole test run, as the host does (first scene, frames),
// against the game-server stand-in started in this process on free loopback ports; the settings
// (channel.json, update.json in persistentDataPath/StreamingAssets, the served server list and
// version file) point at those ports. Tests then drive screens with clicks and typed text, read what
// the client sent, and push server messages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GameState;
using UILogic;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	public static class Game
	{
		static bool s_booted;
		public static GameServer.TcpServer Server;
		public static GameServer.ReplyScript Script;
		public static string RepoRoot;
		public static int TcpPort;
		public static int HttpPort;

		/// <summary>The game from its start to the Game state: login through the SDK stand-in, create a role.</summary>
		public static void Boot()
		{
			if (s_booted)
				return;
			s_booted = true;
			RepoRoot = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(ThisFile()), "..", ".."));
			TcpPort = FreePort();
			HttpPort = FreePort();
			string dataDir = Path.Combine(Path.GetTempPath(), "games-tests-" + Guid.NewGuid().ToString("N"));
			Engine.SetDataDirectory(dataDir);

			string basics = Path.Combine(AppContext.BaseDirectory, "Resources", "basics", "configs");
			string streaming = Path.Combine(Application.persistentDataPath, "StreamingAssets");
			Directory.CreateDirectory(streaming);
			foreach (string name in new[] { "update.json", "channel.json", "assetBundle.json" })
				File.WriteAllText(Path.Combine(streaming, name), Ports(File.ReadAllText(Path.Combine(basics, name))));
			string www = Path.Combine(dataDir, "www");
			Directory.CreateDirectory(www);
			foreach (string file in Directory.GetFiles(Path.Combine(RepoRoot, "stubs", "GameServer", "www")))
				File.WriteAllText(Path.Combine(www, Path.GetFileName(file)), Ports(File.ReadAllText(file)));

			Script = GameServer.ReplyScript.Load(Path.Combine(RepoRoot, "stubs", "GameServer", "replies.json"));
			Server = new GameServer.TcpServer(TcpPort, Script);
			Server.Start();
			new GameServer.HttpServer(HttpPort, www).Start();

			Program.CreateFirstScene();
			Assert.True(TickUntil(() => UIManager.Instance.LoginUI != null && UIManager.Instance.LoginUI.gameObject.activeInHierarchy), "login screen");
			Click("UI Root/UIManager/UILogin(Clone)/mLoginGameButton");
			Assert.True(TickUntil(() => UIManager.Instance.CreateRoleUI.gameObject.activeInHierarchy), "create-role screen");
			Type("UI Root/UIManager/UICreateRole(Clone)/mNameInput", "Tester");
			Click("UI Root/UIManager/UICreateRole(Clone)/mCreateButton");
			Assert.True(TickUntil(() => GameStateManager.Instance.CurrState == StateType.Game), "game state");
			// The game's Lua (NewbieGuide.OnEnterGame) switches to the base scene and the main screen.
			Assert.True(TickUntil(() => Scene.SceneManager.Instance.CurrSceneType == Scene.SceneType.Base), "base scene");
			SkipGuide();
			Tick(30);
		}

		/// <summary>A new commander meets the newbie guide on the main screen; the player skips it (ServicesTests runs it through).</summary>
		public static void SkipGuide()
		{
			const string guide = "UI Root/PopupManager/PopupNewbieGuide(Clone)/";
			Assert.True(TickUntil(() => PopupManager.Instance.IsShow(PopupType.NewbieGuide)), "newbie guide");
			Click(guide + "m_skipSprite");
			Click(guide + "m_skipDlgSprite/m_comfirmSkipButton");
			Assert.True(TickUntil(() => !PopupManager.Instance.IsShow(PopupType.NewbieGuide) && Data.RoleBaseData.Instance.NewbieGuideFinish()), "guide skipped");
		}

		/// <summary>The reply script's login snapshot message of that type, as the server sends it.</summary>
		public static T Snapshot<T>()
		{
			GameServer.ReplyScript.Message info = Script.RepliesTo("CSGetBaseData").First(m => m.Name == typeof(T).Name);
			return ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(GameServer.Packets.Build(info.Name, info.Fields)));
		}

		/// <summary>
		/// The server's role snapshot (the reply script's SCRoleBaseInfo) again with another guide step, e.g. a commander
		/// past the guide: the stand-in's snapshot after a lost connection brings back its step 0.
		/// </summary>
		public static void PushGuideStep(uint step)
		{
			packet.SCRoleBaseInfo snapshot = Snapshot<packet.SCRoleBaseInfo>();
			snapshot.NewbieStep = step;
			Push(snapshot);
		}

		/// <summary>The server's base snapshot (the reply script's SCRoleBuildsInfo: every base building, unbuilt ones at level 0) with these cells' builds in their place.</summary>
		public static packet.SCRoleBuildsInfo Buildings(params packet.SCRoleBuildsInfo.Build[] builds)
		{
			packet.SCRoleBuildsInfo snapshot = Snapshot<packet.SCRoleBuildsInfo>();
			foreach (packet.SCRoleBuildsInfo.Build build in builds)
				snapshot.Builds[snapshot.Builds.FindIndex(b => b.Index == build.Index)] = build;
			return snapshot;
		}

		static string ThisFile([System.Runtime.CompilerServices.CallerFilePath] string path = "")
		{
			return path;
		}

		static string Ports(string text)
		{
			return text.Replace("127.0.0.1:7002", "127.0.0.1:" + HttpPort).Replace("\"Port\":7001", "\"Port\":" + TcpPort);
		}

		static int FreePort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		/// <summary>Runs frames (at 30 per second of game time), leaving the network threads time to answer.</summary>
		public static void Tick(int frames = 1)
		{
			for (int i = 0; i < frames; i++)
			{
				Engine.Tick(1f / 30);
				Thread.Sleep(1);
			}
		}

		public static bool TickUntil(Func<bool> done, int maxFrames = 1500)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (done())
					return true;
				Tick();
				if (i % 50 == 49)
					Thread.Sleep(20);
			}
			return done();
		}

		public static void Click(string path)
		{
			Assert.NotNull(Program.Find(path));
			Program.Run("click " + path);
			Tick();
		}

		/// <summary>A click on that object by its path, as a player types it ("name#N" where the name repeats there).</summary>
		public static void Click(Component c)
		{
			Click(PathOf(c));
		}

		public static string PathOf(Component c)
		{
			string path = Program.Named(c.transform);
			for (Transform t = c.transform.parent; t != null; t = t.parent)
				path = Program.Named(t) + "/" + path;
			return path;
		}

		public static void Type(string path, string text)
		{
			Assert.NotNull(Program.Find(path));
			Program.Run("type " + path + " " + text);
			Tick();
		}

		public static int SentCount
		{
			get { lock (Server.Received) return Server.Received.Count; }
		}

		/// <summary>The last message of packet class T that the client sent after message number 'since', waiting for it.</summary>
		public static T Sent<T>(int since = 0) where T : class
		{
			T found = null;
			TickUntil(() => (found = Find<T>(since)) != null, 300);
			Assert.True(found != null, typeof(T).Name + " not sent");
			return found;
		}

		/// <summary>The first message of packet class T that the client sent in this run.</summary>
		public static T FirstSent<T>() where T : class
		{
			T found = Find<T>(0, true);
			Assert.True(found != null, typeof(T).Name + " not sent");
			return found;
		}

		static T Find<T>(int since, bool first = false) where T : class
		{
			lock (Server.Received)
			{
				for (int j = since; j < Server.Received.Count; j++)
				{
					int i = first ? j : Server.Received.Count - 1 - (j - since);
					if (Server.Received[i].Key == typeof(T).Name)
					{
						byte[] body = Server.Received[i].Value;
						return ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(body, 0, GameServer.Packets.BodyLength(body)));
					}
				}
			}
			return null;
		}

		/// <summary>
		/// A server message to the client through its socket, then frames until it is handled: a heartbeat pushed
		/// after it is answered only once the client has handled what came before.
		/// </summary>
		public static void Push<T>(T packet)
		{
			MemoryStream stream = new MemoryStream();
			ProtoBuf.Serializer.Serialize(stream, packet);
			int answers = Count("CSHeartbeatBack");
			Server.Push(typeof(T).Name, stream.ToArray());
			Server.Push("SCHeartbeat", new byte[0]);
			Assert.True(TickUntil(() => Count("CSHeartbeatBack") > answers, 600), typeof(T).Name + " not handled");
			Tick(2);
		}

		static int Count(string name)
		{
			lock (Server.Received)
				return Server.Received.Count(m => m.Key == name);
		}

	}
}
