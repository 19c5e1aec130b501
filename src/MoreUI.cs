/*
 * Builds the More panel's grid of function buttons from the More table. Awake sets the title and
 * fills the static cityBuildingDict. Start runs InitItem, which keeps rows whose ShowType is 1 or
 * 2, sorts them by Sort and adds one row prefab per RowLength items under table, each filled with
 * FunctionItem children placed by SetPostion. Table and scroll view are repositioned 0.2 s later.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class MoreItem
{
    public int ID;
    public ExlRow Row;
}

public class MoreUI : ComponentBase
{
    public UITable table;
    public UIScrollView PanelScrollView;

    public int RowLength = 4;

    /// <summary>
    /// Next item position in the current row; reset for each row, while SetPostion adds 156 to x,
    /// so four items sit at x -234, -78, 78 and 234.
    /// </summary>
    private int x = -234;
    private int y = 20;

    /// <summary>
    /// Suffix for row names, giving row10, row11 and so on in creation order.
    /// </summary>
    private int index = 10;

    /// <summary>
    /// Rebuilt on every Awake from rows with a non-empty Prefabs field; Dictionary.Add throws if
    /// two such rows share a BuildingID.
    /// </summary>
    public static Dictionary<BuildingType,string> cityBuildingDict;

    void Awake()
    {
        CommonUITitleSmall mc = gameObject.GetComponentInChildren<CommonUITitleSmall>();
        mc.Init(ExlDataMgr.GetText(3300), 0, false);
        cityBuildingDict = new Dictionary<BuildingType, string>();
        for (int i = 0; i < ExlDataMgr.Building.GetRowCount(); i++)
        {
            ExlRow row = ExlDataMgr.Building.GetRowByIndex(i);
            int type = int.Parse(row.GetRowField(ExlField_Building.BuildingID).ToString());
            string str = (string)row.GetRowField(ExlField_Building.Prefabs);
            if (!string.IsNullOrEmpty(str))
            {
                cityBuildingDict.Add((BuildingType)type, str);
            }
        }
    }
    void Start()
    {
        InitItem();
    }

    void OnEnable()
    {
        CommonUITitleSmall mc = gameObject.GetComponentInChildren<CommonUITitleSmall>();
        mc.Init(ExlDataMgr.GetText(3300), 0, false);
    }

    void InitItem()
    {
        GameObject row = (GameObject)GameAssetCache.LoadPrefab("Prefabs/More/MoreRowLine", false, true);
        GameObject item = (GameObject)GameAssetCache.LoadPrefab("Prefabs/More/FunctionItem", false, true);
        GameObject parent;

        List<ExlRow> origin = new List<ExlRow>();

        int showType = 2;

        GameDebug.Log("============== MoreUI  ShowType==========="+showType,"MyDebug=");

        for (int i = 0; i < ExlDataMgr.More.GetRowCount(); i++)
        {
            ExlRow row1 = ExlDataMgr.More.GetRowByIndex(i);
            if(row1 != null)
            {
                if((int)row1.GetRowField(ExlField_More.ShowType) == 1 || (int)row1.GetRowField(ExlField_More.ShowType) == showType)
                {
                    origin.Add(ExlDataMgr.More.GetRowByIndex(i));
                }
            }
        }

        List<ExlRow> itemList = new List<ExlRow>();
        
        itemList = SortBySortID(origin);

        // Rounds up: 9 items with RowLength 4 give 9 % 4 = 1, so 9 / 4 + 1 = 3 rows.
        int count = itemList.Count % RowLength == 0 ? (itemList.Count / RowLength) : (itemList.Count / RowLength) + 1;
        for (int i = 0; i < count; ++i)
        {
            parent = NGUITools.AddChild(table.gameObject, row);
            SetRowName(parent);
            x = -234;
            y = 20;
            // Items come off the front of the sorted list, so 9 items fill rows of 4, 4 and 1 and
            // the last row's spare slots stay empty.
            for (int j = 0; j < RowLength; j++)
            {
                if (itemList.Count != 0)
                {
                    if (itemList[0] != null)
                    {
                        SetItemValue tempTtem = SetPostion(NGUITools.AddChild(parent, item)).GetComponent<SetItemValue>();
                        tempTtem.Init(itemList[0]);
                        itemList.RemoveAt(0);
                    }
                }
            }
        }

        // Invoke finds RefreshTable by name, so renaming that method silently stops the
        // repositioning.
        Invoke("RefreshTable",0.2f);
    }

    void RefreshTable()
    {
        table.Reposition();
        PanelScrollView.RestrictWithinBounds(true);
        PanelScrollView.ResetClipping();
    }

    List<ExlRow> SortBySortID(List<ExlRow> rows)
    {
        List<ExlRow> tempList = new List<ExlRow>();

        // OrderBy is stable, so equal Sort values keep table order; int.Parse throws if a Sort
        // value is not a whole number.
        var teams = from item in rows
                    orderby int.Parse(item.GetRowField(ExlField_More.Sort).ToString()) ascending
                    select item;
        foreach (ExlRow i in teams)
        {
            tempList.Add(i);
        }

        return tempList;
    }

    GameObject SetPostion(GameObject obj)
    {
        obj.transform.localPosition = new Vector3(x, y);

        x += 156;
        return obj;
    }

    void SetRowName(GameObject obj)
    {
        obj.name = "row" + index;
        index++;
    }
}
