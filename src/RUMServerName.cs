/*
 * Groups the fixed strings used as RUM server labels, with download, SDK, login, enter-game and
 * socket step names first and error-step names after.
 */
using UnityEngine;

/// <summary>
/// 用于标识RUM日志平台server名称
/// </summary>
public class RUMServerName
{
	/// <summary>
	/// Editing a value changes the label every caller passes.
	/// </summary>
	public const string DownLoadVersionName = "DownLoadVersionServer";
	public const string DownLoadPlanDataName = "DownLoadPlanDataServer";
	public const string FunplusSDKName = "FunplusSDKServer";
    public const string WarshipLoginName = "WarshipLoginServer";
    public const string WarshipEnterGameName = "WarshipEnterGameServer";
    public const string WarshipSocketConnect = "WarshipSocketConnect";
    //错误步骤服务器的名称
    public const string WarshipGetResServerList = "WarshipGetResServerList";
    public const string WarshipDownResTimeOut = "WarshipDownResTimeOut";
}
