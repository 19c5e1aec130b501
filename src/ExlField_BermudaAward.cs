/*
 * Resolves the BermudaAward column indexes once, then reads rows through them. Every row has five
 * reward tiers, each spread over five parallel columns (Point, RewardID, RewardNUM, Content,
 * Effect), and a PowerRange cell written as text. GetMinPower scans every row for the lowest
 * power. GetResultByRow turns one row into five RewardInfoResult entries.
 */
using System.Collections.Generic;

public class ExlField_BermudaAward
{
    /// <summary>
    /// Column indexes resolved once in the static constructor; if ExlDataMgr.BermudaAward is null they
    /// all stay 0.
    /// </summary>
    public static readonly int AreaStart;
    public static readonly int Content_1;
    public static readonly int Content_2;
    public static readonly int Content_3;
    public static readonly int Content_4;
    public static readonly int Content_5;
    public static readonly int Effect_1;
    public static readonly int Effect_2;
    public static readonly int Effect_3;
    public static readonly int Effect_4;
    public static readonly int Effect_5;
    public static readonly int Point_1;
    public static readonly int Point_2;
    public static readonly int Point_3;
    public static readonly int Point_4;
    public static readonly int Point_5;
    public static readonly int PowerRange;
    public static readonly int RewardID_1;
    public static readonly int RewardID_2;
    public static readonly int RewardID_3;
    public static readonly int RewardID_4;
    public static readonly int RewardID_5;
    public static readonly int RewardNUM_1;
    public static readonly int RewardNUM_2;
    public static readonly int RewardNUM_3;
    public static readonly int RewardNUM_4;
    public static readonly int RewardNUM_5;

    static ExlField_BermudaAward()
    {
        ExlData exlData = ExlDataMgr.BermudaAward;
        if(exlData != null)
        {
            exlData.GetFieldByName("AreaStart", out AreaStart);
            exlData.GetFieldByName("Content_1", out Content_1);
            exlData.GetFieldByName("Content_2", out Content_2);
            exlData.GetFieldByName("Content_3", out Content_3);
            exlData.GetFieldByName("Content_4", out Content_4);
            exlData.GetFieldByName("Content_5", out Content_5);
            exlData.GetFieldByName("Effect_1", out Effect_1);
            exlData.GetFieldByName("Effect_2", out Effect_2);
            exlData.GetFieldByName("Effect_3", out Effect_3);
            exlData.GetFieldByName("Effect_4", out Effect_4);
            exlData.GetFieldByName("Effect_5", out Effect_5);
            exlData.GetFieldByName("Point_1", out Point_1);
            exlData.GetFieldByName("Point_2", out Point_2);
            exlData.GetFieldByName("Point_3", out Point_3);
            exlData.GetFieldByName("Point_4", out Point_4);
            exlData.GetFieldByName("Point_5", out Point_5);
            exlData.GetFieldByName("PowerRange", out PowerRange);
            exlData.GetFieldByName("RewardID_1", out RewardID_1);
            exlData.GetFieldByName("RewardID_2", out RewardID_2);
            exlData.GetFieldByName("RewardID_3", out RewardID_3);
            exlData.GetFieldByName("RewardID_4", out RewardID_4);
            exlData.GetFieldByName("RewardID_5", out RewardID_5);
            exlData.GetFieldByName("RewardNUM_1", out RewardNUM_1);
            exlData.GetFieldByName("RewardNUM_2", out RewardNUM_2);
            exlData.GetFieldByName("RewardNUM_3", out RewardNUM_3);
            exlData.GetFieldByName("RewardNUM_4", out RewardNUM_4);
            exlData.GetFieldByName("RewardNUM_5", out RewardNUM_5);
        }
    }

    /// <summary>
    /// The lowest power any row asks for: the smallest first number of the "min,max" PowerRange
    /// cells; 0 for an empty table.
    /// </summary>
    public static long GetMinPower()
    {
        long min = 0;
        // Reads the table straight from ExlDataMgr on each pass and uses the PowerRange index set
        // by the static constructor. With no rows the loop never runs and the result stays at its
        // starting 0.
        for (int i = 0; i < ExlDataMgr.BermudaAward.GetRowCount(); i++)
        {
            // The cell is turned to text and split on commas. A cell with no comma yields one
            // part, and that whole text is parsed.
            string[] range = ExlDataMgr.BermudaAward.GetRowByIndex(i).GetRowField(PowerRange).ToString().Split(',');
            // long.Parse throws on an empty or non-numeric first part, so one bad cell stops the
            // whole scan.
            long power = long.Parse(range[0]);
            // The i == 0 test lets the first row seed the minimum, so the starting 0 never wins.
            // Example: rows "300,800" then "100,500" give 300, then 100.
            if (i == 0 || power < min)
                min = power;
        }
        return min;
    }

    /// <summary>
    /// The five reward tiers of a row: tier i (1 to 5) holds Point_i, RewardID_i, RewardNUM_i,
    /// Content_i and Effect_i, and becomes level 5 - i, so tier 1 is level 4, the lowest.
    /// </summary>
    public static List<RewardInfoResult> GetResultByRow(ExlRow row)
    {
        List<RewardInfoResult> list = new List<RewardInfoResult>();
        // A null row gives an empty list, not null, so callers can always iterate the result.
        if (row == null)
            return list;
        // The five arrays line up by position, so entry i of each names the columns of tier i + 1.
        int[] points = { Point_1, Point_2, Point_3, Point_4, Point_5 };
        int[] ids = { RewardID_1, RewardID_2, RewardID_3, RewardID_4, RewardID_5 };
        int[] nums = { RewardNUM_1, RewardNUM_2, RewardNUM_3, RewardNUM_4, RewardNUM_5 };
        int[] contents = { Content_1, Content_2, Content_3, Content_4, Content_5 };
        int[] effects = { Effect_1, Effect_2, Effect_3, Effect_4, Effect_5 };
        for (int i = 0; i < points.Length; i++)
        {
            RewardInfoResult result = new RewardInfoResult();
            // Levels run backwards: i = 0 gives 4 and i = 4 gives 0. The list therefore holds
            // levels 4, 3, 2, 1, 0 in that order.
            result.level = points.Length - 1 - i;
            // The points cell goes through ToString and long.Parse, so it may hold any numeric
            // type, but it must be numeric text.
            result.targetPoint = long.Parse(row.GetRowField(points[i]).ToString());
            // The id, num and effect cells are unboxed with (int), which throws
            // InvalidCastException unless the cell holds a boxed int.
            result.id = (int)row.GetRowField(ids[i]);
            result.num = (int)row.GetRowField(nums[i]);
            // The Content cell is a translation key, and the name comes back in the current
            // language.
            result.nameStr = ExlDataMgr.GetTranslation(row.GetRowField(contents[i]).ToString());
            result.isEffect = (int)row.GetRowField(effects[i]);
            list.Add(result);
        }
        return list;
    }
}
