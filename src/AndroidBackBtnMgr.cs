using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The windows that the back key closes, the last opened on top. A window pushes itself with its
/// close action when it shows and pops itself when it hides; the back key runs the top one's close
/// action.
/// </summary>
public class AndroidBackBtnMgr
{
	private class BackEntry
	{
		public MonoBehaviour UI;
		public Action Close;
	}

	private List<BackEntry> _Stack = new List<BackEntry>();

	public void PushUI(MonoBehaviour ui, Action close)
	{
		BackEntry entry = new BackEntry();
		entry.UI = ui;
		entry.Close = close;
		_Stack.Add(entry);
	}

	/// <summary>
	/// Removes the top window; an empty stack is left as it is.
	/// </summary>
	public void PopUI()
	{
		if (_Stack.Count > 0)
		{
			_Stack.RemoveAt(_Stack.Count - 1);
		}
	}

	/// <summary>
	/// Runs the close action of the top window that still exists. Windows destroyed without
	/// popping themselves are dropped on the way.
	/// </summary>
	public void OnAndroidBtnBackClicked()
	{
		while (_Stack.Count > 0)
		{
			BackEntry entry = _Stack[_Stack.Count - 1];
			if (entry.UI == null)
			{
				_Stack.RemoveAt(_Stack.Count - 1);
				continue;
			}
			if (entry.Close != null)
			{
				entry.Close();
			}
			return;
		}
	}
}
