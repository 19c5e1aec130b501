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

	[Fact]
	public void TheLanguageScreenListsTheLanguagesAndAClickSwitchesTheTexts()
	{
		using (GameRun run = new GameRun())
		{
			Engine.Exceptions.Clear();
			// The main screen's More button: the More screen and its entries.
			MoreUI more = OpenMore(run);
			SetItemValue[] entries = more.table.GetComponentsInChildren<SetItemValue>();
			Assert.Equal(13, entries.Length);
			foreach (SetItemValue entry in entries)
			{
				if (entry.desc.text == "Language") Click(run, entry.gameObject);
			}
			LanguageUI screen = CvJobs.Find<LanguageUI>();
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
}
