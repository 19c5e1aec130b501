using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the screens that WorldUIMain opens (panels, windows and pop-ups) and of a few other
/// prefab roots. WorldUIMain finds it with GetComponentInChildren, renames it after the prefab path
/// and reads PanelUI's alpha; a screen that takes arguments overrides InitUI. The helpers below are
/// the ones the screens share for their prefab children.
/// </summary>
public class ComponentBase : MonoBehaviour
{
	private UIPanel _PanelUI;

	/// <summary>
	/// The screen's own panel. A panel whose alpha is below 1 is faded in, so WorldUIMain pushes
	/// it on the stack only after its first frames.
	/// </summary>
	public UIPanel PanelUI
	{
		get
		{
			if (_PanelUI == null)
			{
				_PanelUI = GetComponent<UIPanel>();
			}
			return _PanelUI;
		}
	}

	/// <summary>
	/// Hands a screen its arguments after it is opened. The base screen takes none.
	/// </summary>
	public virtual void InitUI(params object[] paramsList)
	{
	}

	/// <summary>
	/// The first T on go or below it, inactive children included; null when go is null.
	/// </summary>
	public T GetComponentInChild<T>(GameObject go) where T : Component
	{
		if (go == null)
		{
			return null;
		}
		T[] components = go.GetComponentsInChildren<T>(true);
		if (components == null || components.Length == 0)
		{
			return null;
		}
		return components[0];
	}

	/// <summary>
	/// Every T on go and below it, inactive children included; null when go is null.
	/// </summary>
	public T[] GetComponentsInChild<T>(GameObject go) where T : Component
	{
		if (go == null)
		{
			return null;
		}
		return go.GetComponentsInChildren<T>(true);
	}

	/// <summary>
	/// Puts t and everything below it on the layer, so one camera renders the whole hierarchy.
	/// </summary>
	public void SetGameObjectLayerInChild(Transform t, int layer)
	{
		if (t == null)
		{
			return;
		}
		t.gameObject.layer = layer;
		for (int i = 0; i < t.childCount; i++)
		{
			SetGameObjectLayerInChild(t.GetChild(i), layer);
		}
	}

	/// <summary>
	/// Makes parent hold count active rows of prefab and returns their T components in child order.
	/// Rows already under parent are reused (shown again) before new ones are added, and rows past
	/// count are hidden, so a list reopened with fewer entries keeps its pool.
	/// </summary>
	public List<T> CloneInner<T>(Component parent, int count, GameObject prefab) where T : Component
	{
		List<T> list = new List<T>();
		if (parent == null)
		{
			return list;
		}
		Transform root = parent.transform;
		for (int i = 0; i < count; i++)
		{
			GameObject row;
			if (i < root.childCount)
			{
				row = root.GetChild(i).gameObject;
			}
			else
			{
				row = NGUITools.AddChild(parent.gameObject, prefab);
			}
			if (!row.activeSelf)
			{
				row.SetActive(true);
			}
			list.Add(row.GetComponent<T>());
		}
		for (int i = count; i < root.childCount; i++)
		{
			root.GetChild(i).gameObject.SetActive(false);
		}
		return list;
	}

	/// <summary>
	/// CloneInner with the row prefab given by its component.
	/// </summary>
	public List<T> CloneInner<T>(Component parent, int count, T prefab) where T : Component
	{
		return CloneInner<T>(parent, count, prefab == null ? null : prefab.gameObject);
	}

	/// <summary>
	/// Runs action after delay seconds, as a coroutine of this screen: it does not run if the
	/// screen is disabled first.
	/// </summary>
	public void CallDelay(Action action, float delay)
	{
		if (action == null)
		{
			return;
		}
		StartCoroutine(DelayCall(action, delay));
	}

	private IEnumerator DelayCall(Action action, float delay)
	{
		yield return new WaitForSeconds(delay);
		action();
	}
}
