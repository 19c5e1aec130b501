/// <summary>
/// Codes of the messages the client shows for events of its own (items, quests, alerts, buffers):
/// each is the id of its row in the text table, which MessageTotalMgr.PushMessage shows. They sit
/// apart from the codes the server sends and from the negative error codes.
/// </summary>
public class MessageTypeBase
{
	public const int ET_USE_ITEM = 301;
	public const int ET_BUY_ITEM = 302;
	public const int ET_CHANGE_NAMED = 303;
	public const int ET_BRANCH_QUEST = 304;
	public const int ET_SPECIAL_QUESTE = 305;
	public const int ET_CHANGE_QUEST = 306;
	public const int ET_MISUUION_ACCEPT = 307;
	public const int ET_MISSION_REWARD = 308;
	public const int ET_WAR_SHIP_DEFEND = 309;
	public const int ET_ALERT_ALL_OUT_ON = 310;
	public const int ET_ALERT_ALL_OUT_OFF = 311;
	public const int ET_ALERT_AUTO_DEFEND_ON = 312;
	public const int ET_ALERT_AUTO_DEFEND_OFF = 313;
	public const int ET_GRE_REWARD = 314;
	public const int ET_OPEN_BUFFER = 315;
	public const int ET_CLOSE_BUFFER = 316;
}
