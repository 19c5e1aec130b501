using System.Collections.Generic;
using net_pb;

/// <summary>
/// The empire (main-line) quests: their order from the EmpireQuest table, the state of each quest
/// the server reports (MissionResp) and the progress of their requirements. Main-line quests are
/// done one after the other, so the recommended quest is the first one not yet rewarded.
/// </summary>
public class QuestMgr
{
    /// <summary>
    /// EmpireQuestType of a main-line quest (1 main, 2 branch, 3 challenge, 4 epic).
    /// </summary>
    public const int MainQuestType = 1;

    /// <summary>
    /// When the daily missions are refreshed next, as the server sent it.
    /// </summary>
    public long RefreshTime;

    private List<int> _EmpireQuestList = new List<int>();
    private Dictionary<int, S2CMissionInfo> _MissionInfos = new Dictionary<int, S2CMissionInfo>();
    private Dictionary<int, S2CMissionRequire> _QuestProgress = new Dictionary<int, S2CMissionRequire>();

    public void Clear()
    {
        _EmpireQuestList.Clear();
        _MissionInfos.Clear();
        _QuestProgress.Clear();
    }

    /// <summary>
    /// Main-line quest ids in table order (the first column of a row is its id).
    /// </summary>
    public void InitEmpireQuestList()
    {
        _EmpireQuestList.Clear();
        ExlData table = ExlDataMgr.EmpireQuest;
        if (table == null)
        {
            return;
        }
        int count = table.GetRowCount();
        for (int i = 0; i < count; i++)
        {
            ExlRow row = table.GetRowByIndex(i);
            if (row == null)
            {
                continue;
            }
            if (int.Parse(row.GetRowField(ExlField_EmpireQuest.EmpireQuestType).ToString()) == MainQuestType)
            {
                _EmpireQuestList.Add(int.Parse(row.GetRowField(0).ToString()));
            }
        }
    }

    /// <summary>
    /// State of one quest as the server (or ClientControlMgr for a quest the client finishes by
    /// itself) reports it; Game.MonitorMissionResp passes it on.
    /// </summary>
    public void MissionResp(S2CMissionInfo info)
    {
        if (info == null)
        {
            return;
        }
        _MissionInfos[info.id] = info;
    }

    public void InitQuestProgress(List<S2CMissionRequire> requires)
    {
        _QuestProgress.Clear();
        if (requires == null)
        {
            return;
        }
        for (int i = 0; i < requires.Count; i++)
        {
            UpdateQuestProgress(requires[i]);
        }
    }

    public void UpdateQuestProgress(S2CMissionRequire require)
    {
        if (require == null)
        {
            return;
        }
        _QuestProgress[require.id] = require;
    }

    /// <summary>
    /// The main-line quest the player works on: the first one the server reported and has not
    /// rewarded; without such a report, the one after the last rewarded quest. 0 when every
    /// main-line quest is done.
    /// </summary>
    public int GetRecommonedQuestId()
    {
        int lastRewarded = -1;
        for (int i = 0; i < _EmpireQuestList.Count; i++)
        {
            S2CMissionInfo info;
            if (_MissionInfos.TryGetValue(_EmpireQuestList[i], out info))
            {
                if (info.state != ProtoEnumValueConvert.MissionState_Rewarded)
                {
                    return _EmpireQuestList[i];
                }
                lastRewarded = i;
            }
        }
        if (lastRewarded + 1 < _EmpireQuestList.Count)
        {
            return _EmpireQuestList[lastRewarded + 1];
        }
        return 0;
    }

    /// <summary>
    /// The first main-line quest not yet finished whose Referralguide names a building (the quests
    /// that raise the city's buildings); 0 when there is none.
    /// </summary>
    public int GetBuildingRecommonedQuestId()
    {
        for (int i = 0; i < _EmpireQuestList.Count; i++)
        {
            int id = _EmpireQuestList[i];
            if (IfFinishQuestById(id))
            {
                continue;
            }
            int buildingType = 0;
            if (int.TryParse(ExlField_EmpireQuest.GetReferralguide(id), out buildingType) && buildingType > 0)
            {
                return id;
            }
        }
        return 0;
    }

    /// <summary>
    /// A quest is finished once rewarded; a main-line quest also when it comes before the
    /// recommended one.
    /// </summary>
    public bool IfFinishQuestById(int id)
    {
        S2CMissionInfo info;
        if (_MissionInfos.TryGetValue(id, out info))
        {
            return info.state == ProtoEnumValueConvert.MissionState_Rewarded;
        }
        int index = _EmpireQuestList.IndexOf(id);
        if (index < 0)
        {
            return false;
        }
        int current = GetRecommonedQuestId();
        if (current == 0)
        {
            return true;
        }
        return index < _EmpireQuestList.IndexOf(current);
    }
}
