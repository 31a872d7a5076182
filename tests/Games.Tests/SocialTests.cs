/*
 * Exercises the social screens: mail, battle reports, world and private chat, contacts and the
 * block list, contact details, GM commands typed into chat, and the emoji label. Each test clicks
 * UI elements, pushes server packets, and checks what the screens show and which packets the
 * client sent. Push waits, with a limit of 300, for a condition showing the client has handled a
 * packet. SentOf counts received packets by type name under the server's lock. The tests share one
 * booted game, so they take counts relative to what other tests left and wait out chat cooldowns.
 */
using System.Linq;
using System.Text;
using Data;
using packet;
using UILogic;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	public class SocialTests
	{
		static void Type(Component input, string text)
		{
			// Resolves the component's scene path and types into the input found there.
			Game.Type(Game.PathOf(input), text);
		}

		/// <summary>The main screen, then a click on one of its buttons.</summary>
		static void FromMain(Component button)
		{
			UIManager.Instance.ShowUI(UIType.Main);
			// One tick between showing the main screen and clicking its button.
			Game.Tick();
			Game.Click(button);
		}

		/// <summary>A server message, then frames until the client has handled it.</summary>
		static void Push<T>(T packet, System.Func<bool> handled)
		{
			Game.Push(packet);
			// A failure names the packet type that was not handled.
			Assert.True(Game.TickUntil(handled, 300), typeof(T).Name + " not handled");
		}

		/// <summary>
		/// Packets carry names and texts as UTF-8 bytes.
		/// </summary>
		static byte[] B(string s) { return Encoding.UTF8.GetBytes(s); }

		static string LastTip()
		{
			// Includes inactive children, so a tip that has already been hidden still counts, and
			// takes the last one.
			return PopupManager.Instance.SimpleFlyTipsPopup.GetComponentsInChildren<UIFlyTipsItem>(true).Last().mTipsLabel.text;
		}

		/// <summary>The chat screen opened on the world tab; its input carries the prefab's LimitInputLen.</summary>
		static UIChat Chat()
		{
			// The screen instance is read before the click and returned once it is open.
			UIChat chat = UIManager.Instance.ChatUI;
			FromMain(UIManager.Instance.MainUI.mChatButton);
			return chat;
		}

		static void Say(UIChat chat, string text)
		{
			Game.Type(Game.PathOf(chat.mMsgInput), text);
			Game.Click(chat.mSendButton);
		}

		static int SentOf<T>(int since)
		{
			// Counts packets by type name since the snapshot, under the lock that guards Received.
			lock (Game.Server.Received)
				return Game.Server.Received.Skip(since).Count(m => m.Key == typeof(T).Name);
		}

		static string LastRow(UITable table)
		{
			// Only active chat rows are read, and the last one is the newest.
			return table.GetComponentsInChildren<UIChatItem>().Last().mContentLabel.text;
		}

		[Fact]
		public void MailReadCollectDeleteAndSend()
		{
			Game.Boot();
			UIMail mail = UIManager.Instance.MailUI;
			UIReadWriteMail rw = UIManager.Instance.ReadWriteMailUI;
			FromMain(UIManager.Instance.MainUI.mMailButton);
			// The login snapshot counts two mails; the list holds only the row that asks for them.
			Assert.Equal("unreadMail 2 sumMail 2", mail.mCountLabel.text);
			UIMailItem more = mail.mAcceptGrid.GetComponentsInChildren<UIMailItem>().Single();
			int since = Game.SentCount;
			Game.Click(more.mTipsItemSprite);
			CSLastMail page = Game.Sent<CSLastMail>(since);
			// The row that asks for more mail requests page 1 of the received mails.
			Assert.Equal((CSLastMail.MailType.Accept, 1u), (page.Type, page.Page));
			System.Func<uint, PBMailAccept> hq = index => new PBMailAccept { Base = new PBMailBaseInfo { Index = index, Title = B("News"), Content = B(""), Time = "11:00" }, From = B("HQ") };
			Push(new SCLastAcceptMail { MailApt = { hq(5), hq(6) } }, () => RoleMailData.Instance.GetMailAcceptList().Count == 2);
			Assert.Equal(new[] { "mailFromHQ", "mailFromHQ" }, mail.mAcceptGrid.GetComponentsInChildren<UIMailItem>().Select(i => i.mSrcLabel.text));

			// Index 7 is a new unread mail with 50 gold attached, making 3 mails in all.
			Push(new SCMailAccept { Index = 7, ID = 2, From = B("Alice"), Title = B("Gift"), Content = B("for you"), Time = "12:00", Readed = false,
				Items = new PBMailItem { Effective = true, Gold = 50, Exp = 0, Prestige = 0 } }, () => RoleMailData.Instance.MailAptAllCount == 3);
			// The newest row is named 000.
			UIMailItem row = mail.mAcceptGrid.GetComponentsInChildren<UIMailItem>().Single(i => i.name == "000");
			Assert.Equal("mailFromAlice", row.mSrcLabel.text);
			Assert.Equal(3u, RoleMailData.Instance.MailAptNotReadCount);

			since = Game.SentCount;
			Game.Click(row.mItemSprite);
			// Opening the mail sends CSMailRead for index 7, and the unread count drops from 3 to
			// 2.
			Assert.Equal(7u, Game.Sent<CSMailRead>(since).Index);
			Assert.Equal("Gift", rw.mTitleLabel.text);
			Assert.Equal(2u, RoleMailData.Instance.MailAptNotReadCount);
			Game.Click(rw.mWriteButton);    // a reply: the content input takes the attachment panel's place
			Assert.True(rw.mContentBoxCollider.gameObject.activeSelf);
			Assert.False(rw.mRewardContentTF.gameObject.activeSelf);
			Game.Click(rw.mCloseButton);
			Game.Click(row.mItemSprite);

			// The mail still has an unclaimed attachment, so deleting it is refused and the count
			// stays 3.
			Game.Click(rw.mDeleteButton);   // an unclaimed attachment keeps the mail
			Assert.Equal(3u, RoleMailData.Instance.MailAptAllCount);
			Game.Click(rw.mAwardButton);
			Assert.Equal(7u, Game.Sent<CSMailGetItem>(since).Index);
			// An Invalid reply shows a red tip and leaves the claim button enabled; only Success
			// disables it.
			Push(new SCMailGetItemBack { Code = SCMailGetItemBack.ErrorCode.Invalid, Index = 7 }, () => LastTip() == "[ff0000]Attachment not valid[-]");
			Assert.True(rw.mAwardButton.isEnabled);
			Push(new SCMailGetItemBack { Code = SCMailGetItemBack.ErrorCode.Success, Index = 7 }, () => !rw.mAwardButton.isEnabled);
			Assert.Equal("AlreadyAwardStr", rw.mAwardLabel.text);
			// Once the attachment is claimed, delete sends CSMailAcceptDel and the count drops to
			// 2.
			Game.Click(rw.mDeleteButton);
			Assert.Equal(7u, Game.Sent<CSMailAcceptDel>(since).Index);
			Assert.Equal(2u, RoleMailData.Instance.MailAptAllCount);

			Game.Click(mail.mWriteButton);
			Type(rw.mRoleNameInput, "Bob");
			since = Game.SentCount;
			// With a recipient but no content, the confirm popup refuses the send.
			Game.Click(rw.mSendButton);     // no content: refused
			Assert.Equal("needInputContent", PopupManager.Instance.ComfirmPopup.mCannotDragDescLabel.text);
			Type(rw.mTitleInput, "Hi");
			Type(rw.mContentInput, "see you");
			Game.Click(rw.mSendButton);
			CSMailSend sent = Game.Sent<CSMailSend>(since);
			Assert.Equal(new[] { "Bob", "Hi", "see you" }, new[] { sent.To, sent.Title, sent.Content }.Select(Encoding.UTF8.GetString));
			// The send reply adds the mail to the sent list, which then shows it addressed to Bob.
			Push(new SCMailSendBack { Code = SCMailSendBack.ErrorCode.Success, Index = 9, Time = "12:05" }, () => RoleMailData.Instance.MailSendAllCount == 1);
			Assert.Equal("mailToBob", mail.mSendGrid.GetComponentsInChildren<UIMailItem>().Single(i => i.name == "000").mSrcLabel.text);
			UIManager.Instance.ShowUI(UIType.Main);
		}

		[Fact]
		public void ReportsReadDeleteShareAndClear()
		{
			Game.Boot();
			UIMail mail = UIManager.Instance.MailUI;
			FromMain(UIManager.Instance.MainUI.mMailButton);
			Game.Click(mail.mReportTabSprite);
			// Other tests may have added reports, so all later counts are relative to these.
			uint all = RoleMailData.Instance.ReportAllCount, unread = RoleMailData.Instance.ReportNotReadCount;   // other tests' reports
			// Report 3 takes the total to all + 1 and report 4 takes it to all + 2.
			for (uint i = 3; i <= 4; i++)
				Push(new SCReturnReport { Base = new packet.PBReportBase { Index = i, ReportType = PBReportType.ReportTypeReturn, From = B("HQ"), Time = "9:00" }, Info = B("troops back " + i) },
					() => RoleMailData.Instance.ReportAllCount == all + i - 2);
			Assert.Equal(unread + 2, RoleMailData.Instance.ReportNotReadCount);
			// Row 000 is the newest report, index 4.
			UIMailItem row = mail.mReportGrid.GetComponentsInChildren<UIMailItem>().Single(i => i.name == "000");
			Assert.Equal("titleReturnReport", row.mTitleLabel.text);

			int since = Game.SentCount;
			Game.Click(row.mItemSprite);
			Assert.Equal(4u, Game.Sent<CSReportRead>(since).Index);
			Assert.Equal("troops back 4", UIManager.Instance.ReturnReportUI.mContentLabel.text);
			Game.Click(UIManager.Instance.ReturnReportUI.mDeleteButton);
			Assert.Equal(4u, Game.Sent<CSReportDel>(since).Index);
			// Reading report 4 and deleting it leaves report 3 unread, so the totals end at all +
			// 1 and unread + 1.
			Assert.Equal(new uint[] { all + 1, unread + 1 }, new[] { RoleMailData.Instance.ReportAllCount, RoleMailData.Instance.ReportNotReadCount });

			PopupManager.Instance.SendReportPopup.ShowSendSelect(EReportType.ReportRecord, 3);
			Game.Click(PopupManager.Instance.SendReportPopup.mSendToGuildButton);
			// Sharing report 3 to the guild sends its index in CSArmyMailChat.
			Assert.Equal(3u, Game.Sent<CSArmyMailChat>(since).MailIdx);
			Assert.Equal("sendReportSuccess", LastTip());

			Game.Click(mail.mDeleteButton);
			Assert.Equal("clearAllReport", PopupManager.Instance.TwoButtonPopup.mDescLabel.text);
			// Confirming the clear sends CSReportClear and empties both the count and the grid.
			Game.Click(PopupManager.Instance.TwoButtonPopup.mComfirmButton);
			Game.Sent<CSReportClear>(since);
			Assert.Equal(0u, RoleMailData.Instance.ReportAllCount);
			Assert.Empty(mail.mReportGrid.GetComponentsInChildren<UIMailItem>());
			UIManager.Instance.ShowUI(UIType.Main);
		}

		[Fact]
		public void ChatInWorldAndPrivateChannels()
		{
			Game.Boot();
			UIChat chat = Chat();
			// Chat is closed first, so the message that follows raises the main screen's badge.
			Game.Click(chat.mCloseButton);          // the main screen counts what comes while chat is closed
			PBChatBase bob = new PBChatBase { ID = 2, Name = B("Bob"), Level = 3, Rank = 0, Vip = 0, Fight = 10, ArmyName = B(""), Time = "10:00", Head = 1 };
			UILabel badge = UIManager.Instance.MainUI.mChatTipsCountLabel;
			Push(new SCWorldCommonChat { Base = bob, Content = B("anyone?") }, () => badge.gameObject.activeSelf);
			Assert.Equal("1", badge.text);
			chat = Chat();
			int since = Game.SentCount;
			// An emoji code such as #001 goes to the server as typed.
			Say(chat, "hello #001");
			Assert.Equal("hello #001", Encoding.UTF8.GetString(Game.Sent<CSWorldCommonChat>(since).Content));
			Assert.Equal("", chat.mMsgLabel.text);
			// The row's content label holds only ": hi all", while the main screen shows the
			// sender's name with the text.
			Push(new SCWorldCommonChat { Base = bob, Content = B("hi all") }, () => LastRow(chat.mWorldTable) == ": hi all");
			Assert.Equal("Bob: hi all[-]", UIManager.Instance.MainUI.mChatMsgLabel.text);

			Game.Click(chat.mPrivateToggle);
			Type(chat.mToNameInput, "Bob");
			since = Game.SentCount;
			Say(chat, "psst");
			CSPrivateChatByName priv = Game.Sent<CSPrivateChatByName>(since);
			// A private message to a name sends the name and the content. The sender's own row
			// shows the recipient.
			Assert.Equal("Bob psst", Encoding.UTF8.GetString(priv.ToName) + " " + Encoding.UTF8.GetString(priv.Content));
			Assert.Equal("[ffffff]SaidToWho Bob psst[-]", LastRow(chat.mPrivateTable));
			Push(new SCPrivateChat { Base = bob, Content = B("ok") }, () => LastRow(chat.mPrivateTable) == "[ffffff]SaidToMe ok[-]");
			Game.Click(chat.mCloseButton);
			Assert.True(Game.TickUntil(() => !badge.gameObject.activeSelf, 60));   // read when opened
		}

		[Fact]
		public void ChatRulesLevelCooldownInputAndTrim()
		{
			Game.Boot();
			UIChat chat = Chat();
			// Waits out any cooldown another test's message left.
			Game.Tick(100);   // a cooldown left by another test ends
			int since = Game.SentCount;
			uint level = RoleBaseData.Instance.Level;
			// The level is put back right after the refused message.
			RoleBaseData.Instance.Level = 0;   // below ClientFormulaInfo.ChatReqRoleLvl (1)
			Say(chat, "early");
			Assert.Equal("WorldChatLvLimit", LastTip());
			RoleBaseData.Instance.Level = level;
			Say(chat, "one");
			// Only "one" goes out; "two" is refused by the cooldown.
			Say(chat, "two");                  // within SendChatReqTimeInterval (3 s)
			Assert.Equal("WorldChatTimeLimit", LastTip());
			Game.Tick(100);
			Say(chat, "three");
			// After the wait, "three" is sent, making two world messages since the snapshot.
			Assert.Equal("three", Encoding.UTF8.GetString(Game.Sent<CSWorldCommonChat>(since).Content));
			Assert.Equal(2, SentOf<CSWorldCommonChat>(since));

			Say(chat, "   ");
			Assert.Equal("cantSendEmpty", LastTip());
			Say(chat, "a badword");
			Assert.Equal("chatContainMask", PopupManager.Instance.ComfirmPopup.mCannotDragDescLabel.text);
			Game.Type(Game.PathOf(chat.mMsgInput), "ab[c]");          // brackets dropped
			// Ten wide characters count 20 bytes, which with "abc" makes 23, so the input keeps
			// "abc".
			Game.Type(Game.PathOf(chat.mMsgInput), "abc汉字汉字汉字汉字汉字");  // 23 bytes > 20: refused
			Assert.Equal("abc", chat.mMsgLabel.text);
			// Opening a private chat to the role's own name leads to a refusal, and the sent count
			// stays 2.
			chat.ShowPrivChat(ECloseChatGoto.Main, RoleBaseData.Instance.RoleName);
			Say(chat, "me");
			Assert.Equal("CantSaidToSelf", LastTip());
			Assert.Equal(2, SentOf<CSWorldCommonChat>(since) + SentOf<CSPrivateChatByName>(since));

			uint max = Config.ConfigManager.Instance.BaseFormulaConfig.GetInfo().MaxChatCount;
			// Pushes max + 1 system rows, each waited for. The table keeps max rows, so "news 0"
			// is dropped and "news 1" comes first.
			for (int i = 0; i <= max; i++)
				Push(new SCSysInfo { Content = B("news " + i), Time = "11:00", IsRun = false }, () => LastRow(chat.mWorldTable) == "[ffffff]news " + i + "[-]");
			UIChatItem[] rows = chat.mWorldTable.GetComponentsInChildren<UIChatItem>();
			Assert.Equal((int)max, rows.Length);
			Assert.Equal("[ffffff]news 1[-]", rows[0].mContentLabel.text);
			Game.Click(chat.mCloseButton);
		}

		[Fact]
		public void ContactsBlockListAndCustomerService()
		{
			Game.Boot();
			UIChat chat = Chat();
			PopupContacts contacts = PopupManager.Instance.ContactsPopup;
			PopupTwoButton confirm = PopupManager.Instance.TwoButtonPopup;
			PBChatBase eve = new PBChatBase { ID = 5, Name = B("Eve"), Level = 2, Rank = 0, Vip = 0, Fight = 1, ArmyName = B(""), Time = "10:00", Head = 1 };
			Push(new SCWorldCommonChat { Base = eve, Content = B("add me") }, () => LastRow(chat.mWorldTable) == ": add me");
			// Clicking the sender's area on the row opens the role-info popup.
			Game.Click(chat.mWorldTable.GetComponentsInChildren<UIChatItem>().Last().mRoleAreaSprite);
			Assert.Equal("Eve(Lv.2 Rank 0)", PopupManager.Instance.RoleInfoPopup.mNameLabel.text);
			Game.Click(PopupManager.Instance.RoleInfoPopup.mContactsButton);
			Game.Click(confirm.mComfirmButton);
			Assert.Equal("addContactsSuccess", LastTip());
			// The contact list is saved in PlayerPrefs, URL-escaped, with one name to a line.
			Assert.Contains("\nEve\n", WWW.UnEscapeURL(PlayerPrefs.GetString("PopupContacts_mAllContactsName")));

			Game.Click(chat.mToButton);     // pick a private recipient from the contacts
			Game.Click(contacts.mContactsGrid.GetComponentsInChildren<UIContactsItem>().Single(i => i.mRoleNameLabel.text == "Eve").mAddButton);
			Assert.Equal("Eve", chat.mToNameLabel.text);

			Game.Click(chat.mWorldTable.GetComponentsInChildren<UIChatItem>().Last().mRoleAreaSprite);
			Game.Click(PopupManager.Instance.RoleInfoPopup.mMaskButton);
			Game.Click(confirm.mComfirmButton);
			Assert.True(contacts.ExistsMaskName("Eve"));
			// The blocked message is pushed without a wait. The next pushed row is waited for, so
			// the blocked one is checked only after the later row has arrived.
			Game.Push(new SCWorldCommonChat { Base = eve, Content = B("spam") });
			Push(new SCSysInfo { Content = B("after"), Time = "11:00", IsRun = false }, () => LastRow(chat.mWorldTable) == "[ffffff]after[-]");
			Assert.DoesNotContain(": spam", chat.mWorldTable.GetComponentsInChildren<UIChatItem>().Select(i => i.mContentLabel.text));
			Game.Click(chat.mMaskButton);
			// Removing Eve from the block list needs a confirm too.
			Game.Click(contacts.mMaskGrid.GetComponentsInChildren<UIMaskItem>().Single(i => i.mRoleNameLabel.text == "Eve").mRemoveButton);
			Game.Click(confirm.mComfirmButton);
			Assert.False(contacts.ExistsMaskName("Eve"));
			Game.Click(contacts.mCloseButton);
			Game.Click(chat.mCloseButton);

			UIManager.Instance.ShowUI(UIType.Set);
			Game.Click(UIManager.Instance.SetUI.mContactCSButton);
			// The customer-service label shows the CustomerPhone of channel.json.
			Assert.Equal("000", UIManager.Instance.ContactCSUI.ContactLabel.text);   // channel.json CustomerPhone
			Game.Click(UIManager.Instance.ContactCSUI.CloseTF);
			PopupEditData edit = PopupManager.Instance.EditDataPopup;
			Game.Click(UIManager.Instance.SetUI.mEditDataButton);
			Type(edit.mNameSprite, "Tom");
			Type(edit.mQQSprite, "1234");
			int since = Game.SentCount;
			// A four-digit QQ is refused with a tip; six digits are accepted, and exactly one
			// CSFillContact goes out.
			Game.Click(edit.mComfirmButton);
			Assert.Equal("[ff0000]perfectDataTips[-]", LastTip());
			Type(edit.mQQSprite, "123456");
			Game.Click(edit.mComfirmButton);
			CSFillContact filled = Game.Sent<CSFillContact>(since);
			Assert.Equal("Tom 123456", Encoding.UTF8.GetString(filled.Name) + " " + Encoding.UTF8.GetString(filled.QQ));
			Assert.Equal(1, SentOf<CSFillContact>(since));
			Game.Click(UIManager.Instance.SetUI.mEditDataButton);      // reopened, it shows what was sent; a new name alone is sent too
			Assert.Equal("Tom", edit.mNameLabel.text);
			Type(edit.mNameSprite, "Ann");
			Game.Click(edit.mComfirmButton);
			Assert.Equal(2, SentOf<CSFillContact>(since));
			Assert.Equal("Ann", Encoding.UTF8.GetString(Game.Sent<CSFillContact>(since).Name));
			UIManager.Instance.ShowUI(UIType.Main);
		}

		[Fact]
		public void GmCommandsTypedIntoChat()
		{
			Game.Boot();
			UIChat chat = Chat();
			int since = Game.SentCount;
			// GM commands start with bit. gc sends a gold change of -100, and the input is cleared
			// as for chat.
			Say(chat, "bit gc -100");
			Assert.Equal(-100, Game.Sent<GMGoldChange>(since).Count);
			Assert.Equal("", chat.mMsgLabel.text);
			Say(chat, "bit sl 3 7");
			GMScieneSet science = Game.Sent<GMScieneSet>(since);
			Assert.Equal(new uint[] { 3, 7 }, new[] { science.Type, science.Lvl });
			Say(chat, "bit ls x");
			// ls with a non-numeric argument writes an error row into the world table and sends
			// nothing.
			Assert.StartsWith("[ffffff]使用命令[ls]失败, 错误的格式:bit ls x", LastRow(chat.mWorldTable));
			Say(chat, "bit zz");
			// An unknown command writes the list of commands into the world table.
			Assert.StartsWith("[ffffff]GM命令集合\nls ", LastRow(chat.mWorldTable));
			// None of these lines went out as world chat, and no level-set GM packet was sent.
			Assert.Equal(0, SentOf<CSWorldCommonChat>(since) + SentOf<GMLvlSet>(since));
			Game.Click(chat.mCloseButton);
		}

		[Fact]
		public void EmojiTextSplitsTextAndConfiguredEmoji()
		{
			Game.Boot();
			GameObject go = new GameObject("EmojiText");
			// The UISprite gives the label a width of 400.
			go.AddComponent<UISprite>().width = 400;
			Common.EmojiLabel emoji = go.AddComponent<Common.EmojiLabel>();
			emoji.TextLabelPrefab = new GameObject("Text").AddComponent<UILabel>().gameObject;
			emoji.EmojiSpritePrefab = new GameObject("Emoji").AddComponent<UISprite>().gameObject;
			// #001 becomes an emoji sprite, while the text on both sides becomes separate labels.
			emoji.EmojiText = "hi #001 and #999";   // #999 is no emoji row: shown as text
			Game.Tick(3);
			Transform[] parts = Enumerable.Range(0, go.transform.childCount).Select(go.transform.GetChild).ToArray();
			Assert.Equal(new[] { "hi ", " and ", "#999" }, parts.Select(t => t.GetComponent<UILabel>()).Where(l => l != null).Select(l => l.text));
			Assert.Equal("#001", parts.Select(t => t.GetComponent<UISprite>()).Single(s => s != null).spriteName);
			// The test objects and the two prefab objects are destroyed so they do not stay in the
			// scene.
			foreach (GameObject o in new[] { go, emoji.TextLabelPrefab, emoji.EmojiSpritePrefab })
				Object.Destroy(o);
		}
	}
}
