using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The language screen (Prefabs/Language/Language, from the More screen's "Language" entry): one
/// entry a row of the Language table; an entry's click switches the game to its language.
/// </summary>
public class LanguageUI : ComponentBase
{
	public UIGrid Grid;
	public SetItemValue_Language ItemPrefab;

	void OnEnable()
	{
		Game.Instance.ChangeLanguageEvt += SetTitle;
		SetTitle();
	}

	void OnDisable()
	{
		Game.Instance.ChangeLanguageEvt -= SetTitle;
	}

	/// <summary>
	/// The title, set again when the language changes.
	/// </summary>
	void SetTitle()
	{
		CommonUITitleSmall mc = gameObject.GetComponentInChildren<CommonUITitleSmall>();
		mc.Init(ExlDataMgr.GetText(3301), 0, false);
	}

	void Start()
	{
		ExlData data = ExlDataMgr.Language;
		List<SetItemValue_Language> items = CloneInner<SetItemValue_Language>(Grid, data.GetRowCount(), ItemPrefab);
		for (int i = 0; i < items.Count; i++)
		{
			items[i].Init(data.GetRowByIndex(i));
		}
		Grid.Reposition();
	}
}
