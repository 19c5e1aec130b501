using net_pb;
using UnityEngine;

/// <summary>
/// Names a bookmark of a land point (x, y) before it is saved; id is the bookmark renamed, -1 for
/// a new one.
/// </summary>
public class WorldCollectEditUI : ComponentBase
{
	public UIInput NameInput;
	public UILabel PosLabel;

	private int _X;
	private int _Y;
	private int _Id;

	public void Init(int x, int y, string name, int id)
	{
		_X = x;
		_Y = y;
		_Id = id;
		S2CBookMarkInfo saved = id > 0 ? null : Game.BookMarkMgr.GetByPoint(x, y);
		if (saved != null)
		{
			_Id = saved.id;
		}
		NameInput.value = name;
		PosLabel.text = "(" + x + "," + y + ")";
	}

	public void OnSave()
	{
		if (string.IsNullOrEmpty(NameInput.value))
		{
			return;
		}
		GameSendMsg.C2SBookMarkSave(_Id > 0 ? _Id : 0, _X, _Y, NameInput.value, 0);
		WorldUIMain.Instance.CloseWindowsBase(this);
	}

	public void Close()
	{
		WorldUIMain.Instance.CloseWindowsBase(this);
	}
}
