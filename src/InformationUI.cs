using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The information window of a building: a heading, a description, then tables whose rows are the
/// building's levels (the row of its current level highlighted), and a note at the bottom. Each
/// row is a line of one to four centred cells under Table.
/// </summary>
public class InformationUI : ComponentBase
{
	public UILabel HeadingLabel;
	public UILabel TitleLabel;
	public UILabel DesBottomLabel;
	public UITable Table;

	/// <summary>
	/// Width of the table; the cells of a row share it.
	/// </summary>
	public float TableWidth = 600f;

	private Color HighlightColor = new Color(1f, 215f / 255f, 76f / 255f);
	private Color GrayColor = new Color(174f / 255f, 174f / 255f, 174f / 255f);

	/// <summary>
	/// The cells of every row added since ClearChild, in order.
	/// </summary>
	[HideInInspector]
	public List<string[]> Rows = new List<string[]>();

	public void ClearChild()
	{
		Rows.Clear();
		NGUITools.DestroyChildren(Table.transform);
		DesBottomLabel.text = string.Empty;
	}

	public void SetInfoHeading(string heading)
	{
		HeadingLabel.text = heading;
	}

	public void SetInfoTitle(string title)
	{
		TitleLabel.text = title;
	}

	public void SetDesBottom(string des)
	{
		DesBottomLabel.text = des;
	}

	/// <summary>
	/// A caption line over the next table.
	/// </summary>
	public void SetInfoKeyLabelOneCenter(string key)
	{
		AddRow(new string[] { key }, false, false, 0);
	}

	/// <summary>
	/// The column titles of a table of count columns (2 to 4), the first being the level; radar
	/// tables lay their three columns out as the radar rows do.
	/// </summary>
	public void SetTitle(int count, string title0, string title1, string title2, string title3, bool isRadar = false)
	{
		string[] all = new string[] { title0, title1, title2, title3 };
		string[] cells = new string[Mathf.Clamp(count, 1, 4)];
		for (int i = 0; i < cells.Length; i++)
		{
			cells[i] = all[i];
		}
		AddRow(cells, false, false, 0);
	}

	public void SetInfoValueLabelTwoCenter(string value0, string value1, bool isCur = false, bool isGray = false, int level = 0)
	{
		AddRow(new string[] { value0, value1 }, isCur, isGray, level);
	}

	public void SetInfoValueLabelThreeCenter(string value0, string value1, string value2, bool isCur = false, bool isGray = false, int level = 0)
	{
		AddRow(new string[] { value0, value1, value2 }, isCur, isGray, level);
	}

	public void SetInfoValueLabelRadarThreeCenter(string value0, string value1, string value2, bool isCur = false, bool isGray = false, int level = 0)
	{
		AddRow(new string[] { value0, value1, value2 }, isCur, isGray, level);
	}

	public void SetInfoValueLabelFourCenter(string value0, string value1, string value2, string value3, bool isCur = false, bool isGray = false, int level = 0)
	{
		AddRow(new string[] { value0, value1, value2, value3 }, isCur, isGray, level);
	}

	public void Repositionlater()
	{
		Table.RepositionLate();
	}

	/// <summary>
	/// A line of cells: the current level's row is highlighted, a grey row dimmed.
	/// </summary>
	private void AddRow(string[] cells, bool isCur, bool isGray, int level)
	{
		Rows.Add(cells);
		GameObject row = new GameObject(string.Format("{0:d3}", Rows.Count) + "_" + level);
		row.transform.parent = Table.transform;
		row.transform.localPosition = Vector3.zero;
		row.transform.localScale = Vector3.one;
		row.layer = Table.gameObject.layer;
		float cellWidth = TableWidth / cells.Length;
		for (int i = 0; i < cells.Length; i++)
		{
			GameObject cell = new GameObject("cell" + i);
			cell.transform.parent = row.transform;
			cell.transform.localPosition = new Vector3(cellWidth * i - TableWidth / 2f + cellWidth / 2f, 0f, 0f);
			cell.transform.localScale = Vector3.one;
			cell.layer = row.layer;
			UILabel label = cell.AddComponent<UILabel>();
			label.text = cells[i];
			if (isCur)
			{
				label.color = HighlightColor;
			}
			else if (isGray)
			{
				label.color = GrayColor;
			}
		}
	}
}
