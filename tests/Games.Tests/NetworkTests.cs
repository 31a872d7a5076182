using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using Common;
using Config;
using GameState;
using Network;
using packet;
using UILogic;
using UnityEngine;
using Assert = Xunit.Assert;
using Xunit;

namespace Games.Tests
{
	public class NetworkTests
	{
		[Fact]
		public void ABundleAssetIsFoundBeforeResources()
		{
			Game.Boot();
			// A bundle as the update leaves it in the download path: a zip with its assetList naming
			// an asset of the bundle for a path Resources also holds.
			string bundleName = "netres.assetbundle";
			string path = "basics/configs/updateUI";
			byte[] original = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json"));
			using (ZipArchive zip = new ZipArchive(File.Create(AppDefine.DownLoadPath + bundleName), ZipArchiveMode.Create))
			{
				Entry(zip, "assetList.json", Encoding.UTF8.GetBytes("{\"array\":[{\"RelativePath\":\"" + path
					+ "\",\"AssetBundleName\":\"" + bundleName + "\",\"AssetName\":\"updateUIInBundle\"}]}"));
				Entry(zip, "updateUIInBundle.json", original);
			}

			GameObject obj = new GameObject(bundleName);
			AssetBundleLoader loader = obj.AddComponent<AssetBundleLoader>();
			loader.LoadAssetBundle(new AssetBundleInfo { Name = bundleName, TargetName = bundleName, Type = 2 });
			Assert.True(loader.IsFinish());
			// As GameStateLoadAB.FinishLoad registers a loaded bundle and its asset list.
			AssetBundleManager.Instance.AddAssetBundle(bundleName, loader.GetAssetBundle());
			foreach (AssetInfo info in loader.GetAssetListConfig().GetInfoList())
				AssetBundleManager.Instance.AddAssetInfo(info);
			UnityEngine.Object.Destroy(obj);

			TextAsset fromBundle = ResourcesManager.LoadTextAsset(path);
			Assert.Equal("updateUIInBundle", fromBundle.name);
			Assert.Equal(original, fromBundle.bytes);
			Assert.Equal("channel", ResourcesManager.LoadTextAsset("basics/configs/channel").name);
		}

