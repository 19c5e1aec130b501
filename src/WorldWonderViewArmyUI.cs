/*
 * Lists the marches at the wonder in pooled rows and sums their troops into the total.
 */
using System.Collections.Generic;
using net_pb;
using UnityEngine;

/// <summary>
/// The marches standing at the wonder (S2CMarches of the wonder): one row each with the owner and
/// the troops, and the total.
/// </summary>
public class WorldWonderViewArmyUI : ComponentBase
{
	public UIGrid Grid;
	public UILabel TotalLabel;

	/// <summary>
	/// Rows made so far; they are reused across calls and only hidden, never removed.
	/// </summary>
	private List<GameObject> _Rows = new List<GameObject>();

	public void PlayerReinforcesSuccess(List<PBMarchInfo> marches)
	{
		// Example: with 5 rows made and 3 marches, all 5 are hidden, rows 0 to 2 are shown again
		// and filled, and rows 3 and 4 stay hidden.
		for (int i = 0; i < _Rows.Count; i++)
		{
			_Rows[i].SetActive(false);
		}
		GameObject prefab = GameAssetCache.LoadPrefab("Prefabs/WorldUI/WorldWonderViewArmyItem", false, true, true) as GameObject;
		int total = 0;
		for (int i = 0; i < marches.Count; i++)
		{
			GameObject row;
			if (i < _Rows.Count)
			{
				row = _Rows[i];
				row.SetActive(true);
			}
			else
			{
				row = NGUITools.AddChild(Grid.gameObject, prefab);
				_Rows.Add(row);
			}
			PBMarchInfo march = marches[i];
			int troops = WorldUIMain.GetTroopsNum(march.troop);
			total += troops;
			// The first label in the row, inactive ones included, gets the owner and troops; a row
			// without one gets a label added.
			UILabel label = row.GetComponentInChildren<UILabel>(true);
			if (label == null)
			{
				label = row.AddComponent<UILabel>();
			}
			string owner = string.IsNullOrEmpty(march.originAllianceTag) ? march.heroName : "(" + march.originAllianceTag + ")" + march.heroName;
			label.text = owner + " " + GameCoinUtil.ToQianFenHaoString(troops);
		}
		TotalLabel.text = GameCoinUtil.ToQianFenHaoString(total);
		Grid.Reposition();
	}

	public void Close()
	{
		WorldUIMain.Instance.CloseUIWindow();
	}
}
