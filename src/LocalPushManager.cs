using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The local notifications of the logged-in role: each push has a key (PushMsgKey, or a slot the
/// caller picks), a message (a text id, or a text format type with an argument) and the server time
/// in milliseconds it is due at. SetOfflineTips stores the pushes still ahead under the role's
/// name and server, where the device's notifier reads them while the game is closed.
/// </summary>
public class LocalPushManager : MonoBehaviour
{
    /// <summary>
    /// Keys of the pushes the managers set; login reward days 2 to 7 take slots 0 to 5 and the two
    /// building queues slots 6 and 7.
    /// </summary>
    public enum PushMsgKey
    {
        LoginReward2 = 0,
        LoginReward3 = 1,
        LoginReward4 = 2,
        LoginReward5 = 3,
        LoginReward6 = 4,
        LoginReward7 = 5,
        BuildingFinish1 = 6,
        BuildingFinish2 = 7,
        WorldBossBeFall = 8,
    }

    private class PushMsg
    {
        public int Key;
        public int MessageId;
        public long Time;
        public string Arg;
    }

    public const string PrefsKeyHead = "LocalPush_";

    public static LocalPushManager instance;

    /// <summary>
    /// When the role's account was created, in seconds.
    /// </summary>
    public long accountCreateTime;

    private string _AccountName = string.Empty;
    private string _ServiceName = string.Empty;
    private Dictionary<int, PushMsg> _PushMsgs = new Dictionary<int, PushMsg>();

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    /// <summary>
    /// Pushes belong to one role on one server, so a change of either drops the ones set so far.
    /// </summary>
    public void SetAccountNameAndServiceName(string accountName, string serviceName)
    {
        if (accountName != _AccountName || serviceName != _ServiceName)
        {
            _PushMsgs.Clear();
        }
        _AccountName = accountName;
        _ServiceName = serviceName;
    }

    public void AddPushMsg(int key, int messageId, long time)
    {
        AddPushMsg(key, messageId, time, false, string.Empty);
    }

    public void AddPushMsg(int key, long time, bool cover)
    {
        AddPushMsg(key, 0, time, cover, string.Empty);
    }

    /// <summary>
    /// A key already set is kept unless cover is true.
    /// </summary>
    public void AddPushMsg(int key, int messageId, long time, bool cover, string arg)
    {
        if (_PushMsgs.ContainsKey(key) && !cover)
        {
            return;
        }
        PushMsg msg = new PushMsg();
        msg.Key = key;
        msg.MessageId = messageId;
        msg.Time = time;
        msg.Arg = arg == null ? string.Empty : arg;
        _PushMsgs[key] = msg;
    }

    public void RemovePushMsg(PushMsgKey key)
    {
        _PushMsgs.Remove((int)key);
    }

    /// <summary>
    /// Drops the pushes already due and stores the rest for the role as "key,message,time,arg"
    /// entries separated by ';'.
    /// </summary>
    public void SetOfflineTips()
    {
        long now = Game.GetServerTimeSeconds();
        List<int> dueKeys = new List<int>();
        StringBuilder sb = new StringBuilder();
        foreach (KeyValuePair<int, PushMsg> kv in _PushMsgs)
        {
            PushMsg msg = kv.Value;
            if (msg.Time <= now)
            {
                dueKeys.Add(kv.Key);
                continue;
            }
            if (sb.Length > 0)
            {
                sb.Append(';');
            }
            sb.Append(msg.Key).Append(',').Append(msg.MessageId).Append(',').Append(msg.Time).Append(',').Append(msg.Arg.Replace(";", " ").Replace(",", " "));
        }
        for (int i = 0; i < dueKeys.Count; i++)
        {
            _PushMsgs.Remove(dueKeys[i]);
        }
        PlayerPrefs.SetString(PrefsKeyHead + _AccountName + "_" + _ServiceName, sb.ToString());
    }

    /// <summary>
    /// A push due before the account was created belongs to an earlier account on this device:
    /// those are dropped before the pushes are stored.
    /// </summary>
    public void SetOfflineTipsByRegistrationTime()
    {
        long createTimeMs = accountCreateTime * 1000;
        List<int> oldKeys = new List<int>();
        foreach (KeyValuePair<int, PushMsg> kv in _PushMsgs)
        {
            if (kv.Value.Time < createTimeMs)
            {
                oldKeys.Add(kv.Key);
            }
        }
        for (int i = 0; i < oldKeys.Count; i++)
        {
            _PushMsgs.Remove(oldKeys[i]);
        }
        SetOfflineTips();
    }
}
