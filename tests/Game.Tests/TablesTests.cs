using UnityEngine;
using Xunit;

[Collection("Engine")]
public class TablesTests
{
	static void LoadAll()
	{
		Engine.Reset();
		ExlDataMgr.Instance.InitBase();
		ExlDataMgr.Instance.Init();
	}

	[Fact]
	public void TextsAndGameConfigComeFromTheShippedDataFiles()
	{
		Global.Bi_data_Log = true;
		LoadAll();
		Assert.Equal("Connection failed. Try again.", ExlDataMgr.GetText(1));
		// Row 102's Arg1 is 0 in the shipped table, which turns the logging switch off.
		Assert.Equal("0", ExlDataMgr.GameConfig.GetRowById(102).GetRowField(ExlField_GameConfig.Arg1).ToString());
		Assert.False(Global.Bi_data_Log);
	}

	[Fact]
	public void MissingTableLeavesItsPropertyNullAndMissingRowIsNull()
	{
		LoadAll();
		// No data file ships for the Players table: Init leaves it null instead of failing.
		Assert.Null(ExlDataMgr.Players);
		Assert.Null(ExlDataMgr.Text.GetRowById(987654));
	}

	[Fact]
	public void TranslationReplacesKnownIdsAndKeepsUnknownOnes()
	{
		LoadAll();
		string translated = ExlDataMgr.GetTranslation("{10001}");
		Assert.NotEqual("{10001}", translated);
		Assert.Equal("a{987654}", ExlDataMgr.GetTranslation("a{987654}"));
	}
}
