using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Changes the pirate wanted in a slot of the pirate finder: the levels of the slot's pirate rank
/// are listed (PirateFindLv, up to the highest level the stronghold allows) and the one picked is
/// sent to the server, which answers with the slot's new pirate.
/// </summary>
public class PirateFindEditUI : MonoBehaviour
{
	public UIGrid Grid;
	public UILabel TitleLabel;

	private int _Key;
	private int _Rank;
	private List<PirateFindLv> _Levels = new List<PirateFindLv>();

	/// <summary>
	/// key is the slot (1 for the first), rank the pirate's rank (variant + 1), level its level now.
	/// </summary>
	public void InitPirateFindEditUI(int key, int rank, int level)
	{
		_Key = key;
		_Rank = rank;
		TitleLabel.text = ExlDataMgr.GetText(2147) + level;
		int max = Game.PirateMgr.Max > 0 ? Game.PirateMgr.Max : 21;
		GameObject prefab = GameAssetCache.LoadPrefab(GameAssetCache.PirateFindLvPath, false, true, true) as GameObject;
		for (int lv = 1; lv <= max; lv++)
		{
			PirateFindLv item;
			if (lv - 1 < _Levels.Count)
			{
				item = _Levels[lv - 1];
				item.gameObject.SetActive(true);
			}
			else
			{
				item = NGUITools.AddChild(Grid.gameObject, prefab).GetComponent<PirateFindLv>();
				UIEventListener.Get(item.gameObject).onClick = OnClickLevel;
				_Levels.Add(item);
			}
			item.InitPirateFindLv(lv);
		}
		for (int i = max; i < _Levels.Count; i++)
		{
			_Levels[i].gameObject.SetActive(false);
		}
		Grid.Reposition();
	}

	private void OnClickLevel(GameObject go)
	{
		PirateFindLv item = go.GetComponent<PirateFindLv>();
		if (item == null)
		{
			return;
		}
		SetLevel(item.Level);
	}

	/// <summary>
	/// Wants the pirate of this rank at this level (pirate id (rank - 1) * 21 + level).
	/// </summary>
	public void SetLevel(int level)
	{
		LittleLoading.Open(3);
		GameSendMsg.C2SWantedPirate(_Key, (_Rank - 1) * 21 + level);
		Destroy(gameObject);
	}

	public void Close()
	{
		Destroy(gameObject);
	}
}
