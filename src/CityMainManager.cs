using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The city scene's manager.
/// </summary>
public class CityMainManager : MonoBehaviour
{
    /// <summary>
    /// Ids of the People table rows of this kind: for EMOVE, the people with a speed above 0.
    /// Null when the table is not loaded.
    /// </summary>
    public static List<int> GetPeopleDataByType(EWalkPeopleType type)
    {
        ExlData table = ExlDataMgr.WalkPeople;
        if (table == null)
        {
            return null;
        }
        List<int> result = new List<int>();
        int count = table.GetRowCount();
        for (int i = 0; i < count; i++)
        {
            ExlRow row = table.GetRowByIndex(i);
            if (row == null)
            {
                continue;
            }
            float speed = float.Parse(row.GetRowField(ExlField_WalkPeople.Speed).ToString());
            if (type == EWalkPeopleType.EMOVE && speed > 0f)
            {
                result.Add(int.Parse(row.GetRowField(0).ToString()));
            }
        }
        return result;
    }
}
