/*
 * Routes console-style command lines to handlers chosen by their first word. Execute splits the
 * input on spaces, looks the first token up in the singleton's table, and passes that token plus
 * the remaining tokens as a parameter array. Most registered words forward unchanged to the server
 * through GameSendMsg.C2SGmCommon, while "notice" and "activitytip" build a local message for
 * MessageTotalMgr. Words not in the table are silently ignored.
 */
using System;
using System.Collections.Generic;
public delegate void GMCommondDelegate(string str, string[] param);

public class GMCommon : Singleton<GMCommon>
{
    /// <summary>
    /// Keys are case-sensitive and matched against the first token. Dictionary.Add throws on a
    /// duplicate key, so each word may be registered only once in the constructor.
    /// </summary>
    private Dictionary<string, GMCommondDelegate> gmList = new Dictionary<string, GMCommondDelegate>();

    public GMCommon()
    {
        gmList.Add("getitem", Command2Server);
        gmList.Add("addo", Command2Server);
        gmList.Add("adde", Command2Server);
        gmList.Add("addu", Command2Server);
        gmList.Add("addloyalty", Command2Server);
        gmList.Add("addexp", Command2Server);
        gmList.Add("addgold", Command2Server);
        gmList.Add("buildlevel", Command2Server);
        gmList.Add("addgift", Command2Server);
        gmList.Add("addvippoint", Command2Server);
        gmList.Add("addviptime", Command2Server);
        gmList.Add("viplevel", Command2Server);
        gmList.Add("addchip", Command2Server);
        gmList.Add("addmaterial", Command2Server);
        gmList.Add("addgem", Command2Server);
        gmList.Add("openfaerie", Command2Server);
        gmList.Add("openequip", Command2Server);
        gmList.Add("unlockallland", Command2Server);
        gmList.Add("addplane", Command2Server);
        gmList.Add("unlockf", Command2Server);
        gmList.Add("addslug", Command2Server);
        gmList.Add("unlockship", Command2Server);
        gmList.Add("unlockequip", Command2Server);
        gmList.Add("gmchat", Command2Server);
        gmList.Add("testplane", Command2Server);
        gmList.Add("addcv", Command2Server);
        gmList.Add("addwound", Command2Server);
        gmList.Add("ugd", Command2Server);
        gmList.Add("viplogin", Command2Server);
        gmList.Add("rssstatusupdate", Command2Server);
        gmList.Add("marchstatusupdate", Command2Server);
        gmList.Add("forceRemove", Command2Server);
        gmList.Add("reloadAlliance", Command2Server);
        gmList.Add("wonderNextOpenTime", Command2Server);
        gmList.Add("changeWonderFirstOpenTime", Command2Server);
        gmList.Add("clearRoleCity", Command2Server);
        gmList.Add("removeCity", Command2Server);
        gmList.Add("addAlScience", Command2Server);
        gmList.Add("shopPromotion", Command2Server);//购物公告
        gmList.Add("removeRss", Command2Server);
        gmList.Add("updateZone", Command2Server);//更新本区数据
        gmList.Add("leaveUniverseWar", Command2Server);//离开宇宙战争战斗场
        gmList.Add("reconnectUniverseWar", Command2Server);//重连宇宙战争战斗场
        gmList.Add("skill", Command2Server);
        // These two words are handled on the client instead of being sent to the server.
        gmList.Add("notice", PushNotice);
        gmList.Add("activitytip", PushActivityTip);
    }
    private void Command2Server(string strsz, string[] strAward)
    {
        GameSendMsg.C2SGmCommon(strsz, strAward);
    }
    private void PushNotice(string strsz, string[] param)
    {
        // Needs exactly three parameters: text, an integer and a float. For example, "notice hello
        // 2 1.5" pushes {"hello", 2, 1.5f}; int.Parse and float.Parse throw on malformed numbers.
        if (string.IsNullOrEmpty(strsz) || strsz != "notice" || param == null || param.Length != 3)
            return;

        Singleton<MessageTotalMgr>.Instance.PushMessage(0, true, new object[] {param[0], int.Parse(param[1]), float.Parse(param[2])});
    }
    private void PushActivityTip(string strsz, string[] param)
    {
        if (string.IsNullOrEmpty(strsz) || strsz != "activitytip" || param == null)
            return;

        // param[0] is parsed as the message type and the rest become its arguments, so
        // "activitytip 4 a b" pushes type 4 with {"a", "b"}. An empty param array makes param[0]
        // throw.
        List<string> list = new List<string>();
        for (int i = 1; i < param.Length; i++)
        {
            list.Add(param[i]);
        }
        Singleton<MessageTotalMgr>.Instance.PushMessage(int.Parse(param[0]), false, list.ToArray());
    }

    public static void Execute(string str)
    {
        // RemoveEmptyEntries makes repeated spaces act as one separator. Input of only spaces
        // yields no tokens, so num becomes -1 and the method returns.
        string[] args = str.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        int num = args.Length - 1;
        if (num < 0)
        {
            return;
        }

        GMCommondDelegate func;
        Singleton<GMCommon>.Instance.gmList.TryGetValue(args[0], out func);
        if (func != null)
        {
            // num excludes the command word, so "addgold 500" gives a one-element param {"500"}.
            string[] param = new string[num];
            Array.Copy(args, 1, param, 0, num);
            func(args[0], param);
            return;
        }
    }
}
