using UnityEngine;

/// <summary>
/// The arm tower's panel (building 35): its energy now and at most, and the PVE rallies it
/// gathers; it follows ArmTowerMgr's changes.
/// </summary>
public class ArmTowerUI : ComponentBase
{
	public UILabel EnergyLabel;
	public UILabel RallyNumLabel;

	void Awake()
	{
		Singleton<Game>.Instance.UpdateArmTowerEvent += InitArmTowerUI;
	}

	void OnDestroy()
	{
		Singleton<Game>.Instance.UpdateArmTowerEvent -= InitArmTowerUI;
	}

	public void InitArmTowerUI()
	{
		EnergyLabel.text = Game.ArmTowerMgr.GetEnergy() + "/" + Game.ArmTowerMgr.GetAllEnergy();
		RallyNumLabel.text = Game.ArmTowerMgr.PveRallyList.Count.ToString();
	}
}
