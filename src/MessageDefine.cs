/// <summary>
/// Codes of client-side refusals shown through MessageTotalMgr.PushMessage; each is the id of its
/// row in the text table.
/// </summary>
public class MessageDefine
{
	/// <summary>The aircraft is below the level its quality upgrade needs.</summary>
	public const int AirQuilyDisableLevel = 317;
}
