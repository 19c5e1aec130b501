/*
 * Prints to the Unity console only while GamePlayerConfig.MyDebug is 1, and the flag is read on
 * every call, so a change takes effect at the next log.
 */
using UnityEngine;
/// <summary>
/// 游戏Debug打印
/// </summary>
public class GameDebug
{
    /// <summary>
    /// Only Log prepends a prefix, by default "MyDebug="; LogError and LogWarning print the message
    /// as is.
    /// </summary>
    public static void Log(object msg, string Tishi = "MyDebug=")
    {
        int MyDebug = GamePlayerConfig.MyDebug;
        if (MyDebug == 1)
        {
            Debug.Log(Tishi + msg);
        }
    }
    public static void LogError(object msg){
        int MyDebug = GamePlayerConfig.MyDebug;
        if (MyDebug == 1)
        {
            Debug.LogError(msg);
        }
    }

    public static void LogWarning(object msg){
        int MyDebug = GamePlayerConfig.MyDebug;
        if (MyDebug == 1)
        {
            Debug.LogWarning(msg);
        }
    }
}
