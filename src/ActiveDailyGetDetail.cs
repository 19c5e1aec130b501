/*
 * Shows the detail window for one daily-activity task row: title, picture, subtitle, progress in
 * counts and points, and a description built from the row's arguments. Goto then sends the player
 * to the task's target. InitActiveDailyGetDetail fills the labels and calls Setsubhead, which also
 * decides whether Goto must check the ArtiDock level first. Targetstr, saved during init, is read
 * by Goto.
 */
using UnityEngine;

public class ActiveDailyGetDetail : ComponentBase
{
    public UITexture Icon;
    public UILabel Title;
    public UILabel subhead;
    public UILabel Dec;
    public UILabel GotCounts;
    public UILabel GotScore;
    /// <summary>
    /// True only for task type 1016. Init resets it before Setsubhead runs, so a reused window
    /// never keeps the check from a previous row.
    /// </summary>
    private bool IsResHelp = false;
    private string Targetstr;


    public void InitActiveDailyGetDetail(ExlRow line, int gotScore)
    {
        IsResHelp = false;
        Title.text = ExlDataMgr.GetTranslation(line.GetRowField(ExlField_BehaviorAndScore.ModuleTitle).ToString());
        Icon.mainTexture = GameAssetCache.LoadTexture("Textures/MailInfoImage/" + line.GetRowField(ExlField_BehaviorAndScore.BigPicture).ToString(), true, true, true, true, true);
        subhead.text = ExlDataMgr.GetTranslation(line.GetRowField(ExlField_BehaviorAndScore.SpecificDescription).ToString());
        // A translated subtitle of "0" is shown as no subtitle.
        if (subhead.text == "0")
        {
            subhead.text = string.Empty;
        }
        // Counts use integer division. With GetPoints 10, Arg3 5 and gotScore 25, GotCounts gets
        // 2/5 and GotScore gets 25/50. GetPoints must be nonzero, or the division throws
        // DivideByZeroException.
        int onCou = (int)line.GetRowField(ExlField_BehaviorAndScore.GetPoints);
        int allcount = (int)line.GetRowField(ExlField_BehaviorAndScore.Arg3);
        Targetstr = line.GetRowField(ExlField_BehaviorAndScore.Referralguide).ToString();

        GotCounts.text = string.Format(ExlDataMgr.GetText(2000241),gotScore / onCou+"/"+allcount);
        GotScore.text = string.Format(ExlDataMgr.GetText(2000242), gotScore+"/" + allcount * onCou);

        Setsubhead(line);
    }

    void Setsubhead(ExlRow line)
    {
        int tasktype = (int)line.GetRowField(ExlField_BehaviorAndScore.TaskType);
        if (tasktype == 1016)
        {
            IsResHelp = true;
        }
        string Arg_1 = line.GetRowField(ExlField_BehaviorAndScore.Arg1).ToString();
        int Arg_2 = (int)line.GetRowField(ExlField_BehaviorAndScore.Arg2);
        int Arg_3 = (int)line.GetRowField(ExlField_BehaviorAndScore.Arg3);
        int GetPoints = (int)line.GetRowField(ExlField_BehaviorAndScore.GetPoints);
        string ProbablyDescribe = ExlDataMgr.GetTranslation(line.GetRowField(ExlField_BehaviorAndScore.ProbablyDescribe).ToString());
        GameDebug.Log("ProbablyDescribe:"+ProbablyDescribe, "MyDebug=");
        // Placeholder {0} is always Arg2 × Arg3. For 1003 to 1005 it is followed by the ship name
        // from Arg1 parsed as an int, then Arg2 and GetPoints. For 1021 and 1013 to 1028 it is
        // followed by Arg2 and GetPoints. Unlisted task types leave Dec with its previous text.
        switch (tasktype)
        {
            case 1001:
            case 1002:
            case 1006:
            case 1007:
            case 1008:
            case 1009:
            case 1010:
            case 1011:
            case 1012:
            case 1017:
            case 1018:
            case 1019:
            case 1020:
            case 1022:
            case 1029:
            case 1030:

                Dec.text = string.Format(ProbablyDescribe, (Arg_2 * Arg_3));
                break;
            case 1003:
            case 1004:
            case 1005:


                Dec.text = string.Format(ProbablyDescribe, (Arg_2 * Arg_3), ExlField_Ship.GetShipName(int.Parse(Arg_1)), Arg_2, GetPoints);
                break;

            case 1021:
                Dec.text = string.Format(ProbablyDescribe, (Arg_2 * Arg_3), Arg_2, GetPoints);
                break;
            case 1013:
            case 1014:
            case 1015:
            case 1016:
            case 1023:
            case 1024:
            case 1025:
            case 1026:
            case 1027:
            case 1028:



                Dec.text = string.Format(ProbablyDescribe, (Arg_2 * Arg_3), Arg_2, GetPoints);



                break;
        }

    }

    public void Close()
    {
        WorldUIMain.Instance.CloseWindowsBase();
    }

    public void Goto()
    {
        if (Game.CrossServerMgr.IsCrossServer)
        {
            Game.CrossServerMgr.PushMessage();
            return;
        }
        // For task type 1016, the ArtiDock building must reach the level stored in game config row
        // 118. Below that level, a message carrying the needed level is shown and nothing else
        // happens.
        if (IsResHelp)
        {
            int towerlevel = Game.CityMgr.BuildLevel(BuildingType.ArtiDock);
            int needtowerlevle = int.Parse(ExlField_GameConfig.GetArg1(118));
            if (towerlevel < needtowerlevle)
            {
                Singleton<MessageTotalMgr>.Instance.PushMessage(-120001, false, needtowerlevle);
                return;
            }
        }
        WorldUIMain.Instance.CloseAllUIPanel();
        // All panels are closed before navigating. A Targetstr that is not an integer leaves num
        // at 0 through the empty catch. Nonzero numbers go to GotoBuilding; anything else, "0"
        // included, goes to GotoGuideForActiveDaily as the raw string.
        int num = 0;
        try
        {
            num = int.Parse(Targetstr);
        }
        catch
        {
        }
     

        if (num != 0)
        {
            if (AjustQuest.Instance != null)
            {
                AjustQuest.Instance.GotoBuilding(num);
            }
        }
        else
        {
            if (AjustQuest.Instance != null)
            {
                AjustQuest.Instance.GotoGuideForActiveDaily(Targetstr);
            }
        }
    }
}
