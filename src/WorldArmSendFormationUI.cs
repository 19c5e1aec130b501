using System.Collections.Generic;
using net_pb;
using UnityEngine;

/// <summary>
/// Picks the fleet (formation) a march is sent with when the player has more than one, and sends
/// the march: against a pirate camp (rss type 11), a world boss (102), the wonder (4), or to
/// attack or occupy any other tile. x and y are the target's unit position.
/// </summary>
public class WorldArmSendFormationUI : ComponentBase
{
	public UIGrid Grid;
	public UILabel TargetLabel;

	private PBRss _Rss;
	private int _X;
	private int _Y;
	private int _RallyTime;
	private bool _IsAttack;
	private List<GameObject> _Items = new List<GameObject>();

	public void Init(PBRss rss, int x, int y, int rallyTime, bool isAttack)
	{
		_Rss = rss;
		_X = x;
		_Y = y;
		_RallyTime = rallyTime;
		_IsAttack = isAttack;
		WorldUnit point = World.TransformUnitToLand(x, y);
		TargetLabel.text = "(" + point.x + "," + point.y + ")";

		for (int i = 0; i < _Items.Count; i++)
		{
			_Items[i].SetActive(false);
		}
		GameObject prefab = GameAssetCache.LoadPrefab("Prefabs/WorldUI/WorldArmSendFormationItem", false, true, true) as GameObject;
		List<S2CWarShipFormation> formations = Game.DockMgr.WarShipFormation;
		for (int i = 0; i < formations.Count; i++)
		{
			GameObject item;
			if (i < _Items.Count)
			{
				item = _Items[i];
				item.SetActive(true);
			}
			else
			{
				item = NGUITools.AddChild(Grid.gameObject, prefab);
				_Items.Add(item);
			}
			item.name = "Formation" + i;
			UILabel label = item.GetComponentInChildren<UILabel>(true);
			if (label == null)
			{
				label = item.AddComponent<UILabel>();
			}
			label.text = ExlDataMgr.GetText(1041) + " " + (i + 1);
			UIEventListener listener = UIEventListener.Get(item);
			listener.parameter = i;
			listener.onClick = OnClickFormation;
		}
		Grid.Reposition();
	}

	/// <summary>
	/// The march type the target calls for.
	/// </summary>
	public static WorldMarchEnum GetMarchType(PBRss rss, bool isAttack)
	{
		if (rss != null)
		{
			if (rss.type == 11)
			{
				return WorldMarchEnum.PVEAttack;
			}
			if (rss.type == 102)
			{
				return WorldMarchEnum.WorldBossAttack;
			}
			if (rss.type == 4)
			{
				return Game.MiracleMgr.MriacleWorld != null && Game.MiracleMgr.MriacleWorld.allianceId != 0 && Game.MiracleMgr.MriacleWorld.allianceId == Game.AlliancesMgr.AllianceInfo.id ? WorldMarchEnum.WonderDefend : WorldMarchEnum.WonderAttack;
			}
		}
		return isAttack ? WorldMarchEnum.Attack : WorldMarchEnum.Occupy;
	}

	private void OnClickFormation(GameObject go)
	{
		SendMarch((int)UIEventListener.Get(go).parameter);
	}

	/// <summary>
	/// Sends the march with the formation at index (in DockMgr.WarShipFormation).
	/// </summary>
	public void SendMarch(int index)
	{
		List<S2CWarShipFormation> formations = Game.DockMgr.WarShipFormation;
		if (index < 0 || index >= formations.Count)
		{
			return;
		}
		long roleId = _Rss != null ? _Rss.roleId : 0;
		GameSendMsg.C2SMarch(GetMarchType(_Rss, _IsAttack), _X, _Y, roleId, 0, 1, formations[index].formationId, null, _RallyTime);
		LittleLoading.Open(3);
		WorldUIMain.Instance.CloseWindowsBase(this);
	}

	public void Close()
	{
		WorldUIMain.Instance.CloseWindowsBase(this);
	}
}
