using System.Collections.Generic;
using net_pb;
using UnityEngine;

/// <summary>
/// The list of the player's bookmarks (Prefabs/WorldUI/WorldCollectUI), opened from the world's
/// top bar: one row (WorldCollectItemUI) a bookmark, redrawn when the bookmarks change.
/// </summary>
public class WorldCollectUI : ComponentBase
{
	public UIGrid Grid;

	private List<WorldCollectItemUI> _Items = new List<WorldCollectItemUI>();

	void OnEnable()
	{
		Game.Instance.BookMarkUpdateEvt += Refresh;
		Refresh();
	}

	void OnDisable()
	{
		Game.Instance.BookMarkUpdateEvt -= Refresh;
	}

	private void Refresh()
	{
		for (int i = 0; i < _Items.Count; i++)
		{
			_Items[i].gameObject.SetActive(false);
		}
		GameObject prefab = GameAssetCache.LoadPrefab(GameAssetCache.WorldCollectItemUIPath, false, true, true) as GameObject;
		int index = 0;
		foreach (S2CBookMarkInfo info in Game.BookMarkMgr.BookMarks.Values)
		{
			WorldCollectItemUI item;
			if (index < _Items.Count)
			{
				item = _Items[index];
				item.gameObject.SetActive(true);
			}
			else
			{
				item = NGUITools.AddChild(Grid.gameObject, prefab).GetComponent<WorldCollectItemUI>();
				_Items.Add(item);
			}
			index++;
			item.Init(info);
		}
		Grid.Reposition();
	}

	public void Close()
	{
		WorldUIMain.Instance.CloseUIWindow();
	}
}
