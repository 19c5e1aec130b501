using net_pb;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class MoreTests
{
	static void Click(GameRun run, GameObject go)
	{
		UICamera.Click(go);
		run.RunFrames(3);
	}

	/// <summary>
	/// A tap on the main screen's More button: the More screen.
	/// </summary>
	internal static MoreUI OpenMore(GameRun run)
	{
		UICamera.Click(WorldUIMain.Instance.transform.Find("MoreBtn").gameObject);
		run.RunFrames(3);
		return (MoreUI)WorldUIMain.Instance.uiPanelStack.Peek().MyComp;
	}

	/// <summary>
	/// Opens the language screen from the More screen's entry.
	/// </summary>
	static LanguageUI OpenLanguages(GameRun run)
	{
		foreach (SetItemValue entry in OpenMore(run).table.GetComponentsInChildren<SetItemValue>())
		{
			if (entry.desc.text == "Language") Click(run, entry.gameObject);
		}
		return CvJobs.Find<LanguageUI>();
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
			ExlDataMgr.Instance.InitText();
		}
	}
}
