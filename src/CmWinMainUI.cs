using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The common key/value window: a title, one line of one key and value, a line of two keys and
/// values, and further rows of two values added under it (SetCmWinValTwoCtLineD).
/// </summary>
public class CmWinMainUI : ComponentBase
{
	public UILabel TitleLabel;
	public UILabel KeyOne;
	public UILabel ValOne;
	public UILabel KeyTwoA;
	public UILabel KeyTwoB;
	public UILabel ValTwoA;
	public UILabel ValTwoB;
	public UIGrid LineGrid;

	private List<GameObject> _Lines = new List<GameObject>();
	private int _LineCount;

	void OnEnable()
	{
		for (int i = 0; i < _Lines.Count; i++)
		{
			_Lines[i].SetActive(false);
		}
		_LineCount = 0;
	}

	public void SetTitle(string title)
	{
		TitleLabel.text = title;
	}

	public void SetCmWinKeyOneCt(string key)
	{
		KeyOne.text = key;
	}

	public void SetCmWinValOneCt(string val)
	{
		ValOne.text = val;
	}

	public void SetCmWinKeyTwoCt(string keyA, string keyB)
	{
		KeyTwoA.text = keyA;
		KeyTwoB.text = keyB;
	}

	public void SetCmWinValTwoCt(string valA, string valB)
	{
		ValTwoA.text = valA;
		ValTwoB.text = valB;
	}

	/// <summary>
	/// Adds a row of two values under the two-key line.
	/// </summary>
	public void SetCmWinValTwoCtLineD(string valA, string valB)
	{
		GameObject line;
		if (_LineCount < _Lines.Count)
		{
			line = _Lines[_LineCount];
			line.SetActive(true);
		}
		else
		{
			line = new GameObject("Line" + _LineCount);
			line.transform.parent = LineGrid.transform;
			line.AddComponent<UILabel>();
			_Lines.Add(line);
		}
		_LineCount++;
		line.GetComponent<UILabel>().text = valA + " " + valB;
		LineGrid.Reposition();
	}

	public void Close()
	{
		WorldUIMain.Instance.CloseUIWindow();
	}
}
