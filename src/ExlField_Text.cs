/// <summary>
/// A static constructor looks up the column indexes of Text, Priority and Color in ExlDataMgr.Text
/// once; if that table is null, all three stay 0.
/// </summary>
public class ExlField_Text
{
    public static readonly int mText;
    public static readonly int mPriority;
    public static readonly int mColor;

    static ExlField_Text()
    {
        ExlData exlData = ExlDataMgr.Text;
        if(exlData != null)
        {
            exlData.GetFieldByName("Text", out mText);
            exlData.GetFieldByName("Priority", out mPriority);
            exlData.GetFieldByName("Color", out mColor);
        }
    }
}
