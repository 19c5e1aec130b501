using System.Collections.Generic;
using net_pb;

/// <summary>
/// One row of an ExlData table: its cells in column order, each a boxed int, float or string.
/// </summary>
public class ExlRow
{
	/// <summary>
	/// The cells in column order; some callers read a column by its position here.
	/// </summary>
	public object[] FieldList;

	public ExlRow(object[] fields)
	{
		FieldList = fields;
	}

	/// <summary>
	/// The cell at this column index, or null for an index outside the row (a column the table does
	/// not have resolves to -1). ToString() on the cell gives its text. The cell comes back dynamic
	/// because callers assign and compare it directly as the number it holds.
	/// </summary>
	public dynamic GetRowField(int field)
	{
		if (field < 0 || field >= FieldList.Length)
			return null;
		return FieldList[field];
	}

	/// <summary>
	/// The item rewards (reward type 7, item id in arg1, count in arg2) of the reward columns
	/// idFields/numFields; an id of 0 or -1 is an empty column.
	/// </summary>
	public List<PBReward> GetItemRewards(int[] idFields, int[] numFields)
	{
		List<PBReward> list = new List<PBReward>();
		for (int i = 0; i < idFields.Length; i++)
		{
			int itemId = (int)GetRowField(idFields[i]);
			if (itemId == 0 || itemId == -1)
				continue;
			PBReward reward = new PBReward();
			reward.type = 7;
			reward.arg1 = itemId;
			reward.arg2 = (int)GetRowField(numFields[i]);
			list.Add(reward);
		}
		return list;
	}
}
