using net_pb;
using UnityEngine;

/// <summary>
/// A fleet (formation) of the dock: its carrier and state. Opened to send a march (InitSendArmy
/// first), its send button sends the march with this fleet to the target.
/// </summary>
public class DockFormationInfo : ComponentBase
{
	public UILabel NameLabel;
	public UILabel StateLabel;
	public GameObject SendBtn;

	private S2CWarShipFormation _Formation;
	private PBRss _Rss;
	private int _X;
	private int _Y;
	private int _RallyTime;
	private bool _IsAttack;
	private bool _SendArmy;

	void Awake()
	{
		UIEventListener.Get(SendBtn).onClick = OnSend;
	}

	/// <summary>
	/// The target of the march this fleet is about to be sent on (unit position).
	/// </summary>
	public void InitSendArmy(PBRss rss, int x, int y, int rallyTime, bool isAttack)
	{
		_Rss = rss;
		_X = x;
		_Y = y;
		_RallyTime = rallyTime;
		_IsAttack = isAttack;
		_SendArmy = true;
	}

	/// <summary>
	/// Shows a fleet: index is its number among the player's fleets (1 for the first); canSend
	/// shows the send button when the window was opened to send a march.
	/// </summary>
	public void InitFormationInfo(S2CWarShipFormation formation, int index, bool canSend, bool fromDock, int state)
	{
		_Formation = formation;
		NameLabel.text = ExlDataMgr.GetText(1041) + " " + index;
		Game.DockMgr.GetState(state >= 0 ? state : formation.state, formation.formationId, StateLabel);
		SendBtn.SetActive(canSend && _SendArmy);
	}

	private void OnSend(GameObject go)
	{
		if (_Formation == null || !_SendArmy)
		{
			return;
		}
		long roleId = _Rss != null ? _Rss.roleId : 0;
		GameSendMsg.C2SMarch(WorldArmSendFormationUI.GetMarchType(_Rss, _IsAttack), _X, _Y, roleId, 0, 1, _Formation.formationId, null, _RallyTime);
		_SendArmy = false;
		LittleLoading.Open(3);
		WorldUIMain.Instance.CloseWindowsBase(this);
	}

	public void Close()
	{
		_SendArmy = false;
		WorldUIMain.Instance.CloseWindowsBase(this);
	}
}
