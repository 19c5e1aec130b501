using net_pb;

/// <summary>
/// What the battle replay returns to: a wonder replay remembers the wonder and where it was
/// opened from, so the main screen opens the wonder panels again after the battle scene; a
/// battle tip opens the mailbox.
/// </summary>
public class BattleRecordMgr
{
	public static PBRss WonderRes;
	public static BattlePosition Position = BattlePosition.None;

	public static void SetWonderRes(PBRss wonder, BattlePosition position)
	{
		WonderRes = wonder;
		Position = position;
	}

	/// <summary>
	/// Back from a wonder replay: its history opens again (once).
	/// </summary>
	public static void JudgeIfGotoWonderPanel()
	{
		if (WonderRes == null || Position == BattlePosition.None || WorldUIMain.Instance == null)
		{
			WonderRes = null;
			Position = BattlePosition.None;
			return;
		}
		PBRss wonder = WonderRes;
		WonderRes = null;
		Position = BattlePosition.None;
		ComponentBase comp = WorldUIMain.Instance.OpenWindowsBase(GameAssetCache.MiracleHistoryUIPre, false);
		MiracleHistoryUI history = comp as MiracleHistoryUI;
		if (history != null)
		{
			history.InitVideoRss(wonder);
		}
	}

	public static void OpenMailPanel()
	{
		if (WorldUIMain.Instance != null)
		{
			WorldUIMain.Instance.OpenCommonUIPanelBase(GameAssetCache.MailGroupUIStr);
		}
	}
}
