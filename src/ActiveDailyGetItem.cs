/*
 * Fills one row of the daily-activity list from a server key/value pair: the key selects the
 * BehaviorAndScore row and the value is the score earned. A click opens ActiveDailyGetDetail with
 * that row and the latest score.
 */
using System;
using UnityEngine;

public class ActiveDailyGetItem : MonoBehaviour
{
    public UILabel title;
    public UITexture Icon;
    public UISprite IconSpr;
    public UISprite IconSpr2;
    public UILabel AddScore;
    public UISlider Progress;
    public UILabel ProgressLab;
    private GameObject ActiveDailyGetItemDetailPrefab;

    private ExlRow Line;
    private int OneCountScore;
    private int AllCount;
    private int ThisScore;


    public void InitGetItem(net_pb.PBIntKeyValue info)
    {
        Line = ExlDataMgr.BehaviorAndScore.GetRowById(info.key);
        // A missing row returns early and leaves Line null, which also makes OnClick do nothing.
        if (Line == null)
        {
            return;
        }
        title.text = ExlDataMgr.GetTranslation(Line.GetRowField(ExlField_BehaviorAndScore.ModuleTitle).ToString());

        Icon.mainTexture = GameAssetCache.LoadTexture(Line.GetRowField(ExlField_BehaviorAndScore.QuestIcon).ToString(), true, true, true,false,true);
        // With no texture loaded, the atlas field picks the visible sprite: "HD-tubiao" shows
        // IconSpr2, any other value shows IconSpr. IconSpr receives the atlas value as its sprite
        // name either way.
        if (Icon.mainTexture == null)
        {
            string ATLAS = Line.GetRowField(ExlField_BehaviorAndScore.atlas).ToString();
            if (ATLAS == "HD-tubiao")
            {
                IconSpr.gameObject.SetActive(false);
                IconSpr2.gameObject.SetActive(true);
            }
            else
            {
                IconSpr.gameObject.SetActive(true);
                IconSpr2.gameObject.SetActive(false);
            }

            IconSpr.spriteName = ATLAS;
        }
        else
        {
            IconSpr2.gameObject.SetActive(false);
            IconSpr.spriteName = "";
        }
       
       

        OneCountScore = (int)Line.GetRowField(ExlField_BehaviorAndScore.GetPoints);
        AllCount = (int)Line.GetRowField(ExlField_BehaviorAndScore.Arg3);

        AddScore.text = "+" + OneCountScore;

        Refresh(info.value);
    }

    public void Refresh(int score)
    {
        // Progress is score over the full score of GetPoints × Arg3, using float division. For
        // example, 30 / (10 × 5) = 0.6 is shown as 60%.
        Progress.value = (float)score / (OneCountScore * AllCount);
        ProgressLab.text = Mathf.RoundToInt(Progress.value * 100).ToString() + "%";
        // Kept for OnClick, which hands it to the detail window.
        ThisScore = score;
    }

    void OnClick()
    {
        if (Line == null)
        {
            return;
        }
        ComponentBase compent = WorldUIMain.Instance.OpenWindowsBase("Prefabs/ActiveDaily/ActiveDailyGetDetail");
        ActiveDailyGetDetail info = (ActiveDailyGetDetail)compent;
        info.InitActiveDailyGetDetail(Line, ThisScore);
    }
}
