/*
 * Drives the More screen as a player would: helpers tap the main screen's More button, find
 * entries by position or label, and read the panel on top of WorldUIMain's panel stack after a few
 * frames. The tests check four things. Every entry opens without an exception. Ranking boards
 * pushed by the server stub appear as text. The confirmations switch makes a round trip with the
 * server. A language choice changes the texts and is read again by a new GameRun. Each test clears
 * Engine.Exceptions first, so only errors from its own run are checked.
 */
using net_pb;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class MoreTests
{
	static void Click(GameRun run, GameObject go)
	{
		UICamera.Click(go);
		// Callers inspect the UI right after a click, so frames run first to let the click's
		// effects appear.
		run.RunFrames(3);
	}

	/// <summary>
	/// A tap on the main screen's More button: the More screen.
	/// </summary>
	internal static MoreUI OpenMore(GameRun run)
	{
		UICamera.Click(WorldUIMain.Instance.transform.Find("MoreBtn").gameObject);
		run.RunFrames(3);
		// The cast throws if the More screen is not the panel on top of the stack after the tap.
		return (MoreUI)WorldUIMain.Instance.uiPanelStack.Peek().MyComp;
	}

	/// <summary>
	/// Opens the language screen from the More screen's entry.
	/// </summary>
	static LanguageUI OpenLanguages(GameRun run)
	{
		// Entries are matched by their displayed English text, so the language entry is only found
		// while the texts are in English.
		foreach (SetItemValue entry in OpenMore(run).table.GetComponentsInChildren<SetItemValue>())
		{
			if (entry.desc.text == "Language") Click(run, entry.gameObject);
		}
		return CvJobs.Find<LanguageUI>();
	}

	static PBIntKeyValue Rank(int key, int value)
	{
		PBIntKeyValue rank = new PBIntKeyValue();
		rank.key = key;
		rank.value = value;
		return rank;
	}

	[Fact]
	public void EveryMoreEntryOpensTheRankingShowsTheServersBoardsAndTheConfirmationsSwitch()
	{
		// The role data's 209 and 2 are the two numbers the confirmations request is later
		// expected to carry.
		string world = @"{ ""10131"": [ { ""id"": 10100, ""type"": ""PBRoleData"", ""body"": { ""type"": 209, ""value"": 2 } } ] }";
		using (GameRun run = new GameRun(world))
		{
			Engine.Exceptions.Clear();
			// The boards the server sends on its own: players' and alliances' ranks by type.
			S2CRankings boards = new S2CRankings();
			boards.userRankings.Add(Rank(1, 12345));
			boards.userRankings.Add(Rank(2, 7));
			boards.allianceRankings.Add(Rank(1, 900));
			// The boards are pushed before any screen opens, so the ranking screen must show
			// boards it already holds.
			run.Push(S2C_ActionEnumEnum.S2C_RANKING, boards);
			// Each entry, tapped from the main screen's More button, opens without an error.
			int count = OpenMore(run).table.GetComponentsInChildren<SetItemValue>().Length;
			Assert.Equal(10, count);
			for (int i = 0; i < count; i++)
			{
				// Entries are fetched again by index, so this relies on the ten entries keeping
				// their order between openings.
				Click(run, OpenMore(run).table.GetComponentsInChildren<SetItemValue>()[i].gameObject);
				Assert.Empty(Engine.Exceptions);
			}

			AccountTests.ClickEntry(run, OpenMore(run), 2);
			RankingUI ranking = (RankingUI)WorldUIMain.Instance.uiPanelStack.Peek().MyComp;
			// Each board line is key, colon, value with thousands separators, joined by newlines
			// in the order they were added: 12345 reads "12,345".
			Assert.Equal("1: 12,345\n2: 7", ranking.UserRankLabel.text);
			Assert.Equal("1: 900", ranking.AllianceRankLabel.text);

			// The confirmations switch sends the other state; the server's answer shows it.
			AccountTests.ClickEntry(run, OpenMore(run), 15);
			ReconfirmControlPanel confirmations = (ReconfirmControlPanel)WorldUIMain.Instance.uiWindowsStack.Peek().MyComp;
			Assert.Equal("Off", confirmations.StateLabal.text);
			UICamera.Click(confirmations.StateBgSpr.gameObject);
			// The label changes only after the frames that follow the click, so the test waits for
			// it instead of reading it at once.
			Assert.True(run.RunUntil(() => confirmations.StateLabal.text == "On"));
			PBArg3 sent = run.Request<PBArg3>(C2S_ActionEnumEnum.C2S_PUSH_NOTIFICATION);
			Assert.Equal(new[] { 209, 2 }, new[] { sent.arg1, sent.arg2 });
			Assert.Equal("LM-zhaomukaiguan_lvdi", confirmations.StateBgSpr.spriteName);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void TheLanguageScreenListsTheLanguagesAndAClickSwitchesTheTexts()
	{
		using (GameRun run = new GameRun())
		{
			Engine.Exceptions.Clear();
			LanguageUI screen = OpenLanguages(run);
			SetItemValue_Language[] languages = screen.Grid.GetComponentsInChildren<SetItemValue_Language>();
			Assert.Equal(2, languages.Length);
			Assert.Equal("English", languages[0].desc.text);
			Assert.Equal("中文", languages[1].desc.text);
			UILabel title = screen.GetComponentInChildren<CommonUITitleSmall>().TitleLabel;
			Assert.Equal("Language", title.text);

			Click(run, languages[1].gameObject);
			// The server receives the language's English name even while the clicked entry reads
			// 中文.
			Assert.Equal("Chinese", run.Request<PBString>(C2S_ActionEnumEnum.C2S_UPDATE_LANGUAGE).value);
			Assert.Equal("语言", title.text);
			// Back to English, as the next runs start.
			Click(run, languages[0].gameObject);
			Assert.Equal("Language", title.text);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void TheChosenLanguageIsReadAgainAtTheNextStart()
	{
		try
		{
			using (GameRun run = new GameRun())
			{
				// Only the choice is made in this run; the next GameRun must read it back.
				Click(run, OpenLanguages(run).Grid.GetComponentsInChildren<SetItemValue_Language>()[1].gameObject);
			}
			using (GameRun run = new GameRun())
			{
				LanguageUI screen = OpenLanguages(run);
				Assert.Equal("语言", screen.GetComponentInChildren<CommonUITitleSmall>().TitleLabel.text);
			}
		}
		finally
		{
			// The next runs start in English.
			PlayerPrefs.SetString("SystemLanguage", "English");
			// Runs in finally so that later tests start in English even when an assertion here
			// fails.
			ExlDataMgr.Instance.InitText();
		}
	}
}
