/*
 * Drives one booted game client through its service layers: analytics and crash uploads, config
 * table loading, error-code tips, help leads, the hot-update downloader, the newbie guide,
 * payment, settings, scene switching, timers, small utilities, and finally quitting and signing in
 * again. Each test calls Game.Boot, then works through UI clicks, server packets pushed with
 * Game.Push, and frame ticks. It reads back what the client sent through Game.Sent,
 * Game.Server.Received or the HTTP stub's Posts list. All tests share the one running game, so
 * several put state back in finally blocks, and ByMethodName orders the tests so the ZZ_ test,
 * which quits and logs back in, runs last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Common;
using Common.BitUpdate;
using Config;
using Data;
using GameState;
using LuaScript;
using packet;
using Scene;
using UILogic;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;
using Assert = Xunit.Assert;
using Object = UnityEngine.Object;

namespace Games.Tests
{
	/// <summary>Runs a class's tests in the order of their names (ServicesTests keeps log-out and quit last).</summary>
	public class ByMethodName : ITestCaseOrderer
	{
		public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
		{
			// An ordinal comparison sorts by character code, so the order does not depend on
			// culture. Every test name here starts with an uppercase letter, and
			// ZZ_QuitThenLogOutAndBackIn sorts after all the others.
			return testCases.OrderBy(t => t.TestMethod.Method.Name, StringComparer.Ordinal);
		}
	}

	/// <summary>
	/// xUnit finds the orderer by its full type name and assembly name, so these strings must
	/// follow any rename of ByMethodName.
	/// </summary>
	[TestCaseOrderer("Games.Tests.ByMethodName", "Games.Tests")]
	public class ServicesTests
	{
		/// <summary>
		/// Scene-hierarchy path prefixes for Game.Click and GameObject.Find; the (Clone) suffix is
		/// the name Unity gives an instantiated prefab, so a path only resolves once that screen or
		/// popup exists.
		/// </summary>
		const string Main = "UI Root/UIManager/UIMain(Clone)/";
		const string Set = "UI Root/UIManager/UISet(Clone)/";
		const string OtherSet = "UI Root/UIManager/UIOtherSet(Clone)/";
		const string Guide = "UI Root/PopupManager/PopupNewbieGuide(Clone)/";
		const string Cmd = "UI Root/UIManager/UICmdCenter(Clone)/";

		static void Click(GameObject go)
		{
			Game.Click(go.transform);
		}

		/// <summary>
		/// Reads the count under the same lock Posted takes. A test snapshots it before acting so
		/// Posted can skip every earlier post.
		/// </summary>
		static int PostCount
		{
			get { lock (GameServer.HttpServer.Posts) return GameServer.HttpServer.Posts.Count; }
		}

		/// <summary>The body of the first POST to that path after number 'since', waiting for it.</summary>
		static string Posted(string path, int since, string containing = "")
		{
			string body = null;
			// Polls between frames, with a limit of 300, until a post matches. The decoding step
			// turns '+' into a space before unescaping, as form encoding writes spaces as '+'; for
			// example, a=b+c%3D becomes a=b c=. With the default empty filter, any body on the
			// path matches, because Contains of an empty string is true.
			Game.TickUntil(() =>
			{
				lock (GameServer.HttpServer.Posts)
					body = GameServer.HttpServer.Posts.Skip(since).Where(p => p.Key == path && Uri.UnescapeDataString(p.Value.Replace('+', ' ')).Contains(containing)).Select(p => p.Value).FirstOrDefault();
				return body != null;
			}, 300);
			// Fails with the path in the message rather than a null reference on the next line.
			Assert.True(body != null, path + " not posted");
			return Uri.UnescapeDataString(body.Replace('+', ' '));
		}

		[Fact]
		public void AnalyticsAndCrashLogsReachTheUploadServer()
		{
			Game.Boot();
			// The snapshot comes first so an analytics post from the boot itself cannot satisfy
			// the wait.
			int since = PostCount;
			Upload.Instance.EventAnalytics(Common.EventType.ENTER_WORLD, "from test");
			string ev = Posted("/analyticsEvent", since, "from test");
			Assert.Contains("TypeId=" + Common.EventType.ENTER_WORLD, ev);
			// The IMEI is the all-zero value that Util.GetIMEI returns in
			// UtilitiesConvertSplitAndLimitInput.
			Assert.Contains("IMEI=000000000000000", ev);
			// Logging an error is what should produce the crash upload. The probe text is the
			// filter that finds this post among any others.
			Debug.LogError("services crash probe");
			string crash = Posted("/crashlog", since, "services crash probe");
			Assert.Contains("gameid=1000", crash);
			Assert.Contains("account=" + RoleBaseData.Instance.RoleName, crash);
		}

		[Fact]
		public void ConfigTablesParseAndTheServerListRefills()
		{
			Game.Boot();
			DictConfig<uint, ErrorCodeInfo> dict = new DictConfig<uint, ErrorCodeInfo>();
			dict.FillData("{\"array\":[{\"id\":101,\"tips\":\"a\"},{\"id\":102,\"tips\":\"b\"}]}");
			Assert.Equal("b", dict.GetInfo(102).tips);
			// The second fill holds only id 103, so 101 and 102 must be gone afterwards, not kept
			// alongside it.
			dict.FillData("{\"array\":[{\"id\":103,\"tips\":\"c\"}]}");            // a reload replaces the rows
			Assert.Equal(new uint[] { 103 }, dict.GetInfoDict().Keys);
			Assert.Throws<KeyNotFoundException>(() => dict.GetInfo(101));
			// Two rows with the same id make FillData throw rather than keep either row.
			Assert.Throws<ArgumentException>(() => dict.FillData("{\"array\":[{\"id\":1,\"tips\":\"a\"},{\"id\":1,\"tips\":\"b\"}]}"));
			ListConfig<NewbiePointInfo> list = new ListConfig<NewbiePointInfo>();
			list.FillData("{\"array\":[{\"PointName\":\"B1\",\"Content\":\"x\"}]}");
			Assert.Equal("B1", list.GetInfoList().Single().PointName);
			// 100 is the shipped final guide step, the value HelpLeadGoesToItsScreenAndTellsItsTip
			// pushes to put a commander past the guide.
			Assert.Equal(100u, ConfigManager.Instance.BaseFormulaConfig.GetInfo().NewbieFinishStep);

			ServerListConfig servers = ConfigManager.Instance.ServerListConfig;
			// Serializes the shipped server list in the same list-wrapped shape FillServerList
			// reads, so the finally block can put it back for later tests such as
			// Util.GetServerName.
			string shipped = LitJson.JsonMapper.ToJson(new Dictionary<string, object> { { "list", servers.GetInfoDict().Values.ToList() } });
			try
			{
				ConfigManager.Instance.FillServerList("{\"list\":[{\"Id\":7,\"Name\":\"Seven\",\"Ip\":\"127.0.0.1\",\"Port\":1,\"Version\":\"1\",\"IsOpen\":true,\"Recommend\":false,\"State\":0}]}");
				// A refill must update the existing config object rather than swap in a new one,
				// so references to it held elsewhere see the new rows.
				Assert.Same(servers, ConfigManager.Instance.ServerListConfig);
				Assert.Equal("Seven", Assert.Single(servers.GetInfoDict()).Value.Name);
				// Server 1 came from the shipped list and is gone after the refill, because the
				// refill replaces every row.
				Assert.Throws<KeyNotFoundException>(() => servers.GetInfo(1));
			}
			finally
			{
				ConfigManager.Instance.FillServerList(shipped);
			}
		}

		[Fact]
		public void ErrorCodesPackTheMessageIdWithTheCode()
		{
			Game.Boot();
			// Tips are keyed by message id times 100 plus the code. So (134, 4) looks up 13404,
			// and (102, 99) looks up 10299, which has no row and gives an empty string.
			Assert.Equal("Request failed", Global.GetErrorCodeTips(102, 1));          // 102*100+1 = 10201
			Assert.Equal("Not enough resources", Global.GetErrorCodeTips(134, 4));
			Assert.Equal(string.Empty, Global.GetErrorCodeTips(102, 99));
			// Message id 105 prints as SCLoginBack. A known code shows its tip in red; an unknown
			// code such as 42 shows a magenta line naming the message and the code.
			FlyTips.ShowErrorCode((Network.MsgID)105, 1);
			Assert.Equal("[ff0000]Wrong account or password[-]", LastFlyTip());
			FlyTips.ShowErrorCode((Network.MsgID)105, 42);
			Assert.Contains("msgID=SCLoginBack, errorCode=42", LastFlyTip());
			Assert.StartsWith("[ff00ff]", LastFlyTip());
		}

		static string LastFlyTip()
		{
			// One tick lets the tip item be created. The label read is that of the last
			// UIFlyTipsItem that FindObjectsOfType returns.
			Game.Tick();
			return UnityEngine.Object.FindObjectsOfType(typeof(UIFlyTipsItem)).Cast<UIFlyTipsItem>().Last().mTipsLabel.text;
		}

		[Fact]
		public void HelpLeadGoesToItsScreenAndTellsItsTip()
		{
			Game.Boot();
			// Step 100 equals the shipped NewbieFinishStep, so no guide blocks the help screen.
			// The finally block returns to the main screen for later tests.
			Game.PushGuideStep(100);                                      // a commander past the guide
			try
			{
				UIManager.Instance.ShowUI(UIType.Main);
				// The click happens only outside the base, because the same button leaves the base
				// for the world. The wait then lasts until the change-scene popup has closed.
				if (SceneManager.Instance.CurrSceneType != SceneType.Base)
					Game.Click(Main + "mChangeSceneButton");
				Assert.True(Game.TickUntil(() => SceneManager.Instance.CurrSceneType == SceneType.Base && !PopupManager.Instance.IsShow(PopupType.ChangeScene)));
				Game.Click(Main + "mHelpButton");
				UIHelp help = UIManager.Instance.HelpUI;
				Assert.True(UIManager.Instance.IsShow(UIType.Help));
				Assert.True(help.LeadContentSprite.gameObject.activeSelf);
				// Lead rows are named by their index, so 001 is the first lead.
				Transform lead = help.LeadGrid.transform.Find("001");
				Assert.Equal("Upgrade the Command Center", lead.GetComponent<UILeadItem>().TitleLabel.text);
				Click(help.HelpToggle.gameObject);
				// After the help tab is clicked, either it is on or the lead tab is off.
				Assert.True(help.HelpToggle.value || !help.LeadToggle.value);
				// The Goto button both opens the lead's screen and shows the lead's tip in the
				// tips popup, which is hidden before the next lead is tried.
				Click(lead.GetComponent<UILeadItem>().GotoButton.gameObject);
				Assert.True(UIManager.Instance.IsShow(UIType.Points));
				Assert.Equal("Upgrade", PopupManager.Instance.TipsPopup.mTipsLabel.text);
				PopupManager.Instance.HidePopup(PopupType.Tips);
				UIManager.Instance.ShowUI(UIType.Main);
				Game.Click(Main + "mHelpButton");
				Click(help.LeadGrid.transform.Find("006").GetComponent<UILeadItem>().GotoButton.gameObject);   // HelpLead.UpNormalRes in Lua
				Assert.True(UIManager.Instance.IsShow(UIType.ResBuildArea));
			}
			finally
			{
				PopupManager.Instance.HidePopup(PopupType.Tips);
				UIManager.Instance.ShowUI(UIType.Main);
				Game.Tick(5);
			}
		}

		[Fact]
		public void HotUpdateDownloadsOnlyTheChangedFile()
		{
			Game.Boot();
			string www = Path.Combine(Game.RepoRoot, "stubs", "GameServer", "www");
			// version.txt holds the CRC of filelist.txt, then a bar, then the server's URL. The
			// stub's shipped copy must agree with the CRC computed here.
			Assert.Equal(File.ReadAllText(Path.Combine(www, "version.txt")).Split('|')[0], MyAssetUpdater.GetFileCRC(Path.Combine(www, "filelist.txt")));
			// A GUID in the name gives each run its own temporary directory.
			string dir = Path.Combine(Path.GetTempPath(), "services-update-" + Guid.NewGuid().ToString("N"));
			string remote = Path.Combine(dir, "remote"), local = Path.Combine(dir, "local");
			Directory.CreateDirectory(Path.Combine(remote, "data"));
			Directory.CreateDirectory(Path.Combine(local, "data"));
			File.WriteAllText(Path.Combine(dir, "check.txt"), "123456789");
			// GetFileCRC returns CRC-32 as eight lowercase hex digits.
			Assert.Equal("cbf43926", MyAssetUpdater.GetFileCRC(Path.Combine(dir, "check.txt")));   // CRC-32's check value
			Assert.Null(MyAssetUpdater.GetFileCRC(Path.Combine(dir, "missing.txt")));

			File.WriteAllText(Path.Combine(remote, "data", "a.txt"), "new a");
			File.WriteAllText(Path.Combine(remote, "data", "b.txt"), "same b");
			File.WriteAllText(Path.Combine(local, "data", "a.txt"), "old a");
			File.WriteAllText(Path.Combine(local, "data", "b.txt"), "same b");
			// Builds one file-list entry: f is the path under data, s the byte size, and c the
			// CRC. For "new a", s is 5.
			Func<string, string, string> entry = (root, name) => "{\"f\":\"data/" + name + "\",\"s\":" + new FileInfo(Path.Combine(root, "data", name)).Length + ",\"c\":\"" + MyAssetUpdater.GetFileCRC(Path.Combine(root, "data", name)) + "\"}";
			// The remote and local lists differ in version and in a.txt's CRC, while b.txt
			// matches. So an update should fetch only a.txt.
			File.WriteAllText(Path.Combine(remote, "filelist.txt"), "{\"version\":\"4000001\",\"count\":2,\"files\":[" + entry(remote, "a.txt") + "," + entry(remote, "b.txt") + "]}");
			File.WriteAllText(Path.Combine(local, "filelist.txt"), "{\"version\":\"4000000\",\"count\":2,\"files\":[" + entry(local, "a.txt") + "," + entry(local, "b.txt") + "]}");
			int port = FreePort();
			// Points the version file back at this server, with the CRC of the remote list, which
			// differs from the local list's CRC.
			File.WriteAllText(Path.Combine(remote, "version.txt"), MyAssetUpdater.GetFileCRC(Path.Combine(remote, "filelist.txt")) + "|http://127.0.0.1:" + port);
			new GameServer.HttpServer(port, remote).Start();

			MyAssetUpdater updater = null;
			Func<DownLoadEventType[]> start = () =>
			{
				// Each call builds a fresh updater against the same local directory.
				// FreeMemorySize is 1L << 30, which is 1,073,741,824 bytes.
				updater = new MyAssetUpdater { VersionUrl = "http://127.0.0.1:" + port + "/version.txt", LocalDir = local, FileListName = "filelist.txt", FreeMemorySize = 1L << 30 };
				Assert.True(updater.RequestRemoteVersion());
				// False here means the local list's CRC differs from the remote one, so an update
				// is due.
				Assert.False(updater.CompareVersionCRC());
				Assert.True(updater.DownFileList());
				SynchronizationContext context = SynchronizationContext.Current;
				SynchronizationContext.SetSynchronizationContext(null);    // the downloader's worker runs on, as on the device
				updater.Start();
				// The test thread's own context is restored once the worker has started.
				SynchronizationContext.SetSynchronizationContext(context);
				// The downloader's events come on pool threads in no set order: wait for the end of the update
				// and for the start of each download that ended.
				Func<bool> ended = () =>
				{
					// Copies the event list with ToArray before counting, since the events are
					// still coming in on other threads.
					DownLoadEventType[] types = updater.GetDownLoadEventList().ToArray().Select(e => e.Type).ToArray();
					return types.Any(t => t == DownLoadEventType.UpdateCompleted || t == DownLoadEventType.UpdateFailed)
						&& types.Count(t => t == DownLoadEventType.FileListDownLoadStarted || t == DownLoadEventType.FileDownLoadStarted)
						== types.Count(t => t == DownLoadEventType.FileListDownLoadCompleted || t == DownLoadEventType.FileListDownLoadError || t == DownLoadEventType.FileDownLoadCompleted || t == DownLoadEventType.FileDownLoadError);
				};
				// Waits for at most 500 × 20 ms, which is 10 seconds.
				for (int i = 0; i < 500 && !ended(); i++)
					Thread.Sleep(20);
				return updater.GetDownLoadEventList().ToArray().Select(e => e.Type).ToArray();
			};
			// "bad a" has the same 5-byte length as "new a", so the size in the list still matches
			// and only the CRC check can reject it.
			File.WriteAllText(Path.Combine(remote, "data", "a.txt"), "bad a");   // the server serves a file its list doesn't name: the update fails
			Assert.Contains(DownLoadEventType.UpdateFailed, start());
			File.WriteAllText(Path.Combine(remote, "data", "a.txt"), "new a");   // the next start, with the server right again, passes
			DownLoadEventType[] events = start();
			Assert.Contains(DownLoadEventType.UpdateCompleted, events);
			// One download is counted, because only a.txt differs from the local copy.
			Assert.Equal(1u, updater.MaxDownloadNum);
			Assert.Single(events, DownLoadEventType.FileDownLoadCompleted);
			// two downloads, the list and the changed file; the list's start takes the file's label when it comes
			// after the list's end has set the downloader's events to the files'
			Assert.Equal(2, events.Count(e => e == DownLoadEventType.FileListDownLoadStarted || e == DownLoadEventType.FileDownLoadStarted));
			Assert.Equal("new a", File.ReadAllText(Path.Combine(local, "data", "a.txt")));
			Assert.True(updater.CompareVersionCRC());                 // the new file list is in place
			// No leftover .bitdown files means each download was moved to its final name.
			Assert.Empty(Directory.GetFiles(local, "*.bitdown", SearchOption.AllDirectories));
			// a file at the root of the list, with no directory, is saved under its own name
			File.WriteAllText(Path.Combine(remote, "c.txt"), "new c");
			// The entry's size of 5 is the length of "new c". The version file is rewritten
			// because the list's CRC changed.
			File.WriteAllText(Path.Combine(remote, "filelist.txt"), "{\"version\":\"4000002\",\"count\":3,\"files\":[" + entry(remote, "a.txt") + "," + entry(remote, "b.txt")
				+ ",{\"f\":\"c.txt\",\"s\":5,\"c\":\"" + MyAssetUpdater.GetFileCRC(Path.Combine(remote, "c.txt")) + "\"}]}");
			File.WriteAllText(Path.Combine(remote, "version.txt"), MyAssetUpdater.GetFileCRC(Path.Combine(remote, "filelist.txt")) + "|http://127.0.0.1:" + port);
			Assert.Contains(DownLoadEventType.UpdateCompleted, start());
			Assert.Equal("new c", File.ReadAllText(Path.Combine(local, "c.txt")));
			// a server that sends no length (as a chunked reply does): the version read and the list's download fail
			TcpListener bare = new TcpListener(IPAddress.Loopback, 0);
			bare.Start();
			new Thread(() => { while (true) using (TcpClient client = bare.AcceptTcpClient()) { client.GetStream().Read(new byte[4096], 0, 4096); byte[] reply = System.Text.Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\n\r\nno length"); client.GetStream().Write(reply, 0, reply.Length); } }) { IsBackground = true }.Start();
			string bareUrl = "http://127.0.0.1:" + ((IPEndPoint)bare.LocalEndpoint).Port;
			byte[] none = null;
			Assert.False(MyHttpDownloader.DownloadToMemorySync(bareUrl + "/version.txt", ref none));
			// The version file now sends the updater's list download to the bare server.
			File.WriteAllText(Path.Combine(remote, "version.txt"), "00000000|" + bareUrl);
			events = start();
			Assert.Contains(DownLoadEventType.FileListDownLoadError, events);
			Assert.DoesNotContain(DownLoadEventType.FileListDownLoadCompleted, events);
		}

		static int FreePort()
		{
			// Binding to port 0 makes the OS pick a free port. The listener is stopped so the HTTP
			// stub can bind that port.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		[Fact]
		public void NewCommanderIsGuidedThroughTheBaseToHelp()
		{
			Game.Boot();
			UIManager.Instance.ShowUI(UIType.Main);
			Game.Click(Main + "mSetButton");
			Game.Click(Set + "mChangeAccountButton");
			// Changing account from the Set screen returns to login, where a new commander starts
			// at guide step 0.
			LogInAsNewCommander();                                     // the server's snapshot: guide step 0
			PopupNewbieGuide guide = PopupManager.Instance.NewbieGuidePopup;
			Assert.True(Game.TickUntil(() => PopupManager.Instance.IsShow(PopupType.NewbieGuide) && guide.DlgIsShow("A0201")));
			Assert.Null(GameObject.Find(Guide + "m_skipDlgSprite"));   // the skip confirmation waits for a skip
			Game.Click(Main + "mHelpButton");                         // closed while the guide runs
			Assert.False(UIManager.Instance.IsShow(UIType.Help));
			int since = Game.SentCount;
			// Both snapshots come before the tap, so the packet and the analytics post checked
			// next come from it.
			int posts = PostCount;
			Game.Tick(30);
			Game.Click(Guide + "mFullScreenSprite");                  // a tap anywhere reads on
			Posted("/analyticsNewbieEvent", posts, "Step=A0201");
			// Reading on from A0201 sends guide step 1.
			Assert.Equal(1u, Game.Sent<CSSetNewbieStep>(since).Step);
			Assert.True(guide.PointIsShow("B1202"));
			Game.Click(Guide + "NewbieClickCmdCenter");               // the command center, then its screen
			Assert.True(Game.TickUntil(() => UIManager.Instance.IsShow(UIType.CmdCenter) && guide.PointIsShow("B1203")));
			Assert.Equal("Command CenterLv.1", GameObject.Find(Cmd + "mLvlLabel").GetComponent<UILabel>().text);   // the login's building timers fill it
			since = Game.SentCount;
			Game.Click(Cmd + "mUpgradeButton");
			// Cell 5 is the command center that the upgrade button asks to raise.
			Assert.Equal(5u, Game.Sent<CSBuildingUp>(since).CellID);
			// A successful reply with a 600-second build time is what moves the guide on and adds
			// the levelling-up row.
			Game.Push(new SCBuildingUpBack { Code = SCBuildingUpBack.ErrorCode.Success, CellID = 5, Time = 600 });
			Assert.Equal(3u, Game.Sent<CSSetNewbieStep>(since).Step);   // moved on by the upgrade's reply
			Assert.Contains(UIManager.Instance.RoleInfoUI.mBuildGridScript.ItemList, i => i.CellID == 5 && i.State == BuildState.BuildState_LevelUp);   // its row in the role screen
			Assert.True(guide.PointIsShow("B1301"));
			Game.Click(Cmd + "NewbieClickClose");
			Assert.True(UIManager.Instance.IsShow(UIType.Main) && guide.PointIsShow("B0902"));
			Game.Click(Main + "NewbieClickDepotStore");
			Assert.True(UIManager.Instance.IsShow(UIType.DepotStore) && guide.PointIsShow("B1001"));
			Game.Click("UI Root/UIManager/UIDepotStore(Clone)/NewbieClickClose");
			Assert.True(guide.PointIsShow("B1302"));
			// Activity 9 (the newbie gift, state 0) and activity 10 (the supply gift) are pushed
			// before the guide's last click, so their popups have data when the guide ends.
			Game.Push(new SCActivityMessage { ID = 9, MsgID = 1, Info = System.Text.Encoding.UTF8.GetBytes("{\"state\":0,\"items\":[],\"tanks\":[],\"gold_multiple\":1,\"gold\":0}") });
			Game.Push(new SCActivityMessage { ID = 10, MsgID = 1, Info = System.Text.Encoding.UTF8.GetBytes("{\"state\":1,\"sub_state\":0,\"items\":[],\"tanks\":[],\"gold\":0}") });   // the supply gift too
			since = Game.SentCount;
			Game.Click(Main + "NewbieClickHelp");                     // the last step: the guide ends at help
			Assert.True(UIManager.Instance.IsShow(UIType.Help));
			Assert.False(PopupManager.Instance.IsShow(PopupType.NewbieGuide));
			// Ending the guide sends the final step 100.
			Assert.Equal(100u, Game.Sent<CSSetNewbieStep>(since).Step);
			Assert.Contains(8u, SentSteps(since));                     // the new-role packet step goes alone
			Assert.True(PopupManager.Instance.IsShow(PopupType.NewbieGift));   // the newbie gift's event 901
			since = Game.SentCount;
			UICamera.Click(PopupManager.Instance.NewbieGiftPopup.AwardButton.gameObject);
			Assert.Equal(9u, Game.Sent<CSActivityMessage>(since).ID);
			Game.Push(new SCActivityMessage { ID = 9, MsgID = 4, Info = System.Text.Encoding.UTF8.GetBytes("{\"ok\":true}") });
			// The claim reply sets the low 16 bits of the role's step to 610.
			Assert.Equal(610u, RoleBaseData.Instance.NormalStepLow16Bit);    // the gift's step counts as finished (normalGuideStep)
			Game.Click(PopupManager.Instance.NewbieGiftPopup.ComfirmButton);   // the supply gift's notice follows the claimed gift

			UIManager.Instance.ShowUI(UIType.Main);
			Game.Click(Main + "mHelpButton");                         // help and the depot open now
			Assert.True(UIManager.Instance.IsShow(UIType.Help));
			UIManager.Instance.ShowUI(UIType.Main);
			Game.Click(Main + "mDepotStorageGO");
			Assert.True(UIManager.Instance.IsShow(UIType.DepotStore));

			UIManager.Instance.ShowUI(UIType.Main);                   // the level guide: at level 3, the world
			Game.Push(new SCLvlUp { Lvl = 3 });
			Assert.True(PopupManager.Instance.IsShow(PopupType.NewbieGuide) && guide.PointIsShow("B6001"));
			Assert.False(guide.m_skipSprite.gameObject.activeSelf);    // the level guide offers no skip
			since = Game.SentCount;
			Game.Click(Main + "NewbieClickChangeScene");
			// The level guide's id sits in the high 16 bits and the normal step stays in the low
			// 16 bits: 6001 × 65536 + 610 = 393,282,146.
			Assert.Equal(6001u << 16 | 610u, Game.Sent<CSSetNewbieStep>(since).Step);   // in the high half
			Assert.True(Game.TickUntil(() => SceneManager.Instance.CurrSceneType == SceneType.World && !PopupManager.Instance.IsShow(PopupType.ChangeScene)));
			Game.Click(Main + "mChangeSceneButton");
			Assert.True(Game.TickUntil(() => SceneManager.Instance.CurrSceneType == SceneType.Base && !PopupManager.Instance.IsShow(PopupType.ChangeScene)));
			Game.Push(new SCLvlUp { Lvl = 3 });                        // done: not again
			Assert.False(PopupManager.Instance.IsShow(PopupType.NewbieGuide));

			since = Game.SentCount;
			Game.Click("Building14");                                  // the legion hall, not built: its tip opens the legion list
			// Sent asserts that the legion-list request went out. The pushed success reply is what
			// opens the create-guild screen.
			Game.Sent<CSGetLegionList>(since);
			Game.Push(new SCGetLegionListBack { Code = SCGetLegionListBack.ErrorCode.Success });
			Assert.True(UIManager.Instance.IsShow(UIType.CreateGuild));
			UIManager.Instance.ShowUI(UIType.Main);
		}

		static uint[] SentSteps(int since)
		{
			// Decodes each CSSetNewbieStep the server received since the snapshot, in order.
			// BodyLength limits the stream to the packet body, so bytes after the body are not
			// parsed.
			lock (Game.Server.Received)
				return Game.Server.Received.Skip(since).Where(m => m.Key == "CSSetNewbieStep").Select(m => ProtoBuf.Serializer.Deserialize<CSSetNewbieStep>(new MemoryStream(m.Value, 0, GameServer.Packets.BodyLength(m.Value))).Step).ToArray();
		}

		/// <summary>From the login screen: sign in through the SDK and create a commander, to the base's main screen.</summary>
		static void LogInAsNewCommander()
		{
			// Waits for both the login state and an active login screen, since the state can
			// change before the screen is shown.
			Assert.True(Game.TickUntil(() => GameStateManager.Instance.CurrState == StateType.Login && UIManager.Instance.LoginUI != null && UIManager.Instance.LoginUI.gameObject.activeInHierarchy), "login screen");
			int since = Game.SentCount;
			Game.Click("UI Root/UIManager/UILogin(Clone)/mLoginGameButton");
			Assert.True(Game.TickUntil(() => UIManager.Instance.CreateRoleUI.gameObject.activeInHierarchy), "create-role screen");
			Game.Type("UI Root/UIManager/UICreateRole(Clone)/mNameInput", "Tester");
			Game.Click("UI Root/UIManager/UICreateRole(Clone)/mCreateButton");
			Assert.True(Game.TickUntil(() => GameStateManager.Instance.CurrState == StateType.Game), "game state");
			// Sent asserts that the SDK login packet went out during this sign-in.
			Game.Sent<CSLoginBySDK>(since);
			Assert.True(Game.TickUntil(() => SceneManager.Instance.CurrSceneType == SceneType.Base && UIManager.Instance.IsShow(UIType.Main)));
		}
		[Fact]
		public void PayGoesToTheSdkAndStaysUnpaid()
		{
			Game.Boot();
			ulong gold = RoleBaseData.Instance.Gold;
			uint product = ConfigManager.Instance.RechargeConfig.GetInfoDict().Keys.First();
			// The price of 6f must appear in the order as "6", with the recharge product's id and
			// the channel's callback URL.
			Plugin.PlatformProxy.Instance.Pay(Plugin.PayItemType.Gold, product, 6f);
			Game.Tick(3);
			LitJson.JsonData order = LitJson.JsonMapper.ToObject(Android.UnityPlayerActivity.LastPayOrder);
			Assert.Equal(product.ToString(), (string)order["goodsID"]);
			Assert.Equal("6", (string)order["price"]);
			Assert.Equal(ConfigManager.Instance.ChannelConfig.GetInfo().PayCallbackUrl, (string)order["callbackUrl"]);
			Assert.Contains("\"product_id\":" + product, (string)order["extrasParams"]);
			Assert.Contains("\"gameRoleName\":\"" + RoleBaseData.Instance.RoleName + "\"", Android.UnityPlayerActivity.LastPayRole);
			// Nothing confirms the payment, so no wait popup stays open and the gold is unchanged.
			Assert.False(PopupManager.Instance.IsShow(PopupType.Wait));
			Assert.Equal(gold, RoleBaseData.Instance.Gold);
		}

		[Fact]
		public void SettingsSwitchMusicEffectsBuildingTipsAndVoice()
		{
			Game.Boot();
			UIManager.Instance.ShowUI(UIType.Main);
			Game.Click(Main + "mSetButton");
			Game.Click(Set + "mOtherSetButton");
			Assert.True(UIManager.Instance.IsShow(UIType.OtherSet));
			int music = SoundManager.Instance.IsOpenMusic;
			Game.Click(OtherSet + "mMusicButton");
			Assert.Equal(1 - music, SoundManager.Instance.IsOpenMusic);
			// The -1 default would show that the preference was never written.
			Assert.Equal(1 - music, PlayerPrefs.GetInt("SoundManager_MusicIsOpen", -1));
			Assert.Equal(music == 0 ? "Open" : "Off", GameObject.Find(OtherSet + "mMusicSprite").GetComponent<UISprite>().spriteName);
			// When music is now on, the background audio is either absent or playing; when it is
			// off, it must exist and be stopped.
			Assert.Equal(music == 0, SoundManager.Instance.mBackgroundAudio == null || SoundManager.Instance.mBackgroundAudio.isPlaying);
			// Each setting is toggled twice so the shared game keeps the value it had before.
			Game.Click(OtherSet + "mMusicButton");
			Assert.Equal(music, SoundManager.Instance.IsOpenMusic);

			int effect = SoundManager.Instance.IsOpenSoundEffect;
			Game.Click(OtherSet + "mSoundEffectButton");
			Assert.Equal(1 - effect, SoundManager.Instance.IsOpenSoundEffect);
			Game.Click(OtherSet + "mSoundEffectButton");
			Assert.Equal(effect, SoundManager.Instance.IsOpenSoundEffect);

			bool tips = Logic.FollowTargetUIRoot.IsOpenBuildingTips != 0;
			Game.Click(OtherSet + "mBuildingTipsButton");
			Assert.Equal(!tips, Logic.FollowTargetUIRoot.IsOpenBuildingTips != 0);
			Game.Click(OtherSet + "mBuildingTipsButton");

			VoiceInfo voice = ConfigManager.Instance.VoiceConfig.GetInfo();
			UIPopupList voices = GameObject.Find(OtherSet + "mVoicePopList").GetComponent<UIPopupList>();
			Assert.Equal(new[] { "Default", "Classic" }, voices.items);
			voices.value = "Classic";
			// Choosing Classic stores voice id 2 and reloads the voice pack, so GetInfo returns a
			// new object.
			Assert.Equal("2", PlayerPrefs.GetString("voiceID"));
			Assert.Equal("Classic", GameObject.Find(OtherSet + "mVoiceNameLabel").GetComponent<UILabel>().text);
			Assert.NotSame(voice, ConfigManager.Instance.VoiceConfig.GetInfo());      // the pack is reloaded
			voices.value = "Default";
			Game.Click(OtherSet + "mCloseButton");
			Assert.True(UIManager.Instance.IsShow(UIType.Set));
			Assert.Equal("Default", GameObject.Find(Set + "mVoiceNameLabel").GetComponent<UILabel>().text);
			Game.Click(Set + "mCloseButton");
			Assert.True(UIManager.Instance.IsShow(UIType.Main));
		}

		[Fact]
		public void SwitchBetweenBaseAndWorldAndBackFromAFight()
		{
			Game.Boot();
			UIManager.Instance.ShowUI(UIType.Main);
			Assert.True(Game.TickUntil(() => SceneManager.Instance.CurrSceneType == SceneType.Base));
			Game.Click(Main + "mChangeSceneButton");
			Assert.True(PopupManager.Instance.IsShow(PopupType.ChangeScene));
			Assert.True(Game.TickUntil(() => SceneManager.Instance.CurrSceneType == SceneType.World && !PopupManager.Instance.IsShow(PopupType.ChangeScene)));
			Assert.Equal(SceneType.Base, SceneManager.Instance.PreviousSceneType);
			Assert.True(UIManager.Instance.IsShow(UIType.Main));
			Game.Click(Main + "mChangeSceneButton");
			Assert.True(Game.TickUntil(() => SceneManager.Instance.CurrSceneType == SceneType.Base && !PopupManager.Instance.IsShow(PopupType.ChangeScene)));
			Assert.Empty(Logic.FollowTargetUIRoot.RootObject.GetComponentsInChildren<UIWorldClickTip>(true));   // the world's tap tip went with it

			// Mark 7 stands for a fight begun from the arena. After the return, the mark is
			// cleared to 0.
			Global.sAfterBattleGotoUI = 7;                          // a fight that began in the world: back to the world, on the arena screen
			Global.FightEndChangeSceneAndUI();
			Assert.True(Game.TickUntil(() => UIManager.Instance.IsShow(UIType.MilitaryExercise) && !PopupManager.Instance.IsShow(PopupType.ChangeScene)));
			Assert.Equal(SceneType.World, SceneManager.Instance.CurrSceneType);
			Assert.Equal(0u, Global.sAfterBattleGotoUI);
			// With the mark at 0, the return goes to the base's main screen.
			Global.FightEndChangeSceneAndUI();                     // from anywhere else: the base, and no mark: the main screen
			Assert.True(Game.TickUntil(() => SceneManager.Instance.CurrSceneType == SceneType.Base && UIManager.Instance.IsShow(UIType.Main) && !PopupManager.Instance.IsShow(PopupType.ChangeScene)));
		}

		[Fact]
		public void TimersRepeatCatchUpAndStopWithTheCountdowns()
		{
			Game.Boot();
			List<int> fired = new List<int>();
			TimerManager.TimerCallback repeat = d => fired.Add(d);
			TimerManager.Instance.CreateTimer(repeat, 1f, 0.5f);
			// In these counts about 30 ticks make a second: 29 ticks stay short of the 1 s delay,
			// 31 pass it, and 16 more reach the next half-second repeat.
			Game.Tick(29);
			Assert.Empty(fired);                                     // not before its delay
			Game.Tick(2);
			Assert.Single(fired);
			Game.Tick(16);
			Assert.Equal(2, fired.Count);                            // then every half second
			// Once killed, the timer stays silent for the next 30 ticks.
			TimerManager.Instance.KillTimer(repeat);
			Game.Tick(30);
			Assert.Equal(2, fired.Count);
			int once = 0;
			// With only a delay given, the timer fires once.
			TimerManager.Instance.CreateTimer(d => once++, 0f);     // no delay: at once, one time
			Game.Tick(30);
			Assert.Equal(1, once);
			// A one-shot that kills another timer (as a building's ShowTips hides the main screen): the frame's other timers run on.
			int other = 0;
			bool shot = false;
			TimerManager.TimerCallback killed = d => { };
			TimerManager.TimerCallback counted = d => other++;
			TimerManager.Instance.CreateTimer(counted, 0.5f, 0.5f);
			TimerManager.Instance.CreateTimer(killed, 1f, 1f);
			// The one-shot and counted both fire at 0.5 s. Killing killed inside that frame must
			// not skip counted, so other reaches 1.
			TimerManager.Instance.CreateTimer(d => { TimerManager.Instance.KillTimer(killed); shot = true; }, 0.5f);
			Assert.True(Game.TickUntil(() => shot, 30));
			Assert.Equal(1, other);
			TimerManager.Instance.KillTimer(counted);
			// A one-shot Lua timer that its callback sets again (after firing at once, then after its delay) fires again.
			LuaScriptMgr.Instance.lua["Timers"] = TimerManager.Instance;
			LuaScriptMgr.Instance.lua.DoString("again = 0 function Again() again = again + 1 if again % 2 == 1 then Timers:CreateTimer('Again', 0.5, 0) end end", "timers");
			Func<int> again = () => Convert.ToInt32(LuaScriptMgr.Instance.lua["again"]);
			TimerManager.Instance.CreateTimer("Again", 0f, 0f);
			Game.Tick(30);
			Assert.Equal(2, again());
			TimerManager.Instance.CreateTimer("Again", 0.5f, 0f);
			Game.Tick(45);
			Assert.Equal(4, again());

			// An empty energy bar with 100 seconds to refill starts the role's countdown.
			// Thirty-one ticks take it to 98 or 99.
			Game.Push(new SCEnergyChange { Energy = 0, RTime = 100 });
			Game.Tick(31);
			Assert.InRange(RoleBaseData.Instance.EnergyRTime, 98, 99);   // one second a second
			GameData.Instance.StopAllCountdown();
			long left = RoleBaseData.Instance.EnergyRTime;
			Game.Tick(60);
			Assert.Equal(left, RoleBaseData.Instance.EnergyRTime);
			GameData.Instance.BeginAllCountdown();
			Assert.Equal(left - 1, RoleBaseData.Instance.EnergyRTime);   // a fresh countdown ticks at once
			Game.Tick(31);
			Assert.Equal(left - 2, RoleBaseData.Instance.EnergyRTime);
			// Refills the energy and clears the countdown for later tests.
			Game.Push(new SCEnergyChange { Energy = RoleBaseData.Instance.EnergyTopLimit, RTime = 0 });
		}

		[Fact]
		public void UtilitiesConvertSplitAndLimitInput()
		{
			Game.Boot();
			Assert.Equal("héllo", ConvertEx.UTF8ToStr(ConvertEx.StrToUTF8("héllo")));
			Assert.Equal(string.Empty, ConvertEx.UTF8ToStr(null));
			// Empty fields between separators are kept; the literal string null gives null rather
			// than an array.
			Assert.Equal(new[] { "a", "", "b" }, Global.AnalyzeStr("a,,b", ','));
			Assert.Null(Global.AnalyzeStr("null", ','));
			// Keys go to the even list and values to the uneven list. The trailing ';' adds no
			// pair.
			AnalyticCellData cell = Global.AnalyzeStrByTwoSymbol("1=5;2=3;", ';', '=');
			Assert.Equal(new[] { "1", "2" }, cell.GetEvenDataList());
			Assert.Equal(new[] { "5", "3" }, cell.GetUnevenDataList());
			// 90000 seconds is one day plus 3600 seconds, which is 1970-01-02 01:00.
			Assert.Equal(new DateTime(1970, 1, 2, 1, 0, 0), Global.ToGreenwichDate(90000));
			Assert.Equal(ConfigManager.Instance.ServerListConfig.GetInfo((int)Util.GetServerID()).Name, Util.GetServerName());
			Assert.Equal("000000000000000", Util.GetIMEI());

			GameObject go = new GameObject("LimitProbe");
			UIInput input = go.AddComponent<UIInput>();
			// The limit here counts bytes, with two for each wide character. So "abc中文" is 3 + 4 =
			// 7 and is refused, keeping "abc", while "ab中文" is 2 + 4 = 6 and fits.
			input.characterLimit = 6;
			LimitInputLen limit = go.AddComponent<LimitInputLen>();
			limit.TextInput = input;
			limit.TextLabel = go.AddComponent<UILabel>();
			try
			{
				Game.Tick();
				input.value = "ab[c]";                                 // brackets (NGUI markup) are dropped
				Assert.Equal("abc", input.value);
				input.value = "abc中文";                                // two bytes for each wide character: 7 > 6
				Assert.Equal("abc", input.value);
				input.value = "ab中文";
				Assert.Equal("ab中文", limit.TextLabel.text);
			}
			finally
			{
				// Unity's Destroy takes effect at the end of the frame, so a tick follows.
				UnityEngine.Object.Destroy(go);
				Game.Tick();
			}
		}

		[Fact]
		public void ZZ_QuitThenLogOutAndBackIn()
		{
			Game.Boot();
			UIManager.Instance.ShowUI(UIType.Main);
			Game.Click(Main + "mSetButton");
			Game.Click(Set + "mQuitButton");
			Assert.True(PopupManager.Instance.IsShow(PopupType.QuitGame));
			Game.Click("UI Root/PopupManager/PopupQuitGame(Clone)/CancelButton");
			// Cancelling closes the popup without starting to quit.
			Assert.False(PopupManager.Instance.IsShow(PopupType.QuitGame));
			Assert.False(Engine.IsQuitting);
			Game.Click(Set + "mQuitButton");
			Game.Click("UI Root/PopupManager/PopupQuitGame(Clone)/ComfirmButton");
			// Confirming quits within 30 ticks, moves to the Exit state and drops the connection.
			Assert.True(Game.TickUntil(() => Engine.IsQuitting, 30));
			Assert.Equal(StateType.Exit, GameStateManager.Instance.CurrState);
			Assert.False(Network.NetworkClient.Instance.IsConnected());

			// The process would end here; the test's game stays up, so it changes account and signs in again.
			// A world chat message comes with the login: the chat screen, never opened, counts it.
			List<GameServer.ReplyScript.Message> login = Game.Script.RepliesTo("CSGetBaseData");
			// Inserts the chat message before the last scripted reply to CSGetBaseData, so it
			// arrives with the login.
			login.Insert(login.Count - 1, new GameServer.ReplyScript.Message { Name = "SCWorldCommonChat", Fields = LitJson.JsonMapper.ToObject("{\"Base\":{\"ID\":2,\"Name\":\"Bob\",\"Level\":3,\"Rank\":0,\"Vip\":0,\"Fight\":10,\"ArmyName\":\"\",\"Time\":\"10:00\",\"Head\":1},\"Content\":\"hi\"}") });
			int since = Game.SentCount;
			Game.Click(Set + "mChangeAccountButton");
			try
			{
				LogInAsNewCommander();
			}
			finally
			{
				// After the insert at Count - 1, the message sits at Count - 2. Removing it there
				// leaves the script as it was.
				login.RemoveAt(login.Count - 2);
			}
			Assert.Equal("1", UIManager.Instance.MainUI.mChatTipsCountLabel.text);
			lock (Game.Server.Received)                                // screens never opened tell the server nothing
				Assert.DoesNotContain(Game.Server.Received.Skip(since), m => m.Key == "CSSetExerciseSyncState" || m.Key == "CSSetSyncBossHpState");
			// Skips the new commander's guide and runs frames so the game is left with no guide
			// open.
			Game.SkipGuide();
			Game.Tick(30);
		}
	}
}
