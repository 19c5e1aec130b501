/// <summary>
/// Fills _MsgHandles: each S2C_ActionEnumEnum code points at the handler in GameProcessMsg*.cs
/// that its name and message type say. Each GameProcessMsg.Area.cs registers its own handlers in
/// GameProcessMsg.Area.Handles.cs, so a partial file left out of the build leaves its codes unset
/// (GameMessageProcess logs and drops them). Codes that no handler reads stay null as well.
/// </summary>
public partial class GameProcessMsg : GameProcess_bw
{
	public GameProcessMsg()
	{
		_MsgHandles = new GameProcessHandler[S2C_ActionEnumEnum.MAX];
		InitMailAllianceHandles();
		InitPayChatHandles();
		InitQuestTroopLoginHandles();
		InitWorldHandles();
		InitCarrierAccountHandles();
	}

	partial void InitMailAllianceHandles();
	partial void InitPayChatHandles();
	partial void InitQuestTroopLoginHandles();
	partial void InitWorldHandles();
	partial void InitCarrierAccountHandles();
}
