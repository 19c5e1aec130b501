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
}
