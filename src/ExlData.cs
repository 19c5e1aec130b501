using System.Collections.Generic;

/// <summary>
/// One config table read from a tab-separated text: the first line holds the column names, the
/// second the column types (int, float or string), and every further line is one row whose first
/// column is the row id. Cells are kept as the boxed int, float or string of their column's type,
/// so callers cast them the way the columns are declared.
/// </summary>
public class ExlData
{
	string[] _FieldNames;
	List<ExlRow> _Rows = new List<ExlRow>();
	Dictionary<int, ExlRow> _RowsById = new Dictionary<int, ExlRow>();

	public ExlData(string text)
	{
		string[] lines = text.Replace("\r", "").Split('\n');
		if (lines.Length < 2)
		{
			_FieldNames = new string[0];
			return;
		}

		_FieldNames = lines[0].Split('\t');
		string[] types = lines[1].Split('\t');
		for (int i = 2; i < lines.Length; i++)
		{
			if (lines[i].Length == 0)
				continue;

			string[] cells = lines[i].Split('\t');
			object[] fields = new object[_FieldNames.Length];
			for (int j = 0; j < fields.Length; j++)
			{
				string cell = j < cells.Length ? cells[j] : string.Empty;
				string type = j < types.Length ? types[j] : "string";
				fields[j] = ParseCell(cell, type);
			}

			ExlRow row = new ExlRow(fields);
			_Rows.Add(row);
			// A repeated id keeps its first row for GetRowById; the later row is still reachable by
			// index.
			int id = (int)fields[0];
			if (!_RowsById.ContainsKey(id))
				_RowsById.Add(id, row);
		}
	}

	/// <summary>
	/// An empty number cell reads as 0; a cell that is not a number of its column's type throws, so a
	/// broken table shows up when it is loaded.
	/// </summary>
	static object ParseCell(string cell, string type)
	{
		if (type == "int")
			return cell.Length == 0 ? 0 : int.Parse(cell, System.Globalization.CultureInfo.InvariantCulture);
		if (type == "float")
			return cell.Length == 0 ? 0f : float.Parse(cell, System.Globalization.CultureInfo.InvariantCulture);
		return cell;
	}

	/// <summary>
	/// Gives the index of the named column, or -1 (and false) when the table has no such column.
	/// </summary>
	public bool GetFieldByName(string name, out int index)
	{
		for (int i = 0; i < _FieldNames.Length; i++)
		{
			if (_FieldNames[i] == name)
			{
				index = i;
				return true;
			}
		}
		index = -1;
		return false;
	}

	/// <summary>
	/// Null when no row has this id.
	/// </summary>
	public ExlRow GetRowById(int id)
	{
		ExlRow row;
		if (_RowsById.TryGetValue(id, out row))
			return row;
		return null;
	}

	/// <summary>
	/// Rows in file order from 0; an index outside the table gives null.
	/// </summary>
	public ExlRow GetRowByIndex(int index)
	{
		if (index < 0 || index >= _Rows.Count)
			return null;
		return _Rows[index];
	}

	public int GetRowCount()
	{
		return _Rows.Count;
	}

	/// <summary>
	/// The cell of the row with this id, or null when there is no such row.
	/// </summary>
	public object GetField(int id, int field)
	{
		ExlRow row = GetRowById(id);
		if (row == null)
			return null;
		return row.GetRowField(field);
	}

	/// <summary>
	/// The cell of the row at this index, or null when the index is outside the table.
	/// </summary>
	public object GetFieldByRowIndexAndFieldIndex(int rowIndex, int fieldIndex)
	{
		ExlRow row = GetRowByIndex(rowIndex);
		if (row == null)
			return null;
		return row.GetRowField(fieldIndex);
	}

	/// <summary>
	/// The rows whose int column field holds value, in file order.
	/// </summary>
	public List<ExlRow> GetRowsByField(int field, long value)
	{
		List<ExlRow> list = new List<ExlRow>();
		foreach (ExlRow row in _Rows)
		{
			if ((int)row.GetRowField(field) == value)
				list.Add(row);
		}
		return list;
	}

	/// <summary>
	/// The first row that matches, in file order, or null.
	/// </summary>
	public ExlRow Find(System.Predicate<ExlRow> match)
	{
		return _Rows.Find(match);
	}

	/// <summary>
	/// The first row whose int columns field1 and field2 hold value1 and value2, or null.
	/// </summary>
	public ExlRow GetRowByFields(int field1, long value1, int field2, long value2)
	{
		foreach (ExlRow row in _Rows)
		{
			if ((int)row.GetRowField(field1) == value1 && (int)row.GetRowField(field2) == value2)
				return row;
		}
		return null;
	}
}
