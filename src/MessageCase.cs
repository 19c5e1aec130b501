using UnityEngine;

/// <summary>
/// The confirm box (Prefabs/TipBox/MessageBox). Each Show adds one box under the given parent (the
/// open screen, or the UI when none is given) with the text, and calls back when the player
/// answers; the box is removed before the callback runs, so the callback may open another one.
/// The prefab's children are found by name: ContentLabel, TitleLabel, OKBtn, CancelBtn, CloseBtn.
/// </summary>
public class MessageCase
{
	public delegate void OnOK(object obj);
	public delegate void OnCancel(object obj);

	private GameObject _Box;
	private OnOK _OK;
	private OnCancel _Cancel;
	private object _OKParam;
	private object _CancelParam;
	private bool _CloseOnOK = true;

	/// <summary>
	/// Two buttons. ok gets okParam, cancel (when given) cancelParam; title replaces the prefab's
	/// title when not empty, and a depth above 0 is set on the box's panel.
	/// </summary>
	public void Show(string text, GameObject parent, OnOK ok, OnCancel cancel = null, object okParam = null, object cancelParam = null, string title = "", int depth = 0)
	{
		Create(text, parent, title, depth);
		_OK = ok;
		_Cancel = cancel;
		_OKParam = okParam;
		_CancelParam = cancelParam;
		_CloseOnOK = true;
		SetButton("OKBtn", true, OnClickOK);
		SetButton("CancelBtn", true, OnClickCancel);
		SetButton("CloseBtn", false, null);
	}

	/// <summary>
	/// One button. closeOnOK false keeps the box up after the button (the callback then decides);
	/// showClose adds the close button, which takes the box down without calling ok.
	/// </summary>
	public void ShowSingleBtn(string text, GameObject parent, OnOK ok = null, object okParam = null, string title = null, bool closeOnOK = true, bool showClose = false)
	{
		Create(text, parent, title, 0);
		_OK = ok;
		_Cancel = null;
		_OKParam = okParam;
		_CancelParam = null;
		_CloseOnOK = closeOnOK;
		SetButton("OKBtn", true, OnClickOK);
		SetButton("CancelBtn", false, null);
		SetButton("CloseBtn", showClose, OnClickCancel);
	}

	/// <summary>
	/// The lost-connection box: one button and the close button, each with its own callback, so
	/// the player cannot leave it without one of them.
	/// </summary>
	public void ShowSingleBtnDisConnect(string text, GameObject parent, OnOK ok, OnCancel close)
	{
		Create(text, parent, null, 0);
		_OK = ok;
		_Cancel = close;
		_OKParam = null;
		_CancelParam = null;
		_CloseOnOK = true;
		SetButton("OKBtn", true, OnClickOK);
		SetButton("CancelBtn", false, null);
		SetButton("CloseBtn", true, OnClickCancel);
	}

	private void Create(string text, GameObject parent, string title, int depth)
	{
		Close();
		if (parent == null)
		{
			if (WorldUIMain.Instance != null && WorldUIMain.Instance.CenterCityUI != null)
			{
				parent = WorldUIMain.Instance.CenterCityUI;
			}
			else
			{
				Camera uiCamera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("MyUI"));
				if (uiCamera != null)
				{
					parent = uiCamera.gameObject;
				}
			}
		}
		GameObject prefab = GameAssetCache.LoadPrefab(GameAssetCache.MessageBoxPrefabPath, false, true, true) as GameObject;
		_Box = NGUITools.AddChild(parent, prefab);
		if (depth > 0)
		{
			UIPanel panel = _Box.GetComponent<UIPanel>();
			if (panel != null)
			{
				panel.depth = depth;
			}
		}
		SetLabel("ContentLabel", text);
		if (!string.IsNullOrEmpty(title))
		{
			SetLabel("TitleLabel", title);
		}
	}

	private void SetLabel(string childName, string text)
	{
		Transform child = _Box.transform.Find(childName);
		if (child == null)
		{
			return;
		}
		UILabel label = child.GetComponent<UILabel>();
		if (label != null)
		{
			label.text = text;
		}
	}

	private void SetButton(string childName, bool active, UIEventListener.VoidDelegate onClick)
	{
		Transform child = _Box.transform.Find(childName);
		if (child == null)
		{
			return;
		}
		child.gameObject.SetActive(active);
		UIEventListener.Get(child.gameObject).onClick = active ? onClick : null;
	}

	private void OnClickOK(GameObject go)
	{
		OnOK ok = _OK;
		object param = _OKParam;
		if (_CloseOnOK)
		{
			Close();
		}
		if (ok != null)
		{
			ok(param);
		}
	}

	private void OnClickCancel(GameObject go)
	{
		OnCancel cancel = _Cancel;
		object param = _CancelParam;
		Close();
		if (cancel != null)
		{
			cancel(param);
		}
	}

	private void Close()
	{
		if (_Box != null)
		{
			Object.Destroy(_Box);
			_Box = null;
		}
	}
}
