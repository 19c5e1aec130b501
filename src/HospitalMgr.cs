using System.Collections.Generic;
using net_pb;

/// <summary>
/// The role's wounded ships, waiting at the dock to be repaired (S2CTroop: ship id and count), and
/// the time the repair cool-down ends.
/// </summary>
public class HospitalMgr
{
	private List<S2CTroopInfo> _WoundTroopInfo = new List<S2CTroopInfo>();
	public List<S2CTroopInfo> WoundTroopInfo
	{
		get { return _WoundTroopInfo; }
	}

	private int _WoundNum;
	/// <summary>
	/// All wounded ships together.
	/// </summary>
	public int WoundNum
	{
		get { return _WoundNum; }
	}

	/// <summary>
	/// Server time in seconds when the repair cool-down ends (PBRoleInfo.shipcure_outtime).
	/// </summary>
	public int CutDownTime;

	/// <summary>
	/// Stores the wounded list (at login and on each S2C_WOUND) and tells the city.
	/// </summary>
	public void Init(S2CTroop wound)
	{
		_WoundTroopInfo.Clear();
		_WoundNum = 0;
		if (wound != null)
		{
			foreach (S2CTroopInfo info in wound.troops)
			{
				_WoundTroopInfo.Add(info);
				_WoundNum += info.count;
			}
		}
		Game.S2CWound();
	}

	public void SetCutDownTime(int time)
	{
		CutDownTime = time;
	}
}
