/// <summary>
/// What the account panel's warning window is asking the player to confirm.
/// </summary>
public enum WarningState
{
	Unbind,                     //解除绑定
	BeginNewGame_Bind,          //已绑定，开始新游戏
	BeginNewGame_Nobind,        //未绑定，开始新游戏
	Account_BeginNewGame_Bind,  //登录界面，开始新游戏
}
