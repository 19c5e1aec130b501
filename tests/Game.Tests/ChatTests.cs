/*
 * Drives the chat panel and the friend lists through a GameRun with scripted server answers: the
 * world channel's history, a room list and a translation, or no answers at all. Tests push chat,
 * friend, block and gag messages with run.Push, tap panel buttons by child name with Tap, and read
 * the visible rows with Rows and the requests the client sent with run.Request. Message, Friend,
 * Apply and Long build the pushed protobuf messages, and FriendIds reads the friend manager's list
 * in order. Every test ends by asserting that Engine.Exceptions stayed empty.
 */
using System;
using System.Collections.Generic;
using net_pb;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class ChatTests : IDisposable
{
	/// <summary>
	/// The managers outlive a run: the alliance a test joined is left again, so the runs after it
	/// start without one, as the shipped world has it.
	/// </summary>
	public void Dispose()
	{
		Game.AlliancesMgr.AllianceDisMiss();
	}

	/// <summary>
	/// One finished world message from Ann (role 7, language "en"), room 30, and the translation of
	/// chat 1.
	/// </summary>
	const string History = @"{
		""10364"": [ { ""id"": 10364, ""type"": ""PBChatRecord"", ""body"": { ""message"": [
			{ ""chatId"": 1, ""type"": 1, ""role_id"": 7, ""role_name"": ""Ann"", ""content"": ""hello world"", ""lanuage"": ""en"", ""isfinsh"": true } ] } } ],
		""10352"": [ { ""id"": 10352, ""type"": ""S2CChatRoom"", ""body"": { ""rooms"": [ { ""roomId"": 30 } ] } } ],
		""62000"": [ { ""id"": 62000, ""type"": ""S2CTranslateText"", ""body"": { ""targetText"": ""bonjour le monde"", ""textId"": 1, ""textType"": 1 } } ]
	}";

	/// <summary>
	/// Returns the message text of each active row under the chat table, in child order; inactive
	/// rows are skipped.
	/// </summary>
	static List<string> Rows(ChatUI chat)
	{
		List<string> texts = new List<string>();
		foreach (Transform row in chat.ChatTable.transform)
		{
			if (row.gameObject.activeSelf)
			{
				texts.Add(row.GetComponent<Chating>().Message.text);
			}
		}
		return texts;
	}

	/// <summary>
	/// The sender's name is "P" followed by the role id, and the to value goes in chatToRole, which
	/// holds the private receiver or the room id.
	/// </summary>
	static PBChatMessage Message(long chatId, int type, long roleId, long to, string content, bool finished)
	{
		PBChatMessage message = new PBChatMessage();
		message.chatId = chatId;
		message.type = type;
		message.role_id = roleId;
		message.chatToRole = to;
		message.role_name = "P" + roleId;
		message.content = content;
		message.isfinsh = finished;
		return message;
	}

	static void Wait(GameRun run, Func<bool> done)
	{
		Assert.True(run.RunUntil(done));
	}

	/// <summary>
	/// A tap on one of the chat panel's buttons.
	/// </summary>
	static void Tap(ChatUI chat, string button)
	{
		UICamera.Click(chat.ChatPanel.transform.Find(button).gameObject);
	}

	[Fact]
	public void TheChatBarOpensTheWorldChannelAndTheCloseButtonBringsTheBarBack()
	{
		using (GameRun run = new GameRun(History))
		{
			ChatUI chat = WorldUIMain.Instance.chatui;
			// The world channel's history, which the client asks for on entering the game.
			Wait(run, () => Game.ChatMgr.WorldChatList.Count == 1);
			// Tapping the chat bar opens the panel on the world channel and hides the bar.
			UICamera.Click(chat.ChatTips);
			Assert.True(chat.ChatPanel.activeSelf);
			Assert.False(chat.ChatTips.activeSelf);
			Assert.Equal(ChatMgr.WORLD, Game.ChatMgr.type);
			Assert.Equal(new[] { "hello world" }, Rows(chat));

			Tap(chat, "CloseBtn");
			Assert.False(chat.ChatPanel.activeSelf);
			Assert.True(chat.ChatTips.activeSelf);
			// Once closed, the bar shows the latest world message as "name: content".
			Assert.Equal("Ann: hello world", chat.ChatTipsLabel.text);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void AMessageIsCopiedFromItsMenuTranslatedAndItsSendersPhotoOpensTheProfile()
	{
		using (GameRun run = new GameRun(History))
		{
			ChatUI chat = WorldUIMain.Instance.chatui;
			Wait(run, () => Game.ChatMgr.WorldChatList.Count == 1);
			UICamera.Click(chat.ChatTips);
			Chating row = chat.ChatTable.GetComponentInChildren<Chating>();
			UICamera.Click(row.MessageAll);
			// The message menu is looked up from the root because it is not one of the chat's own
			// children.
			ChatingManage menu = chat.transform.root.GetComponentInChildren<ChatingManage>();
			UICamera.Click(menu.transform.Find("CopyBtn").gameObject);
			Assert.Equal("hello world", GUIUtility.systemCopyBuffer);
			// Copying also closes the menu.
			Assert.False(menu.gameObject.activeSelf);

			// Another player's message has a translate button: the message's id and language are
			// sent, and the row shows the translation the server gives.
			UICamera.Click(row.TranslationBtn);
			C2STranslateText asked = run.Request<C2STranslateText>(C2S_ActionEnumEnum.C2S_TRANSLATE_TEXT);
			Assert.Equal(0, asked.type);
			Assert.Equal(1, asked.chatId);
			Assert.Equal("en", asked.language);
			// The row's text is swapped for the translation the scripted 62000 answer returns.
			Wait(run, () => row.Message.text == "bonjour le monde");

			UICamera.Click(row.PhotoAll);
			// The profile request carries 7, Ann's role id, and the other player's profile window
			// ends up on top of the window stack.
			Assert.Equal(7, run.Request<PBLongKeyValue>(C2S_ActionEnumEnum.C2S_SHOW_OTHER_ATTRIBUTE).key);
			Assert.IsType<RoleOtherAttrbute>(WorldUIMain.Instance.uiWindowsStack.Peek().MyComp);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void TheChatShowsWorldAllianceAndRoomMessagesAndSendsOne()
	{
		using (GameRun run = new GameRun(History))
		{
			ChatUI chat = WorldUIMain.Instance.chatui;
			UICamera.Click(chat.ChatTips);

			PBAlliance alliance = new PBAlliance();
			alliance.id = 9;
			alliance.name = "Fleet";
			// Joining alliance 9 first lets the alliance history that follows be kept in the
			// alliance list.
			run.Push(12011, alliance);
			PBChatRecord allianceRecord = new PBChatRecord();
			allianceRecord.message.Add(Message(2, 2, 8, 0, "hello alliance", true));
			run.Push(10351, allianceRecord);
			Wait(run, () => Game.ChatMgr.AllianceChatList.Count == 1);
			Tap(chat, "AllianceBtn");
			Assert.Equal(new[] { "hello alliance" }, Rows(chat));

			S2CChatRoomRecord roomRecord = new S2CChatRoomRecord();
			roomRecord.roomId = 30;
			roomRecord.record = new PBChatRecord();
			roomRecord.record.message.Add(Message(3, 3, 8, 30, "hello room", true));
			// Room 30 is the room the History answers list.
			run.Push(10358, roomRecord);
			Wait(run, () => Game.ChatMgr.GetChatList(ChatMgr.ROOM, 30).Count == 1);
			Tap(chat, "RoomBtn");
			Assert.Equal(new[] { "hello room" }, Rows(chat));
			// A room message pushed while the room tab is open is appended to the visible rows.
			run.Push(10350, Message(4, 3, 9, 30, "a new one", true));
			Wait(run, () => Game.ChatMgr.GetChatList(ChatMgr.ROOM, 30).Count == 2);
			Assert.Equal(new[] { "hello room", "a new one" }, Rows(chat));

			chat.ChatInput.value = "hi all";
			Tap(chat, "SendBtn");
			Wait(run, () => run.Sent(10350));
			PBChatMessage sent = run.Request<PBChatMessage>(10350);
			// Sent from the room tab, the message has type 3 and the room id 30 in chatToRole.
			Assert.Equal(3, sent.type);
			Assert.Equal(30, sent.chatToRole);
			Assert.Equal("hi all", sent.content);
			// The input is cleared once the message goes out.
			Assert.Equal("", chat.ChatInput.value);
			Tap(chat, "WorldBtn");
			Assert.Equal(new[] { "hello world" }, Rows(chat));
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void AnotherPlayersUnfinishedMessageIsHeldUntilItsWaitEndsOrItsFinishedCopyArrives()
	{
		using (GameRun run = new GameRun(History))
		{
			ChatUI chat = WorldUIMain.Instance.chatui;
			UICamera.Click(chat.ChatTips);
			run.Push(10350, Message(40, 1, 7, 0, "slow", false));
			// Chat 41 arrives unfinished and then finished; only chat 41's finished copy is shown,
			// while chat 40 is held back.
			run.Push(10350, Message(41, 1, 7, 0, "replaced", false));
			run.Push(10350, Message(41, 1, 7, 0, "replaced", true));
			// The list holds the history and chat 41, not the held chat 40.
			Wait(run, () => Game.ChatMgr.WorldChatList.Count == 2);
			Assert.Equal(new[] { "hello world", "replaced" }, Rows(chat));

			// Three seconds later the held message is shown at the end and the cache of held
			// messages is empty.
			Game.UpdateLocalServerTime(3f);
			run.RunFrames(1);
			Assert.Equal(new[] { "hello world", "replaced", "slow" }, Rows(chat));
			Assert.Empty(Game.ChatMgr.ChatCacheList);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void AnExpressionIsPickedAndSent()
	{
		using (GameRun run = new GameRun(History))
		{
			ChatUI chat = WorldUIMain.Instance.chatui;
			UICamera.Click(chat.ChatTips);
			chat.ChatInput.value = "hi";
			Tap(chat, "ExpressionBtn");
			Transform cells = ExpressionSelectUI.Instance.Parent.transform;
			// The emoticon panel shows three cells; the first adds "[#1#]" after the text already
			// typed.
			Assert.Equal(3, cells.childCount);
			UICamera.Click(cells.GetChild(0).gameObject);
			Assert.Equal("hi[#1#]", chat.ChatInput.value);

			Tap(chat, "SendBtn");
			Wait(run, () => run.Sent(10350));
			Assert.Equal("hi[#1#]", run.Request<PBChatMessage>(10350).content);
			// Sending also hides the emoticon panel.
			Assert.False(ExpressionSelectUI.Instance.gameObject.activeSelf);

			// Opened again, the emoticon panel goes with its back button.
			Tap(chat, "ExpressionBtn");
			Assert.True(ExpressionSelectUI.Instance.gameObject.activeSelf);
			UICamera.Click(ExpressionSelectUI.Instance.transform.Find("BackBtn").gameObject);
			Assert.False(ExpressionSelectUI.Instance.gameObject.activeSelf);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void FriendsAreListedInvitedAcceptedRejectedDeletedAndBlocked()
	{
		List<string> notices = new List<string>();
		Game.DisplayPromptCenterDelegate onNotice = delegate(int id, string text, int color) { notices.Add(text); };
		// No scripted answers: every friend and block message is pushed by the test.
		using (GameRun run = new GameRun())
		{
			Singleton<Game>.Instance.DisplayPromptCenterEvt += onNotice;
			S2CFriend friends = new S2CFriend();
			friends.friendInfo.Add(Friend(111, 100));
			friends.friendInfo.Add(Friend(112, 300));
			friends.receive.Add(Apply(113));
			friends.send.Add(Apply(114));
			run.Push(10600, friends);
			Wait(run, () => Game.FriendMgr.FriendList.Count == 3);
			// Friends come ordered by power from high to low (112 with 300, then 111 with 100),
			// with 5001 after them.
			Assert.Equal(new long[] { 112, 111, 5001 }, FriendIds());

			// Unread counts for the two players who become friends next.
			S2CChatCountList counts = new S2CChatCountList();
			counts.counts.Add(new PBLongIntKeyValue { key = 113, value = 1 });
			counts.counts.Add(new PBLongIntKeyValue { key = 114, value = 1 });
			run.Push(10340, counts);
			run.Push(10604, Apply(115));
			run.Push(10603, Apply(116));
			run.Push(10605, Friend(113, 200));
			run.Push(10606, Friend(114, 50));
			Wait(run, () => Game.FriendMgr.FriendList.Count == 5);
			// 113 (200) and 114 (50) slot into the power order.
			Assert.Equal(new long[] { 112, 113, 111, 114, 5001 }, FriendIds());
			run.Push(10607, Long(115));
			run.Push(10608, Long(116));
			// The pushes for 115 and 116 empty both invite lists.
			Wait(run, () => Game.FriendMgr.YaoqingList.Count == 0);
			Assert.Empty(Game.FriendMgr.BeiyaoqingList);

			run.Push(10609, Long(111));
			S2CFriendBlock block = new S2CFriendBlock();
			block.roleId = 112;
			block.name = "Bob";
			block.allianceTag = "";
			run.Push(10611, block);
			Wait(run, () => Game.FriendMgr.BlockList.Count == 1);
			// 111 is removed and the blocked 112 leaves the friend list for the block list.
			Assert.Equal(new long[] { 113, 114, 5001 }, FriendIds());
			Assert.Contains("You blocked Bob", notices);

			ChatBlockManage manage = (ChatBlockManage)WorldUIMain.Instance.OpenWindowsBase("Prefabs/Chat/ChatBlockManage");
			manage.Init();
			Transform row = manage.BlockTable.transform.GetChild(0);
			Assert.Equal("Bob", row.GetComponentInChildren<UILabel>(true).text);
			// Tapping the block row sends an unblock request for 112; the echoed 10613 then clears
			// the block list, hides the row and shows the empty-list label.
			UICamera.Click(row.gameObject);
			Wait(run, () => run.Sent(10613));
			Assert.Equal(112, run.Request<PBLong>(10613).value);
			run.Push(10613, Long(112));
			Wait(run, () => Game.FriendMgr.BlockList.Count == 0);
			Assert.False(row.gameObject.activeSelf);
			Assert.True(manage.NoBlockLab.gameObject.activeSelf);
			Singleton<Game>.Instance.DisplayPromptCenterEvt -= onNotice;
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void APrivateMessageRaisesTheUnreadCountAndOpeningTheChatReadsIt()
	{
		using (GameRun run = new GameRun())
		{
			S2CFriend friends = new S2CFriend();
			friends.friendInfo.Add(Friend(121, 10));
			run.Push(10600, friends);
			S2CChatCountList counts = new S2CChatCountList();
			PBLongIntKeyValue count = new PBLongIntKeyValue();
			count.key = 121;
			count.value = 2;
			counts.counts.Add(count);
			run.Push(10340, counts);
			Wait(run, () => Game.ChatMgr.Count.ContainsKey(121));
			// The unread total comes from the counts message: 2 for friend 121.
			Assert.Equal(2, Game.ChatMgr.ContactChatCount);

			run.Push(10350, Message(60, 4, 121, 5001, "psst", true));
			Wait(run, () => Game.FriendMgr.FriendChatList[121].Count == 1);
			// A private message (type 4) from 121 to 5001 raises the total to 3.
			Assert.Equal(3, Game.ChatMgr.ContactChatCount);
			ChatUI chat = WorldUIMain.Instance.chatui;
			chat.OpenChat(ChatMgr.FRIEND, 121);
			// Opening the chat with 121 reads all of its messages and drops the total to 0.
			Assert.Equal(0, Game.ChatMgr.ContactChatCount);
			Assert.Equal(new[] { "psst" }, Rows(chat));
			run.Push(10350, Message(61, 4, 121, 5001, "still there?", true));
			Wait(run, () => Game.FriendMgr.FriendChatList[121].Count == 2);
			// A message arriving while that chat is open is shown at once and leaves the total at
			// 0.
			Assert.Equal(0, Game.ChatMgr.ContactChatCount);
			Assert.Equal(new[] { "psst", "still there?" }, Rows(chat));
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void AGaggedPlayerSeesTheGagPanelSendsNothingAndTheBanRunsOut()
	{
		using (GameRun run = new GameRun())
		{
			ChatUI chat = WorldUIMain.Instance.chatui;
			UICamera.Click(chat.ChatTips);
			PBInt until = new PBInt();
			// Gagged until 4 s past the current server time, divided by 1000 as an int.
			until.value = (int)(Game.GetServerTimeSeconds() / 1000) + 4;
			run.Push(10118, until);
			Wait(run, () => Singleton<Game>.Instance.ClientRoleInfo.next_talking_time == until.value);
			Assert.True(chat.Gag.gameObject.activeSelf);
			run.RunFrames(1);
			// One frame is enough for the gag panel to fill its end time label.
			Assert.NotEqual("", chat.Gag.EndTimeLab.text);

			chat.ChatInput.value = "let me talk";
			Tap(chat, "SendBtn");
			// A bounded run without asserting on the result; nothing is sent and the typed text
			// stays in the input.
			run.RunUntil(() => run.Sent(10350), 20);
			Assert.False(run.Sent(10350));
			Assert.Equal("let me talk", chat.ChatInput.value);

			// After 150 frames the gag has run out: the panel hides and next_talking_time is reset
			// to 0, so the kept text can now be sent.
			run.RunFrames(150);
			Assert.False(chat.Gag.gameObject.activeSelf);
			Assert.Equal(0, Singleton<Game>.Instance.ClientRoleInfo.next_talking_time);
			Tap(chat, "SendBtn");
			Wait(run, () => run.Sent(10350));
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void NothingIsSentForBlankTextOrToTheAllianceWithoutAnAlliance()
	{
		using (GameRun run = new GameRun())
		{
			// The 12013 message leaves the alliance, so AllianceState turns false.
			run.Push(12013, new PBInt());
			Wait(run, () => !Game.AlliancesMgr.AllianceState);
			ChatUI chat = WorldUIMain.Instance.chatui;
			UICamera.Click(chat.ChatTips);
			// Whitespace-only text is not sent, nor is text on the alliance tab without an
			// alliance; the input keeps what was typed.
			chat.ChatInput.value = "   ";
			Tap(chat, "SendBtn");
			Tap(chat, "AllianceBtn");
			chat.ChatInput.value = "anyone?";
			Tap(chat, "SendBtn");
			run.RunUntil(() => run.Sent(10350), 20);
			Assert.False(run.Sent(10350));
			Assert.Equal("anyone?", chat.ChatInput.value);
			Assert.Empty(Engine.Exceptions);
		}
	}

	/// <summary>
	/// A friend named "F" followed by the role id, with the given power, which decides the list
	/// order.
	/// </summary>
	static S2CFriendInfo Friend(long roleId, long power)
	{
		S2CFriendInfo friend = new S2CFriendInfo();
		friend.role_id = roleId;
		friend.name = "F" + roleId;
		friend.power = power;
		return friend;
	}

	static S2CFriendApply Apply(long roleId)
	{
		S2CFriendApply apply = new S2CFriendApply();
		apply.invite_id = roleId;
		return apply;
	}

	static PBLong Long(long value)
	{
		PBLong message = new PBLong();
		message.value = value;
		return message;
	}

	/// <summary>
	/// Lists the role ids of the friend manager's list in its current order.
	/// </summary>
	static List<long> FriendIds()
	{
		List<long> ids = new List<long>();
		foreach (S2CFriendInfo friend in Game.FriendMgr.FriendList)
		{
			ids.Add(friend.role_id);
		}
		return ids;
	}
}
