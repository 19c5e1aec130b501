/*
 * Keeps ids to hide; GetIfShowByID returns false for any id in the list and true otherwise,
 * including when the list is empty.
 */
using System.Collections.Generic;

public class HideOrShowMgr 
{

    #region 字段
    List<int> _HideList = new List<int>();
    #endregion

  

    #region 属性
    public List<int> HideList
    {
        get { return _HideList; }
        set { _HideList = value; }
    }
    #endregion

    
    /// <summary>
    /// Copies info's ids into the held list, replacing its contents.
    /// </summary>
    public void InitHideList(List<int> info)
	{
        if (_HideList.Count != 0)
        {
            _HideList.Clear();
        }
        if (info.Count != 0)
        {
            _HideList.AddRange(info);
        }
    }

    public bool GetIfShowByID(int id)
    {
           for (int i = 0; i < _HideList.Count; i++)
        {
            if (_HideList[i] == id)
            {
                return false;
            }
        }
        return true;
    }

}
