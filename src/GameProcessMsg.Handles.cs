/// <summary>
/// Fills _MsgHandles: each S2C_ActionEnumEnum code points at the handler in GameProcessMsg*.cs
/// that its name and message type say. Each GameProcessMsg.N.cs registers its own handlers in
/// GameProcessMsg.N.Handles.cs, so a partial file left out of the build leaves its codes unset
/// (GameMessageProcess logs and drops them). Codes that no handler reads stay null as well.
/// </summary>
public partial class GameProcessMsg : GameProcess_bw
{
	public GameProcessMsg()
	{
		_MsgHandles = new GameProcessHandler[S2C_ActionEnumEnum.MAX];
		InitMsgHandles2();
		InitMsgHandles3();
		InitMsgHandles4();
		InitMsgHandles5();
		InitMsgHandles6();
	}

	partial void InitMsgHandles2();
	partial void InitMsgHandles3();
	partial void InitMsgHandles4();
	partial void InitMsgHandles5();
	partial void InitMsgHandles6();
}
