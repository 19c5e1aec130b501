public class ExlField_GuideDetail
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.GuideDetail is null they
    /// all stay 0.
    /// </summary>
    public static readonly int BodyRes;
    public static readonly int BottomBtnID;
    public static readonly int Btns;
    public static readonly int Delay;
    public static readonly int DetailType;
    public static readonly int Guide;
    public static readonly int ID;
    public static readonly int Next;
    public static readonly int Param_1;
    public static readonly int Param_2;
    public static readonly int StartSound;
    public static readonly int Text;
    public static readonly int TextPositionY;
    public static readonly int Title;

    static ExlField_GuideDetail()
    {
        ExlData exlData = ExlDataMgr.GuideDetail;
        if(exlData != null)
        {
            exlData.GetFieldByName("BodyRes", out BodyRes);
            exlData.GetFieldByName("BottomBtnID", out BottomBtnID);
            exlData.GetFieldByName("Btns", out Btns);
            exlData.GetFieldByName("Delay", out Delay);
            exlData.GetFieldByName("DetailType", out DetailType);
            exlData.GetFieldByName("Guide", out Guide);
            exlData.GetFieldByName("ID", out ID);
            exlData.GetFieldByName("Next", out Next);
            exlData.GetFieldByName("Param_1", out Param_1);
            exlData.GetFieldByName("Param_2", out Param_2);
            exlData.GetFieldByName("StartSound", out StartSound);
            exlData.GetFieldByName("Text", out Text);
            exlData.GetFieldByName("TextPositionY", out TextPositionY);
            exlData.GetFieldByName("Title", out Title);
        }
    }

    /// <summary>
    /// The name of the button a guide step points at; empty when there is no row.
    /// </summary>
    public static string GetBtnsByID(int id)
    {
        ExlRow row = ExlDataMgr.GuideDetail.GetRowById(id);
        if (row == null)
            return string.Empty;
        return row.GetRowField(Btns).ToString();
    }

    public static string GetTitleByID(int id)
    {
        ExlRow row = ExlDataMgr.GuideDetail.GetRowById(id);
        if (row == null)
            return string.Empty;
        return row.GetRowField(Title).ToString();
    }

    /// <summary>
    /// The ID of a guide's first step: the first row, in table order, whose Guide is this guide;
    /// 0 when it has none.
    /// </summary>
    public static int getFristGuideDetail(int guideId)
    {
        ExlData data = ExlDataMgr.GuideDetail;
        for (int i = 0; i < data.GetRowCount(); i++)
        {
            ExlRow row = data.GetRowByIndex(i);
            if ((int)row.GetRowField(Guide) == guideId)
                return (int)row.GetRowField(ID);
        }
        return 0;
    }
}
