using System;
using System.Collections.Generic;
using net_pb;
using UnityEngine;
using Xunit;

/// <summary>
/// The mailbox, run from the program's start (GameRun). The shipped world gives
/// the counts of groups 1 (3 mails, 2 unread) and 3 (1 unread) on entering the game, and the mails
/// of system group 1: 11 unread, 12 unread with a reward, 13 read. The group screen (MailGroupUI)
/// lists the groups; a tap on one opens its mail list (MailUI) above it.
/// </summary>
[Collection("Engine")]
public class MailTests
{
	const string MailWorld = @"{ ""10404"": [ { ""id"": 10404, ""type"": ""S2CMaillInfo"", ""body"": { ""id"": 11, ""group"": 1, ""branch_type"": 1, ""state"": 1, ""content"": ""Hello"" } } ],
		""10420"": [ { ""id"": 10420, ""type"": ""S2CReadMailInfos"", ""body"": { ""id"": [ 11 ] } } ],
		""10421"": [ { ""id"": 10421, ""type"": ""S2CRewardMailInfos"", ""body"": { ""id"": [ 12 ], ""rewards"": [ { ""type"": 1, ""arg1"": 1001, ""arg2"": 2 } ] } } ] }";

	/// <summary>
	/// The rows the group screen shows.
	/// </summary>
	static List<MailGroupList> GroupRows(MailGroupUI groups)
	{
		return new List<MailGroupList>(groups.GroupGrid.GetComponentsInChildren<MailGroupList>()).FindAll(r => r.gameObject.activeSelf);
	}

	/// <summary>
	/// A tap on the bottom bar's mail button: the group screen.
	/// </summary>
	static MailGroupUI OpenMailbox(GameRun run)
	{
		UICamera.Click(WorldUIMain.Instance.BottomUI.transform.Find("MailBtn").gameObject);
		Assert.True(run.RunUntil(() => MailGroupUI.Instance != null && MailGroupUI.Instance.gameObject.activeInHierarchy));
		run.RunFrames(10);
		return MailGroupUI.Instance;
	}

	/// <summary>
	/// The group screen, then a tap on the row of group 1.
	/// </summary>
	static MailUI OpenGroup(GameRun run)
	{
		OpenMailbox(run);
		return TapSystemGroup(run);
	}

	static MailUI TapSystemGroup(GameRun run, int rows = 3)
	{
		UICamera.Click(GroupRows(MailGroupUI.Instance).Find(r => r.GroupNameLab.text == "System mail").gameObject);
		MailUI mail = MailUI.Instance;
		run.RunUntil(() => Rows(mail).Count == rows);
		run.RunFrames(2);
		return mail;
	}

	static List<MailList> Rows(MailUI mail)
	{
		List<MailList> rows = new List<MailList>(mail.MailListParents.GetComponentsInChildren<MailList>());
		rows.Sort((a, b) => a.MailId.CompareTo(b.MailId));
		return rows;
	}

	/// <summary>
	/// A tap on one of the mail list's bottom buttons (DeleteBtn, GetAllBtn, SeleteAllBtn,
	/// OpenAllBtn).
	/// </summary>
	static void Tap(MailUI mail, string button)
	{
		UICamera.Click(mail.BottomBtnPanel.transform.Find(button).gameObject);
	}

	static GameRun Start(string world = MailWorld)
	{
		// A fresh program's mailbox: the static manager keeps an earlier run's groups.
		Game.MailMgr = new MailMgr();
		GameRun run = new GameRun(world);
		Engine.Exceptions.Clear();
		return run;
	}

	static void ClickOK(GameRun run)
	{
		UIEventListener box = Array.Find(WorldUIMain.Instance.CenterCityUI.GetComponentsInChildren<UIEventListener>(), l => l.name == "OKBtn");
		UICamera.Click(box.gameObject);
	}

	[Fact]
	public void TheGroupScreenListsTheGroupsWithTheirUnreadCounts()
	{
		using (GameRun run = Start())
		{
			MailGroupUI groups = OpenMailbox(run);
			List<MailGroupList> rows = GroupRows(groups);
			Assert.Equal(new[] { "System mail", "Player mail" }, rows.ConvertAll(r => r.GroupNameLab.text).ToArray());
			Assert.Equal(new[] { "2", "1" }, rows.ConvertAll(r => r.NotCountLab.text).ToArray());
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void TheBattleTipOpensTheMailbox()
	{
		using (GameRun run = Start())
		{
			run.Push(S2C_ActionEnumEnum.S2C_FIGHT_SCRIPT_ID, new PBArg3());
			UICamera.Click(WorldUIMain.Instance.BattleTips[0].gameObject);
			Assert.True(run.RunUntil(() => MailGroupUI.Instance != null && MailGroupUI.Instance.gameObject.activeInHierarchy));
			Assert.Equal(2, GroupRows(MailGroupUI.Instance).Count);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void TheDeleteAllAnswerShowsItsNotice()
	{
		using (GameRun run = Start())
		{
			GameRun.WithMessages(shown =>
			{
				run.Push(S2C_ActionEnumEnum.S2C_MAIL_DElETEALL_RESP, new PBLongs());
				Assert.Equal(new List<int> { 76 }, shown);
			});
		}
	}

	[Fact]
	public void TheMailScreenListsTheServersMailsByGroup()
	{
		using (GameRun run = Start())
		{
			MailUI mail = OpenGroup(run);
			PBIntLongKeyValue asked = run.Request<PBIntLongKeyValue>(C2S_ActionEnumEnum.C2S_MAIL);
			Assert.Equal(1, asked.key);
			Assert.Equal(0, asked.value);
			Assert.Equal("System mail", mail.MailGroupTypeLab.text);
			List<MailList> rows = Rows(mail);
			Assert.Equal(new long[] { 11, 12, 13 }, rows.ConvertAll(r => r.MailId).ToArray());
			Assert.Equal("System notice", rows[0].LabSub.text);
			Assert.Equal("System", rows[0].LabName.text);
			// Unread mails carry the unread mark, the one with a reward the gift mark too.
			Assert.True(rows[0].MailStateFlag.gameObject.activeSelf);
			Assert.False(rows[0].MailGiftFlag.gameObject.activeSelf);
			Assert.True(rows[1].MailGiftFlag.gameObject.activeSelf);
			Assert.False(rows[2].MailStateFlag.gameObject.activeSelf);

			// The list opens in select mode, each row with its tick box; the operate button leaves
			// it (the tick boxes go) and the other one goes back to it.
			Assert.True(rows.TrueForAll(r => r.GouXuanToggle.gameObject.activeSelf));
			UICamera.Click(mail.OperateCloseObj);
			Assert.True(rows.TrueForAll(r => !r.GouXuanToggle.gameObject.activeSelf));
			Assert.True(mail.OperateOpenObj.activeSelf);
			UICamera.Click(mail.OperateOpenObj);
			Assert.True(rows.TrueForAll(r => r.GouXuanToggle.gameObject.activeSelf));
			Assert.True(mail.OperateCloseObj.activeSelf);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void TheMailScreensCloseWithTheirButtons()
	{
		using (GameRun run = Start())
		{
			MailGroupUI groups = OpenMailbox(run);
			MailUI mail = TapSystemGroup(run);
			UICamera.Click(mail.transform.Find("CloseBtn").gameObject);
			run.RunFrames(30);
			Assert.False(mail.gameObject.activeSelf);
			Assert.True(groups.gameObject.activeSelf);

			// Back on the group screen, a group already received is listed again from what the
			// client holds.
			Assert.Same(mail, TapSystemGroup(run));
			Assert.Single(run.Server.Received.FindAll(r => r.Code == C2S_ActionEnumEnum.C2S_MAIL));
			Assert.Equal(3, Rows(mail).Count);
			UICamera.Click(mail.transform.Find("CloseBtn").gameObject);
			run.RunFrames(30);

			// The compose panel with a draft asks first; once confirmed the draft goes.
			UICamera.Click(groups.transform.Find("WriteBtn").gameObject);
			run.RunFrames(2);
			MailSend send = (MailSend)WorldUIMain.Instance.uiPanelStack.Peek().MyComp;
			send.SubLab.value = "Hi";
			UICamera.Click(send.transform.Find("CloseBtn").gameObject);
			Transform camera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("MyUI")).transform;
			UICamera.Click(camera.GetChild(camera.childCount - 1).Find("OKBtn").gameObject);
			run.RunFrames(30);
			Assert.False(send.gameObject.activeSelf);
			Assert.Equal(string.Empty, Game.MailMgr.MailSendSub);

			UICamera.Click(groups.transform.Find("CloseBtn").gameObject);
			run.RunFrames(30);
			Assert.False(groups.gameObject.activeSelf);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void AMailIsOpenedAndMarkedRead()
	{
		using (GameRun run = Start())
		{
			MailUI mail = OpenGroup(run);
			MailList row = Rows(mail)[0];
			UICamera.Click(row.gameObject);
			Assert.True(run.RunUntil(() => row.MailState == 1));
			Assert.Equal(11, run.Request<PBLong>(C2S_ActionEnumEnum.C2S_MAIL_OPEN).value);
			Assert.False(row.MailStateFlag.gameObject.activeSelf);
			Assert.Equal("Hello", Game.MailMgr.CurOpenMail.content);
			Assert.Equal(1, Game.MailMgr.GetGroupNotCountByType(1, 0));
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void TheUnreadMailsAreOpenedAndTheirRewardsClaimedAllAtOnce()
	{
		using (GameRun run = Start())
		{
			MailUI mail = OpenGroup(run);
			MailList row = Rows(mail)[1];
			Tap(mail, "GetAllBtn");
			Assert.True(run.RunUntil(() => !row.HaveReward));
			C2SMailIds asked = run.Request<C2SMailIds>(C2S_ActionEnumEnum.C2S_MAIL_MULTIPLE_REWARD);
			Assert.Equal(new List<long> { 12 }, asked.ids);
			Assert.Equal(1, asked.type);
			Assert.Equal(1, row.MailState);
			Assert.False(row.MailGiftFlag.gameObject.activeSelf);
			Assert.False(row.MailStateFlag.gameObject.activeSelf);
			Assert.Equal(1, Game.MailMgr.GetGroupNotCountByType(1, 0));

			// The unread mail without a reward, 11, is opened with the open-all button.
			MailList unread = Rows(mail)[0];
			Tap(mail, "OpenAllBtn");
			Assert.True(run.RunUntil(() => unread.MailState == 1));
			asked = run.Request<C2SMailIds>(C2S_ActionEnumEnum.C2S_MAIL_MULTIPLE_READ);
			Assert.Equal(new List<long> { 11 }, asked.ids);
			Assert.Equal(1, asked.type);
			Assert.False(unread.MailStateFlag.gameObject.activeSelf);
			Assert.Equal(0, Game.MailMgr.GetGroupNotCountByType(1, 0));
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void WithoutAMailToClaimOrOpenNothingIsSent()
	{
		string world = @"{ ""10400"": [ { ""id"": 10400, ""type"": ""S2CGroupMail"", ""body"": { ""mails"": [
			{ ""id"": 11, ""group"": 1, ""branch_type"": 1, ""state"": 1 },
			{ ""id"": 12, ""group"": 1, ""branch_type"": 1, ""state"": 1 },
			{ ""id"": 13, ""group"": 1, ""branch_type"": 1, ""state"": 1 } ] } } ] }";
		using (GameRun run = Start(world))
		{
			MailUI mail = OpenGroup(run);
			GameRun.WithMessages(shown =>
			{
				Tap(mail, "GetAllBtn");
				Tap(mail, "OpenAllBtn");
				Assert.Equal(new List<int> { -127037, -127038 }, shown);
			});
			run.RunFrames(10);
			Assert.False(run.Sent(C2S_ActionEnumEnum.C2S_MAIL_MULTIPLE_REWARD));
			Assert.False(run.Sent(C2S_ActionEnumEnum.C2S_MAIL_MULTIPLE_READ));
		}
	}

	/// <summary>
	/// The server's part of the count-th delete request: the ids asked for are deleted.
	/// </summary>
	static List<long> ServerDeletes(GameRun run, int count)
	{
		Assert.True(run.RunUntil(() => run.Server.Received.FindAll(r => r.Code == C2S_ActionEnumEnum.C2S_MAIL_DELETE).Count == count));
		C2SMailIds asked = run.Request<C2SMailIds>(C2S_ActionEnumEnum.C2S_MAIL_DELETE);
		PBLongs deleted = new PBLongs();
		deleted.ids.AddRange(asked.ids);
		run.Push(S2C_ActionEnumEnum.S2C_MAIL_DELETE_RESP, deleted);
		return asked.ids;
	}

	[Fact]
	public void MailsAreDeletedOneByOneAndAllAtOnce()
	{
		using (GameRun run = Start())
		{
			MailUI mail = OpenGroup(run);
			List<MailList> rows = Rows(mail);

			// The unread 11 and 12 are read first (opened, reward claimed).
			UICamera.Click(rows[0].gameObject);
			Tap(mail, "GetAllBtn");
			Assert.True(run.RunUntil(() => rows[0].MailState == 1 && rows[1].MailState == 1));

			// One: mail 13 is ticked and deleted once confirmed.
			UICamera.Click(rows[2].GouXuanToggle.gameObject);
			Tap(mail, "DeleteBtn");
			ClickOK(run);
			Assert.Equal(new List<long> { 13 }, ServerDeletes(run, 1));
			Assert.True(run.RunUntil(() => !rows[2].gameObject.activeSelf));
			Assert.Equal(2, Game.MailMgr.GetGroupCountByType(1, 0));

			// All: the other two are ticked together; the emptied group is dropped and its list
			// closes.
			Tap(mail, "SeleteAllBtn");
			Tap(mail, "DeleteBtn");
			ClickOK(run);
			Assert.Equal(new List<long> { 11, 12 }, ServerDeletes(run, 2));
			Assert.True(run.RunUntil(() => !Game.MailMgr.CheckGroupListContainKey(1, 0)));
			run.RunFrames(30);
			Assert.False(mail.gameObject.activeSelf);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void MailsBeyondTheFirstTenAreLoadedByTheLoadMoreRow()
	{
		// Group 1 holds 12 mails, one unread; the server sends the first ten (1 to 10, read) when
		// the group is opened and the other two (11 unread, 12) when more are asked for.
		List<string> first = new List<string>();
		for (int id = 1; id <= 10; id++)
		{
			first.Add(@"{ ""id"": " + id + @", ""group"": 1, ""branch_type"": 1, ""state"": 1, ""time"": " + (1780000000 - id) + " }");
		}
		string world = @"{ ""10400"": [ { ""id"": 10400, ""type"": ""S2CGroupMail"", ""body"": { ""mails"": [ " + string.Join(", ", first) + @" ] } } ],
			""10410"": [ { ""id"": 10410, ""type"": ""S2CGroupMail"", ""body"": { ""mails"": [
				{ ""id"": 11, ""group"": 1, ""branch_type"": 1, ""state"": 0, ""time"": 1779000000 },
				{ ""id"": 12, ""group"": 1, ""branch_type"": 1, ""state"": 1, ""time"": 1778000000 } ] } } ] }";
		using (GameRun run = Start(world))
		{
			S2CMailNoReadNum counts = new S2CMailNoReadNum();
			PBMailGroupNum count = new PBMailGroupNum();
			count.group = 1;
			count.num = 12;
			count.noReadNum = 1;
			counts.groups.Add(count);
			run.Push(S2C_ActionEnumEnum.S2C_MAIL_INIT, counts);
			OpenMailbox(run);
			MailUI mail = TapSystemGroup(run, 10);
			Assert.Equal(10, Rows(mail).Count);
			// The load-more row, marked: an unread mail is among those not loaded.
			Assert.True(mail.LoadMoreLabel.activeSelf);
			Assert.True(mail.LoadMoreNotSpr.gameObject.activeSelf);

			UICamera.Click(mail.LoadMoreLabel);
			C2SMailLoadMore asked = run.Request<C2SMailLoadMore>(C2S_ActionEnumEnum.C2S_MAIL_LOAD_MORE);
			Assert.Equal(new long[] { 1, 0, 10 }, new long[] { asked.groupId, asked.argId, asked.count });
			Assert.True(run.RunUntil(() => Rows(mail).Count == 12));
			Assert.Equal(12, Game.MailMgr.GetGroupCountByType(1, 0));
			Assert.False(mail.LoadMoreLabel.activeSelf);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void AnUnreadMailIsNotDeleted()
	{
		using (GameRun run = Start())
		{
			MailUI mail = OpenGroup(run);
			UICamera.Click(Rows(mail)[0].GouXuanToggle.gameObject);
			GameRun.WithMessages(shown =>
			{
				Tap(mail, "DeleteBtn");
				Assert.Equal(new List<int> { -11215 }, shown);
			});
			run.RunFrames(10);
			Assert.False(run.Sent(C2S_ActionEnumEnum.C2S_MAIL_DELETE));
		}
	}

	[Fact]
	public void AMailIsWrittenAndSent()
	{
		using (GameRun run = Start())
		{
			// The mailbox's write button: the compose panel, empty.
			UICamera.Click(OpenMailbox(run).transform.Find("WriteBtn").gameObject);
			run.RunFrames(2);
			MailSend send = (MailSend)WorldUIMain.Instance.uiPanelStack.Peek().MyComp;
			Assert.True(send.gameObject.activeInHierarchy);
			Assert.Equal(new[] { "", "", "" }, new[] { send.AddresseeName.value, send.SubLab.value, send.DecLab.value });
			send.AddresseeName.value = "Ally";
			send.SubLab.value = "Hi";
			send.DecLab.value = "Hello there";
			UICamera.Click(send.transform.Find("SendBtn").gameObject);
			C2SMailSend asked = run.Request<C2SMailSend>(C2S_ActionEnumEnum.C2S_MAIL_SEND);
			Assert.Equal(new[] { "Ally", "Hi", "Hello there" }, new[] { asked.to, asked.title, asked.content });

			// The server's answer: the mail sent is kept in its group, the recipient becomes a
			// contact, the draft is cleared and the panel closes.
			S2CMaillInfo sent = new S2CMaillInfo();
			sent.id = 21;
			sent.group = 3;
			sent.branch_type = 9999;
			sent.state = 1;
			run.Push(S2C_ActionEnumEnum.S2C_MAIL_SEND_RESP, sent);
			Assert.True(run.RunUntil(() => Game.MailMgr.MailLinkMan.Contains("Ally")));
			Assert.Equal(2, Game.MailMgr.GetGroupCountByType(3, 0));
			Assert.Equal(string.Empty, Game.MailMgr.MailSendSub);
			run.RunFrames(30);
			Assert.False(send.gameObject.activeSelf);
			Assert.Empty(Engine.Exceptions);
		}
	}
}