		[Fact]
		public void ALostConnectionIsRecoveredWithTheStoredSession()
		{
			Game.Boot();
			// Production queues the last connection brought in both built factories, which the server's snapshot no
			// longer holds: the main screen's tank shortcut counts the first down.
			Game.Push(Game.Buildings(new SCRoleBuildsInfo.Build { Index = 7, BuildID = 701 }, new SCRoleBuildsInfo.Build { Index = 8, BuildID = 701 }));
			SCTroopProTimerInfo queue = new SCTroopProTimerInfo();
			queue.ProductionQueue1.Add(new PBQueueParam { Id = 2, Count = 20, Index = 1, AllTime = 600, SurplusTime = 500 });
			queue.ProductionQueue2.Add(new PBQueueParam { Id = 2, Count = 20, Index = 1, AllTime = 600, SurplusTime = 550 });
			Game.Push(queue);
			Game.Push(new SCRoleBuildTimerInfo());                      // the server's timer sync lays out the resource plots
			UIManager.Instance.ResBuildAreaUI.ShowTab(EBuildAreaTab.BaseRes);
			Game.Tick(2);
			int plots = UIManager.Instance.ResBuildAreaUI.GetComponentsInChildren<UIResItem>(true).Length;
			Game.Click("UI Root/UIManager/UIResBuildArea(Clone)/mCloseButton");
			Assert.True(Game.TickUntil(() => UIManager.Instance.MainUI.mProductionTankLabel.text.StartsWith("8m")), "tank countdown");
			int since = Game.SentCount;
			Game.Server.DropClients();
			Assert.True(Game.TickUntil(() => ReconnectServer.Instance.ReconnectState), "reconnect started");
			Assert.True(PopupManager.Instance.IsShow(PopupType.Wait));
			Game.Click("UI Root/UIManager/UIMain(Clone)/mRankingListButton");   // a request while connecting again

			CSLoginBySession login = Game.Sent<CSLoginBySession>(since);
			Assert.Equal("sample-session", login.Session);
			Assert.Equal(AppDefine.CLIENT_VERSION, login.Version);
			Game.Sent<CSGetBaseData>(since);
			Game.Sent<CSGetSelfFightRank>(since);
			Assert.True(Index("CSLoginBySession", since) < Index("CSGetBaseData", since));
			Assert.True(Index("CSLoginBySession", since) < Index("CSGetSelfFightRank", since));   // the session login goes first
			Assert.True(Game.TickUntil(() => !ReconnectServer.Instance.ReconnectState), "reconnect finished");
			Assert.False(PopupManager.Instance.IsShow(PopupType.Wait));
			Assert.Equal("0/0", UIManager.Instance.MainUI.mProductionTankLabel.text);   // no queue and no factory built now
			Assert.Equal(StateType.Game, GameStateManager.Instance.CurrState);
			UIManager.Instance.ShowUI(UIType.Main);
			Assert.Equal("Commander", UIManager.Instance.MainUI.mNameLabel.text);
			// The snapshot's bag came again; the parts depot still shows its chips once.
			Assert.Single(UIManager.Instance.PartUI.mDepotChipGrid.GetComponentsInChildren<UIDepotChipItem>(true), i => i.ID == 1002);
			// The production queues and the role screen's building rows are the snapshot's, each once.
			Assert.Empty(Data.RoleQueuesData.Instance.GetProductionList1());
			uint[] cells = UIManager.Instance.RoleInfoUI.mBuildGridScript.ItemList.Where(i => i.gameObject.activeSelf).Select(i => i.CellID).ToArray();
			Assert.Contains(5u, cells);
			Assert.Equal(cells.Distinct(), cells);
			// The timer sync again lays the plots out once.
			Game.Push(new SCRoleBuildTimerInfo());
			Assert.Equal(plots, UIManager.Instance.ResBuildAreaUI.GetComponentsInChildren<UIResItem>(true).Length);

			// The new connection carries on: a server heartbeat is answered.
			since = Game.SentCount;
			Game.Push(new SCHeartbeat());
			Game.Sent<CSHeartbeatBack>(since);
		}

		[Fact]
		public void AnUnknownIdIsIgnoredAndASplitFrameIsReassembled()
		{
			Game.Boot();
			int since = Game.SentCount;
			Game.Server.PushBytes(Frame(9999));
			byte[] beat = Frame((int)MsgID.SCHeartbeat);
			Game.Server.PushBytes(beat.Take(6).ToArray());
			Thread.Sleep(50);
			Game.Tick(5);
			Assert.Equal(-1, Index("CSHeartbeatBack", since));
			Assert.True(NetworkClient.Instance.IsConnected());

			Game.Server.PushBytes(beat.Skip(6).ToArray());
			Game.Sent<CSHeartbeatBack>(since);
		}

		static void Entry(ZipArchive zip, string name, byte[] data)
		{
			using (Stream s = zip.CreateEntry(name).Open())
				s.Write(data, 0, data.Length);
		}

		/// <summary>A frame with an empty body as TcpSocket reads it: length of the rest (4), message id.</summary>
		static byte[] Frame(int msgId)
		{
			return new byte[] { 0, 0, 0, 4, (byte)(msgId >> 24), (byte)(msgId >> 16), (byte)(msgId >> 8), (byte)msgId };
		}

		/// <summary>Position of the first message NAME the client sent after 'since', or -1.</summary>
		static int Index(string name, int since)
		{
			lock (Game.Server.Received)
			{
				for (int i = since; i < Game.Server.Received.Count; i++)
					if (Game.Server.Received[i].Key == name)
						return i;
			}
			return -1;
		}
	}
}
