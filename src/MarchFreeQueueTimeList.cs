using UnityEngine;
using net_pb;

/// <summary>
/// The row of a formation at home in the queue column: its number, its state and its ship count.
/// </summary>
public class MarchFreeQueueTimeList : MonoBehaviour
{
	public UILabel NameLabel;
	public UILabel StateLabel;
	public UILabel NumLabel;

	public void Init(S2CWarShipFormation formation)
	{
		NameLabel.text = string.Format(ExlDataMgr.GetText(6052), formation.formationId);
		Game.DockMgr.GetState(formation.state, formation.formationId, StateLabel);
		int num = 0;
		foreach (S2CGridWarShip ship in formation.ship)
		{
			num += ship.num;
		}
		NumLabel.text = GameCoinUtil.ToQianFenHaoString(num);
	}
}
