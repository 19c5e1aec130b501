/*
 * Drives the game's account, More-screen, freshman-guide, sound-setting, exchange-code,
 * resource-row and role-photo screens end to end through simulated taps on a GameRun. Each test
 * clears Engine.Exceptions first and asserts it is empty at the end. GameRun is given canned
 * server messages as a JSON world string, and the tests read back the requests the client sent
 * with run.Request, run.Sent and the Received list. ClickEntry and OpenAccount are shared helpers:
 * they open a More-screen entry and return the window that ends up on top of WorldUIMain's window
 * stack. Settings that outlive a run, such as PlayerPrefs, Game singleton fields and event
 * handlers, are put back in finally blocks or at the end of a test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using BattleWarShip.SDK;
using net_pb;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests in the one xUnit collection named Engine never run in parallel, which matters because the
/// engine's state is static and shared by every run.
/// </summary>
[Collection("Engine")]
public class AccountTests
{
	// A tap on the More screen's account entry: the account window.
	static AccountUIPanel OpenAccount(GameRun run)
	{
		ClickEntry(run, MoreTests.OpenMore(run), 10);
		// The window is taken from the top of the stack after the click, so the cast throws if
		// some other window was opened last.
		return (AccountUIPanel)WorldUIMain.Instance.uiWindowsStack.Peek().MyComp;
	}

	[Fact]
	public void TheAccountIsBoundUnboundAndSwitchedThroughTheSignIn()
	{
		// Each key holds a list of typed messages with their bodies. The account-change answer
		// names server S2, role Bob and level 7, and these return in the switch question further
		// down.
		string world = @"{ ""50120"": [ { ""id"": 50124, ""type"": ""S2CAccountName"", ""body"": { ""name"": ""Ann FB"" } },
				{ ""id"": 50125, ""type"": ""S2CAccountTypeInfo"", ""body"": { ""type"": 4 } } ],
			""50126"": [ { ""id"": 50126, ""type"": ""S2CAccountTypeInfo"", ""body"": { ""type"": 4 } } ],
			""50123"": [ { ""id"": 50123, ""type"": ""S2CAccountChange"", ""body"": { ""result"": 1, ""serverName"": ""S2"", ""roleName"": ""Bob"", ""roleLevel"": 7 } } ] }";
		using (GameRun run = new GameRun(world))
		{
			// Clearing first means the final Assert.Empty sees only exceptions raised during this
			// test.
			Engine.Exceptions.Clear();
			AccountUIPanel account = OpenAccount(run);
			Assert.Equal("Bind Facebook", account.FBBoundBtnLabel.text);
			Assert.True(account.TipLabelObj.activeSelf);
			// The sign-in answers "not signed in": nothing is bound.
			UICamera.Click(account.FBBoundBtn.gameObject);
			Assert.True(RoleTests.NotSent(run, C2S_ActionEnumEnum.C2S_ACCOUNT_BIND));

			// From here the Facebook sign-in succeeds with this token and user, and the bind
			// request is expected to carry both, with type 4.
			SignInService.SetFacebookUser("fb-token", "fb-user");
			UICamera.Click(account.FBBoundBtn.gameObject);
			Assert.True(run.RunUntil(() => account.FBBoundBtnLabel.text == "Unbind Facebook"));
			C2SAccountAuth bind = run.Request<C2SAccountAuth>(C2S_ActionEnumEnum.C2S_ACCOUNT_BIND);
			Assert.Equal(4, bind.type);
			Assert.Equal("fb-user", bind.userId);
			Assert.Equal("fb-token", bind.accountToken);
			// FaceBookIsBind is kept as the string "1" or "0", not a bool.
			Assert.Equal("1", Singleton<Game>.Instance.FaceBookIsBind);
			Assert.Equal("Ann FB", account.BindNameLabel.text);
			Assert.False(account.TipLabelObj.activeSelf);
			// Twitter is refused while Facebook is bound: its sign-in is not even asked.
			SignInService.SetTwitterSession(new TwitterKit.Unity.TwitterSession(5, null));
			UICamera.Click(account.TwitterBoundBtn.gameObject);
			// The check relies on the session set just above still being handed out by
			// TwitterLogin after the click.
			Assert.NotNull(SignInService.TwitterLogin());

			// Unbinding asks first: the question can be cancelled, or the panel closed under it.
			UICamera.Click(account.FBBoundBtn.gameObject);
			Assert.True(account.WarningWindows.activeSelf);
			Assert.Equal("Unbind this account?", account.WarningDes.text);
			UICamera.Click(account.WarningWindows.transform.Find("CancelBtn").gameObject);
			Assert.False(account.WarningWindows.activeSelf);
			// The second click reopens the question, and this time the panel itself is closed
			// while it is showing.
			UICamera.Click(account.FBBoundBtn.gameObject);
			UICamera.Click(account.CloseBtnObj);
			Assert.True(run.RunUntil(() => !account.gameObject.activeSelf));
			Assert.True(RoleTests.NotSent(run, C2S_ActionEnumEnum.C2S_ACCOUNT_TYPE_UNBIND));
			// Opened again and confirmed, the server's answer shows the bind button again.
			account = OpenAccount(run);
			Assert.False(account.WarningWindows.activeSelf);
			UICamera.Click(account.FBBoundBtn.gameObject);
			UICamera.Click(account.NormalBtn);
			Assert.True(run.RunUntil(() => account.FBBoundBtnLabel.text == "Bind Facebook"));
			// The unbind request carries only the account type, here 4, in a PBInt.
			Assert.Equal(4, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_ACCOUNT_TYPE_UNBIND).value);
			Assert.Equal("0", Singleton<Game>.Instance.FaceBookIsBind);
			Assert.True(account.TipLabelObj.activeSelf);

			// With nothing bound, a new game warns that progress is lost and offers to bind first.
			UICamera.Click(account.transform.Find("NewGameBtn").gameObject);
			// In this warning the NormalBtn confirm is hidden, and GoBindBtn is the way out, which
			// closes the warning.
			Assert.Equal("Not bound: progress will be lost", account.WarningDes.text);
			Assert.False(account.NormalBtn.activeSelf);
			UICamera.Click(account.GoBindBtn);
			Assert.False(account.WarningWindows.activeSelf);

			// With nothing bound, switching only warns; its OK signs in again and asks the server.
			UICamera.Click(account.transform.Find("SwitchBtn").gameObject);
			// The switch window is taken from the top of the window stack, the same way
			// OpenAccount takes the account panel.
			AccountSwitchPanel switcher = (AccountSwitchPanel)WorldUIMain.Instance.uiWindowsStack.Peek().MyComp;
			UICamera.Click(switcher.transform.Find("SwitchFBBtn").gameObject);
			Assert.Equal("Bind an account first", switcher.WarningDesLab.text);
			Assert.True(RoleTests.NotSent(run, C2S_ActionEnumEnum.C2S_ACCOUNT_CHANGE));
			SignInService.SetFacebookUser("retry-token", "retry-user");
			UICamera.Click(switcher.NormalBtns.transform.Find("OKBtn").gameObject);
			// The OK button uses the Facebook user set just before it, so the change request names
			// retry-user, not the first user.
			Assert.Equal("retry-user", run.Request<C2SAccountAuth>(C2S_ActionEnumEnum.C2S_ACCOUNT_CHANGE).userId);
			Assert.True(run.RunUntil(() => switcher.WarningDesLab.text == "Server S2: Bob, level 7. Switch?"));
			UICamera.Click(switcher.WarningWindows.transform.Find("CancelBtn").gameObject);
			Assert.False(switcher.WarningWindows.activeSelf);
			UICamera.Click(switcher.transform.Find("CloseBtn").gameObject);
			Assert.False(switcher.gameObject.activeSelf);

			// Bound again, switching signs in to the other account and shows the role it has.
			SignInService.SetFacebookUser("fb-token", "fb-user");
			UICamera.Click(account.FBBoundBtn.gameObject);
			Assert.True(run.RunUntil(() => account.FBBoundBtnLabel.text == "Unbind Facebook"));
			UICamera.Click(account.transform.Find("SwitchBtn").gameObject);
			// A Twitter account sends its token and secret together; the player declines.
			SignInService.SetTwitterSession(new TwitterKit.Unity.TwitterSession(77, new TwitterKit.Unity.TwitterAuthToken("tw-token", "tw-secret")));
			UICamera.Click(switcher.transform.Find("SwitchTwitterBtn").gameObject);
			Assert.True(run.RunUntil(() => switcher.WarningWindows.activeSelf));
			// The latest change request is read here; it comes from the Twitter session with id 77
			// and its token pair.
			C2SAccountAuth twitter = run.Request<C2SAccountAuth>(C2S_ActionEnumEnum.C2S_ACCOUNT_CHANGE);
			Assert.Equal(5, twitter.type);
			Assert.Equal("77", twitter.userId);
			// The token and the secret are sent as one JSON object in accountToken, and the
			// numeric session id goes as the string userId.
			Assert.Equal("{\"token\":\"tw-token\",\"tokenSecret\":\"tw-secret\"}", twitter.accountToken);
			UICamera.Click(switcher.WarningWindows.transform.Find("CancelBtn").gameObject);
			SignInService.SetFacebookUser("other-token", "other-user");
			UICamera.Click(switcher.transform.Find("SwitchFBBtn").gameObject);
			Assert.True(run.RunUntil(() => switcher.WarningWindows.activeSelf));
			Assert.Equal("other-user", run.Request<C2SAccountAuth>(C2S_ActionEnumEnum.C2S_ACCOUNT_CHANGE).userId);
			Assert.Equal("Server S2: Bob, level 7. Switch?", switcher.WarningDesLab.text);
			// The login requests are counted before the click, so the wait below can tell when a
			// new login has been sent.
			int logins = run.Server.Received.FindAll(r => r.Code == C2S_ActionEnumEnum.C2S_LOGIN).Count;
			UICamera.Click(switcher.ToBindBtn);
			// The game starts again from the login, which signs in anew.
			Assert.True(run.RunUntil(() => run.Server.Received.FindAll(r => r.Code == C2S_ActionEnumEnum.C2S_LOGIN).Count > logins, 1500));
			Assert.True(run.RunUntil(() => WorldUIMain.Instance != null, 1500));
			Assert.Equal("1", Singleton<Game>.Instance.FaceBookIsBind);
			Assert.Empty(Engine.Exceptions);
			// The next runs start as before: nothing bound, no switch to sign in anew.
			Singleton<Game>.Instance.FaceBookIsBind = "0";
			// Both fields live on the Game singleton and so outlast this GameRun.
			Singleton<Game>.Instance.IsOnClickFBAccount = false;
		}
	}

	/// <summary>
	/// Finds a More-screen entry by comparing its label with the translated Name field of row id in
	/// the More table, clicks the first match and runs three frames so the window can open. Throws
	/// if no entry shows that name.
	/// </summary>
	internal static void ClickEntry(GameRun run, MoreUI more, int id)
	{
		foreach (SetItemValue entry in more.table.GetComponentsInChildren<SetItemValue>())
		{
			if (entry.desc.text == ExlDataMgr.GetTranslation(ExlDataMgr.More.GetField(id, ExlField_More.Name).ToString()))
			{
				UICamera.Click(entry.gameObject);
				run.RunFrames(3);
				return;
			}
		}
		throw new InvalidOperationException("no entry " + id);
	}

	[Fact]
	public void TheMoreScreenListsItsEntriesBySortAndOpensThem()
	{
		using (GameRun run = new GameRun())
		{
			Engine.Exceptions.Clear();
			MoreUI more = MoreTests.OpenMore(run);
			List<string> names = new List<string>();
			foreach (SetItemValue entry in more.table.GetComponentsInChildren<SetItemValue>()) names.Add(entry.desc.text);
			// ShowType 1 and 2 are listed (customer service, 3, is not), four a row, by Sort (the
			// table has the lottery first).
			Assert.Equal(10, names.Count);
			Assert.Equal("Commander", names[0]);
			Assert.Equal("Gift code", names[8]);
			Assert.Equal("Lottery", names[9]);
			Assert.DoesNotContain("Customer service", names);
			Assert.Equal(3, more.table.transform.childCount);
			// The account entry flags an account bound to nothing.
			S2CAccountTypeInfo unbound = new S2CAccountTypeInfo();
			unbound.type = 4;
			run.Push(S2C_ActionEnumEnum.S2C_ACCOUNT_TYPE_UNBIND, unbound);
			unbound.type = 5;
			run.Push(S2C_ActionEnumEnum.S2C_ACCOUNT_TYPE_UNBIND, unbound);
			foreach (SetItemValue entry in more.table.GetComponentsInChildren<SetItemValue>())
			{
				// Only the entry labelled Account may show the unbound flag; every other entry
				// must have it hidden.
				Assert.Equal(entry.desc.text == "Account", entry.AccountBindFlagSpr.activeSelf);
			}
			ClickEntry(run, more, 1);
			// Entry 1 is expected to open exactly one RoleAttrbute under the city UI.
			Assert.Single(WorldUIMain.Instance.CenterCityUI.GetComponentsInChildren<RoleAttrbute>());
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void TheFreshmanGuideRunsItsStepsFromTheTablesAndEnds()
	{
		using (GameRun run = new GameRun())
		{
			Engine.Exceptions.Clear();
			// A message box open under the guide's screen is closed when a guide starts.
			new MessageCase().ShowSingleBtn("Hello", NGUITools.FindCameraForLayer(LayerMask.NameToLayer("MyUI")).gameObject);
			Assert.Single(UIGuideMgr.Instance.GetComponentsInChildren<MessageBoxMgr>());
			PBIntKeyValue trained = new PBIntKeyValue();
			trained.key = 999;
			trained.value = 5;
			// Guide 2 is expected to start from this push; key 999 and value 5 are only test data.
			run.Push(S2C_ActionEnumEnum.S2C_TROOP_TRAINED, trained);
			// gettype is true while a guide runs and false once it has ended.
			Assert.True(UIGuideMgr.gettype());
			Assert.Equal(2, UIGuideMgr.Instance.GuideId);
			Assert.Empty(UIGuideMgr.Instance.GetComponentsInChildren<MessageBoxMgr>());
			FreshmanGuide speaker = UIGuideMgr.Instance.GuideMM.GetComponent<FreshmanGuide>();
			Assert.Equal("Welcome, commander", speaker.TextLabel.text);
			Assert.True(UIGuideMgr.Instance.Box.activeSelf);

			UICamera.Click(speaker.gameObject);
			run.RunFrames(3);
			Assert.Equal("Train your fleet", speaker.TextLabel.text);
			Assert.True(speaker.gameObject.activeSelf);
			UICamera.Click(speaker.gameObject);
			// The wait is for the guide request whose value is -1, and the next line checks that
			// its key is guide id 2.
			Assert.True(run.RunUntil(() => run.Request<PBIntKeyValue>(C2S_ActionEnumEnum.C2S_ADD_NEW_GUIDE).value == -1));
			Assert.Equal(2, run.Request<PBIntKeyValue>(C2S_ActionEnumEnum.C2S_ADD_NEW_GUIDE).key);
			Assert.False(UIGuideMgr.gettype());
			Assert.False(UIGuideMgr.Instance.Box.activeSelf);
			// FreshmanGuideMgr remembers guide 2 as done, and the repeated push below relies on
			// that.
			Assert.True(Game.FreshmanGuideMgr.ifHappendByID(2));

			// A guide done does not start again.
			run.Push(S2C_ActionEnumEnum.S2C_TROOP_TRAINED, trained);
			Assert.False(UIGuideMgr.gettype());
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void MusicAndBattleCallSettingsAreSetAndKept()
	{
		// The role data with type 208 and value 2 returns as arg1 and arg2 of the
		// push-notification request when the battle call is switched on.
		string world = @"{ ""10131"": [ { ""id"": 10100, ""type"": ""PBRoleData"", ""body"": { ""type"": 208, ""value"": 2 } } ] }";
		try
		{
			using (GameRun run = new GameRun(world))
			{
				Engine.Exceptions.Clear();
				MoreUI more = MoreTests.OpenMore(run);
				ClickEntry(run, more, 13);
				MusicVolumeControlPanel music = (MusicVolumeControlPanel)WorldUIMain.Instance.uiWindowsStack.Peek().MyComp;
				// The sprite changes from the lvdi name to the huidi name when a toggle is turned
				// off.
				Assert.Equal("LM-zhaomukaiguan_lvdi", music.BgStateBgSpr.spriteName);
				UICamera.Click(music.BgStateBgSpr.gameObject);
				UICamera.Click(music.MusicStateBgSpr.gameObject);
				Assert.Equal("LM-zhaomukaiguan_huidi", music.BgStateBgSpr.spriteName);
				// Both sources are muted by the two taps, and BgState and MusicState are read as 0
				// in the next run.
				Assert.Equal(0f, BackSoundMgr.Instance.BackgroudSoundRes.volume);
				Assert.Equal(0f, BackSoundMgr.Instance.SoundRes.volume);

				ClickEntry(run, more, 14);
				BattleVolumeControl battle = (BattleVolumeControl)WorldUIMain.Instance.uiWindowsStack.Peek().MyComp;
				Assert.Equal("Off", battle.StateLabal.text);
				UICamera.Click(battle.StateBgSpr.gameObject);
				Assert.True(run.RunUntil(() => battle.StateLabal.text == "On"));
				PBArg3 push = run.Request<PBArg3>(C2S_ActionEnumEnum.C2S_PUSH_NOTIFICATION);
				Assert.Equal(208, push.arg1);
				Assert.Equal(2, push.arg2);
				Assert.True(Singleton<Game>.Instance.IsShowBattaleTip);
				Assert.Empty(Engine.Exceptions);
			}
			// The next start keeps the sound settings.
			using (GameRun run = new GameRun())
			{
				Assert.Equal(0, BackSoundMgr.Instance.BgState);
				Assert.Equal(0f, BackSoundMgr.Instance.BackgroudSoundRes.volume);
				Assert.Equal(0, BackSoundMgr.Instance.MusicState);
			}
		}
		finally
		{
			// Both sound flags go back to 1 even if an assertion fails, so later tests start with
			// sound on.
			PlayerPrefs.SetInt("BgSound", 1);
			PlayerPrefs.SetInt("MusicSound", 1);
		}
	}

	[Fact]
	public void AnExchangeCodeIsSentAndAShortOneRefused()
	{
		// The reward, type 7 with arg1 1001 and arg2 2, becomes the label text checked after
		// sending.
		string world = @"{ ""50100"": [ { ""id"": 50100, ""type"": ""PBRewardList"", ""body"": { ""reward"": [ { ""type"": 7, ""arg1"": 1001, ""arg2"": 2 } ] } } ] }";
		using (GameRun run = new GameRun(world))
		{
			Engine.Exceptions.Clear();
			ClickEntry(run, MoreTests.OpenMore(run), 17);
			ExchangeCodeUI exchange = (ExchangeCodeUI)WorldUIMain.Instance.uiWindowsStack.Peek().MyComp;
			Assert.False(exchange.BtnAll.isEnabled);
			exchange.InputUserName.value = "AB";
			Assert.False(exchange.BtnAll.isEnabled);
			// "AB" has 2 characters, under the minimum of 3, so the button stays off and the click
			// sends nothing.
			Assert.Equal("At least 3 characters", exchange.ClueOnLab.text);
			UICamera.Click(exchange.BtnAll.gameObject);
			Assert.True(RoleTests.NotSent(run, C2S_ActionEnumEnum.C2S_USE_SERIAL));

			exchange.InputUserName.value = "GIFT 2024";
			// The space is dropped as the code is entered, so "GIFT 2024" becomes the 8-character
			// "GIFT2024".
			Assert.Equal("GIFT2024", exchange.InputUserName.value);
			Assert.True(exchange.BtnAll.isEnabled);
			// 8 characters with 11 left means a limit of 19.
			Assert.Equal("11 characters left", exchange.ClueOnLab.text);
			UICamera.Click(exchange.BtnAll.gameObject);
			// The button turns off as soon as the code is sent, and stays off until its wait is
			// over.
			Assert.False(exchange.BtnAll.isEnabled);
			Assert.True(run.RunUntil(() => !exchange.gameObject.activeInHierarchy));
			C2SUseSerial sent = run.Request<C2SUseSerial>(C2S_ActionEnumEnum.C2S_USE_SERIAL);
			Assert.Equal("GIFT2024", sent.code);
			Assert.Equal(1, sent.type);
			Transform camera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("MyUI")).transform;
			// The reward label is a clone found under the MyUI camera, and its text ends in three
			// spaces.
			Assert.Equal("Item 1001 name:2   ", camera.Find("DJ_huode(Clone)").GetComponent<UILabel>().text);

			// Opened again, the field is empty; the button comes back after its five seconds, and
			// an empty code is still not sent; the close button closes the window.
			ClickEntry(run, MoreTests.OpenMore(run), 17);
			Assert.Equal(string.Empty, exchange.InputUserName.value);
			Assert.False(exchange.BtnAll.isEnabled);
			// Up to 200 frames are allowed for the button to come back.
			Assert.True(run.RunUntil(() => exchange.BtnAll.isEnabled, 200));
			UICamera.Click(exchange.BtnAll.gameObject);
			// The count of 1 is the earlier send, so the empty code added no request.
			Assert.True(RoleTests.NotSent(run, C2S_ActionEnumEnum.C2S_USE_SERIAL, 1));
			UICamera.Click(exchange.transform.Find("CloseBtn").gameObject);
			Assert.True(run.RunUntil(() => !exchange.gameObject.activeInHierarchy));
			Assert.Empty(Engine.Exceptions);
		}
	}

	/// <summary>
	/// Builds the resource message that the electricity, oil and uranium pushes carry.
	/// </summary>
	static S2CResourceChange Resource(int type, int value)
	{
		S2CResourceChange msg = new S2CResourceChange();
		msg.type = type;
		msg.value = value;
		return msg;
	}

	[Fact]
	public void TheResourceLabelsShowThePlayersResources()
	{
		// The city with two power plants (type 12), whose levels the electricity row details.
		JsonArray enter = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "world.json")))["10003"].AsArray();
		// The second message's city gets two buildings of type 12, with levels 2 and 1, for the
		// electricity details.
		enter[1]["body"]["city_info"]["building_info"].AsArray().Add(JsonNode.Parse(@"{ ""id"": 12, ""type"": 12, ""level"": 2, ""unlock"": 1 }"));
		enter[1]["body"]["city_info"]["building_info"].AsArray().Add(JsonNode.Parse(@"{ ""id"": 11, ""type"": 12, ""level"": 1, ""unlock"": 1 }"));
		using (GameRun run = new GameRun(@"{ ""10003"": " + enter.ToJsonString() + " }"))
		{
			Engine.Exceptions.Clear();
			run.Push(S2C_ActionEnumEnum.S2C_ELECTRIC_RESP, Resource(1, 12345));
			run.Push(S2C_ActionEnumEnum.S2C_OIL_RESP, Resource(2, 678));
			run.Push(S2C_ActionEnumEnum.S2C_URANIUM_RESP, Resource(3, 9000));
			RoleAttrbute role = RoleTests.OpenRole(run);
			UICamera.Click(role.Buttons[2].gameObject);
			run.RunFrames(10);
			RoleRecourceList[] rows = role.BaseStatsParents.GetComponentsInChildren<RoleRecourceList>();
			// Values are shown with thousands separators: 12345 becomes "12,345" and 9000 becomes
			// "9,000".
			Assert.Equal(new[] { "12,345", "678", "9,000" }, Array.ConvertAll(rows, r => r.RecourcesNum.text));
			Assert.Equal(new[] { "TY-electric", "TY-oil", "TY-uranium" }, Array.ConvertAll(rows, r => r.RecourceSpr.spriteName));
			// A row's arrow unfolds its details (each power plant's level); when the tween ends the
			// rows below make room, and folded back they close up again.
			Assert.False(rows[0].StatParents.activeSelf);
			Assert.Equal(-150, rows[1].transform.localPosition.y);
			UICamera.Click(rows[0].OpenSprite.gameObject);
			// Two details, one under another, below the header: the next row moves down by both.
			Assert.True(run.RunUntil(() => rows[1].transform.localPosition.y == -350));
			Assert.Equal("TY-ANxiala_shang", rows[0].OpenSprite.spriteName);
			UICamera.Click(rows[0].OpenSprite.gameObject);
			Assert.True(run.RunUntil(() => !rows[0].StatParents.activeSelf));
			Assert.Equal(-150, rows[1].transform.localPosition.y);
			Assert.Empty(Engine.Exceptions);
		}
	}

	/// <summary>
	/// Counts every request with the given code that the fake server received, resends included.
	/// </summary>
	static int Requests(GameRun run, int code)
	{
		return run.Server.Received.FindAll(r => r.Code == code).Count;
	}

	[Fact]
	public void TheRolePhotoIsUploadedAndShown()
	{
		// A 32-byte buffer is filled with a fixed header at its start and zeros after it, so the
		// texture size checked later is known.
		byte[] png = new byte[32];
		new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 48, 0, 0, 0, 40 }.CopyTo(png, 0);
		string file = Path.Combine(Path.GetTempPath(), "photo-" + Guid.NewGuid().ToString("N") + ".png");
		File.WriteAllBytes(file, png);
		// The copy differs from the first file in one byte, so the listener's stored bytes show
		// which upload came last.
		byte[] png2 = (byte[])png.Clone();
		png2[19] = 64;
		string file2 = file + "2.png";
		File.WriteAllBytes(file2, png2);
		// The photo server on this machine: it keeps what is posted and gives it back.
		HttpListener photos = new HttpListener();
		// Binding to port 0 lets the system pick a free port, which is read and freed for
		// HttpListener to use.
		System.Net.Sockets.TcpListener free = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		photos.Prefixes.Add("http://127.0.0.1:" + port + "/");
		photos.Start();
		byte[] stored = null;
		string auth = null;
		// The listener runs on a background task: a POST stores the body and the Authorization
		// header and answers success with the photo name; any other request is answered with the
		// stored bytes.
		Task.Run(() =>
		{
			while (photos.IsListening)
			{
				HttpListenerContext c;
				// GetContext throws once the listener is closed in the finally block, and that
				// ends the loop.
				try { c = photos.GetContext(); } catch (Exception) { return; }
				byte[] answer;
				if (c.Request.HttpMethod == "POST")
				{
					MemoryStream body = new MemoryStream();
					c.Request.InputStream.CopyTo(body);
					stored = body.ToArray();
					auth = c.Request.Headers["Authorization"];
					// The auth name in the answer matches the avatarCustom of the canned
					// role-avatar message in the world.
					answer = System.Text.Encoding.UTF8.GetBytes("{\"result\":\"success\",\"auth\":\"photo-77.png\"}");
				}
				else
				{
					answer = stored;
				}
				c.Response.OutputStream.Write(answer, 0, answer.Length);
				c.Response.Close();
			}
		});
		string world = @"{ ""62101"": [ { ""id"": 62101, ""type"": ""S2CAvatarUploadAuth"", ""body"": { ""uploadAuth"": ""auth-5"" } } ],
			""62102"": [ { ""id"": 62102, ""type"": ""S2CRoleAvatarInfo"", ""body"": { ""avatarCustom"": ""photo-77.png"" } } ] }";
		try
		{
			using (GameRun run = new GameRun(world))
			{
				Engine.Exceptions.Clear();
				// Both photo URLs are pointed at the local listener, so the upload and the
				// download both reach it.
				SdkforWin.uploadPhotoUrl = "http://127.0.0.1:" + port + "/uploadServer/uploadHeadIcon/";
				SdkforWin.downloadPhotoUrl = "http://127.0.0.1:" + port + "/headIcons/";
				RoleAttrbute role = RoleTests.OpenRole(run);
				// The panel's buttons take no tap while it is closed, nor those of the group it hides.
				Assert.False(UICamera.Click(role.RolePhotoNoBtns_pick.gameObject));
				UICamera.Click(role.RoleImg.gameObject);
				Assert.True(role.RolePhotoPanel.activeSelf);
				Assert.False(UICamera.Click(role.RolePhotoAlreadBtns_camera.gameObject));
				Assert.True(role.RolePhotoNoBtns_pick.isEnabled);
				// The camera asks leave to upload as the album does.
				UICamera.Click(role.RolePhotoNoBtns_camera.gameObject);
				Assert.True(run.RunUntil(() => Singleton<Game>.Instance.UploadPhotoAuth == "auth-5"));
				UICamera.Click(role.RolePhotoNoBtns_pick.gameObject);
				// The album's request makes two, after the camera's one.
				Assert.True(run.RunUntil(() => Requests(run, C2S_ActionEnumEnum.C2S_AVATAR_UPLOAD_AUTH) == 2));
				Assert.Equal("png", run.Request<PBString>(C2S_ActionEnumEnum.C2S_AVATAR_UPLOAD_AUTH).value);
				// The phone's picker hands over the chosen file.
				SpecialWarShips_SDK.Instance.ShowPhotoFilePath(file);
				Assert.True(run.RunUntil(() => Singleton<Game>.Instance.ClientRoleInfo.avatarCustom == "photo-77.png", 5000));
				// The server must receive the file's bytes unchanged, with the upload auth given
				// in the header.
				Assert.Equal(png, stored);
				Assert.Equal("auth-5", auth);
				Assert.Equal("photo-77.png", run.Request<PBString>(C2S_ActionEnumEnum.C2S_AVATAR_UPLOAD_NOTICE).value);
				run.RunFrames(5);
				// Five more frames pass so that a second notice, if one were sent, would be
				// counted.
				Assert.Equal(1, Requests(run, C2S_ActionEnumEnum.C2S_AVATAR_UPLOAD_NOTICE));
				Assert.False(role.RolePhotoPanel.activeSelf);
				// The download gives up after 15 s of frame time without progress.
				Assert.True(run.RunUntil(() => role.RoleImg.mainTexture != null && role.RoleImg.mainTexture.width == 48, 400, 10));
				// Both sizes come from the bytes served back by the listener's GET, not from any
				// file on the client.
				Assert.Equal(40, role.RoleImg.mainTexture.height);

				// With a photo set, the panel shows its other group: the camera, the default photo
				// (asked first) and the close button, then the album replaces the photo.
				UICamera.Click(role.RoleImg.gameObject);
				Assert.False(role.RolePhotoNoBtns.activeSelf);
				Assert.True(role.RolePhotoAlreadBtns.activeSelf);
				UICamera.Click(role.RolePhotoAlreadBtns_camera.gameObject);
				// The camera tap in this group makes the third upload-auth request.
				Assert.True(run.RunUntil(() => Requests(run, C2S_ActionEnumEnum.C2S_AVATAR_UPLOAD_AUTH) == 3));
				UICamera.Click(role.RolePhotoAlreadBtns.transform.Find("NormalPhotoBtn").gameObject);
				MessageBoxMgr box = role.GetComponentInChildren<MessageBoxMgr>();
				Assert.Equal("Use the default photo?", box.transform.Find("ContentLabel").GetComponent<UILabel>().text);
				Assert.False(run.Sent(C2S_ActionEnumEnum.C2S_AVATAR_RESET));
				UICamera.Click(box.transform.Find("OKBtn").gameObject);
				Assert.True(run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_AVATAR_RESET)));
				UICamera.Click(role.RolePhotoPanel.transform.Find("CloseBtn").gameObject);
				Assert.False(role.RolePhotoPanel.activeSelf);
				// Once the panel is closed, the pick button of this group takes no tap either.
				Assert.False(UICamera.Click(role.RolePhotoAlreadBtns_pick.gameObject));
				UICamera.Click(role.RoleImg.gameObject);
				UICamera.Click(role.RolePhotoAlreadBtns_pick.gameObject);
				Assert.True(run.RunUntil(() => Requests(run, C2S_ActionEnumEnum.C2S_AVATAR_UPLOAD_AUTH) == 4));
				SpecialWarShips_SDK.Instance.ShowPhotoFilePath(file2);
				// The byte changed in the copy shows the second file has replaced the first on the
				// listener.
				Assert.True(run.RunUntil(() => stored[19] == 64, 5000));
				Assert.True(run.RunUntil(() => !role.RolePhotoPanel.activeSelf, 5000));
				// Each new photo the server names is downloaded, and its head change told once.
				int changes = 0;
				Action<string> onChange = delegate (string avatar) { changes++; };
				Singleton<Game>.Instance.HeadChange += onChange;
				foreach (string name in new[] { Path.GetFileName(file), Path.GetFileName(file2) })
				{
					int before = changes;
					run.Push(S2C_ActionEnumEnum.S2C_AVATAR_UPLOAD_NOTICE, new S2CRoleAvatarInfo { avatarCustom = name });
					Assert.True(run.RunUntil(() => changes > before, 400, 10));
					run.RunFrames(5);
				}
				// The handler is removed because the Game singleton outlives this run.
				Singleton<Game>.Instance.HeadChange -= onChange;
				Assert.Equal(2, changes);
				Assert.Empty(Engine.Exceptions);
			}
		}
		finally
		{
			// Closing the listener also ends the background task; then both temp files are
			// removed.
			photos.Close();
			File.Delete(file);
			File.Delete(file2);
		}
	}
}
