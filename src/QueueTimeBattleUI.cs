using UnityEngine;
using net_pb;

/// <summary>
/// The column of formation buttons on the left of the city, one per formation in formation id
/// order (the order DockMgr keeps), and the height the battle tips of each row show at.
/// </summary>
public class QueueTimeBattleUI : MonoBehaviour
{
	public static QueueTimeBattleUI Instance;

	public QueueTimeBattleButtonUI[] BattleButtonUIList;

	/// <summary>
	/// Which of the six rows the player opened; QueueTimeBattleTween clears them when the column
	/// closes.
	/// </summary>
	[HideInInspector]
	public bool isClick1;
	[HideInInspector]
	public bool isClick2;
	[HideInInspector]
	public bool isClick3;
	[HideInInspector]
	public bool isClick4;
	[HideInInspector]
	public bool isClick5;
	[HideInInspector]
	public bool isClick6;

	/// <summary>
	/// Rows are 80 units apart; the first tip shows at -170.
	/// </summary>
	private const float FirstTipHeight = -170f;
	private const float RowHeight = 80f;

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	/// <summary>
	/// The row (0 up) of a formation's button.
	/// </summary>
	public static int GetOrderByShipFormation(S2CWarShipFormation formation)
	{
		return Game.DockMgr.GetIndexByFormationID(formation.formationId) - 1;
	}

	/// <summary>
	/// The height of the battle tip of a formation (0 for the first row).
	/// </summary>
	public float getBattleTipsHeight(int formationId)
	{
		int order = 0;
		if (formationId > 0)
		{
			order = Game.DockMgr.GetIndexByFormationID(formationId) - 1;
		}
		return FirstTipHeight - RowHeight * order;
	}
}
