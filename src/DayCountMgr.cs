/*
 * Keeps per-id daily counts from the server, replaced in full by DayCountDictionary and changed
 * one id at a time by DayCountUpdate.
 */
using System.Collections.Generic;

using net_pb;

public class DayCountMgr
{

    public DayCountMgr()
	{
		
	}

    private Dictionary<int, int> _DayCount=new Dictionary<int, int>();

    public Dictionary<int, int> DayCount
    {
        set { _DayCount = value; }
        get { return _DayCount; }
    }

    public void DayCountDictionary(List<net_pb.PBCount> DCount)
    {
        if (DayCount != null)
        {
            DayCount.Clear();
        }
        foreach (PBCount pBCount in DCount)
        {
            // Add throws on a duplicate id in the list; the count for id 4 also goes to
            // PopupControlMgr.InitWork.
            DayCount.Add(pBCount.id, pBCount.count);

            if (pBCount.id == 4)
            {
                Game.PopupControlMgr.InitWork(pBCount.count);
            }
        }
    }

    public void DayCountUpdate(net_pb.PBCount DayCountOne)
    {
        DayCount.Remove(DayCountOne.id);
        DayCount.Add(DayCountOne.id, DayCountOne.count);
    }

}
