/*
 * Loads the loading-tip table once and serves tips from it. It can return one random translated
 * tip, or all tips whose minimum CV base level the player has reached.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoginTipsText : Singleton<LoginTipsText>
{
    ExlData loginTipsText;

    public static ExlData Exl_LoginTipsText
    {
        get { return Singleton<LoginTipsText>.instance.loginTipsText; }
    }

    /// <summary>
    /// Column indices, looked up by name in InitTipsText and later passed to GetRowField.
    /// </summary>
    public static int TipID;
    public static int Text;
    public static int CVLevel_Min;



    public void InitTipsText()
    {
        loginTipsText = InitExldata("Data/LoadingTips");
        if (loginTipsText != null)
        {
            loginTipsText.GetFieldByName("TipID", out TipID);
            loginTipsText.GetFieldByName("Text", out Text);
            loginTipsText.GetFieldByName("CVLevel_Min", out CVLevel_Min);
        }
        // The data bundle is unloaded once the table has been read.
        Singleton<GameDataLoader_bw>.Instance.UnloadDataBundle();
    }

    public string RandomText()
    {
        // Row ids start at 1 and Random.Range's int upper bound is exclusive. With 10 rows, count
        // is 11 and index falls in 1 to 10. A missing row returns text 10008.
        int count = loginTipsText.GetRowCount() + 1;
        int index = Random.Range(1, count);
        if(loginTipsText.GetRowById(index)!=null)
        {
            return ExlDataMgr.GetTranslation(loginTipsText.GetRowById(index).GetRowField(Text).ToString());
        }
        return ExlDataMgr.GetText(10008);
    }

    public List<string> GetTipsByLevel()
    {
        int count = loginTipsText.GetRowCount() + 1;       
        
        List<string> list = new List<string>();
        
        for (int i = 1; i < count; i++)
        {
            ExlRow exlRow = loginTipsText.GetRowById(i);
            if(exlRow != null)
            {
                // A tip is kept when its parsed CVLevel_Min is at most the current CVBase building
                // level.
                if (int.Parse(exlRow.GetRowField(CVLevel_Min).ToString()) <= Game.CityMgr.BuildLevel(BuildingType.CVBase))
                {
                    list.Add(ExlDataMgr.GetTranslation(exlRow.GetRowField(Text).ToString()));
                }
            }
        }
        
        return list;
    }

    ExlData InitExldata(string name)
    {
        ExlDataAsset exldata = Singleton<GameDataLoader_bw>.Instance.Load(name) as ExlDataAsset;
        if (exldata != null)
            return exldata.GetExlData();
        else
            return null;
    }
}
