/// <summary>
/// The role's three city resources as the client holds them (uranium, electricity and oil of
/// ClientRoleInfo; the code's older names are silver, wood and stone), the amounts before the last
/// server update, and the production bonuses of the resource buildings.
/// </summary>
public class LocalResMgr
{
	public long OldGoldNum;
	public long OldChipNum;
	public long OldUraniumNum;
	public long OldElectricNum;
	public long OldOilNum;

	/// <summary>
	/// True while the city view is shown (WorldUIMain sets it), so collected amounts float over the
	/// buildings.
	/// </summary>
	public bool IsMainCityResUpdate = true;

	/// <summary>
	/// Production bonuses in ten-thousandths (common boosts 11, 8 and 9), as InitAdd last read them.
	/// </summary>
	public int UraniumAdd;
	public int ElectricAdd;
	public int OilAdd;

	public long GetLocalSilver()
	{
		return Game.Instance.ClientRoleInfo.uranium;
	}

	public long GetLocalWood()
	{
		return Game.Instance.ClientRoleInfo.electric;
	}

	public long GetLocalStone()
	{
		return Game.Instance.ClientRoleInfo.oil;
	}

	/// <summary>
	/// Re-reads the production bonuses after the boosts changed.
	/// </summary>
	public void InitAdd()
	{
		UraniumAdd = Game.RoleBoostsBufferMgr.CommonBufferBoosts(11);
		ElectricAdd = Game.RoleBoostsBufferMgr.CommonBufferBoosts(8);
		OilAdd = Game.RoleBoostsBufferMgr.CommonBufferBoosts(9);
	}

	public void OnSilverUpdate()
	{
		ShowGain((int)BuildingType.NuclearReactor, GetLocalSilver() - OldUraniumNum);
	}

	public void OnWoodUpdate()
	{
		ShowGain((int)BuildingType.PowerPlant, GetLocalWood() - OldElectricNum);
	}

	public void OnStoneUpdate()
	{
		ShowGain((int)BuildingType.OilRig, GetLocalStone() - OldOilNum);
	}

	/// <summary>
	/// A gain (a collect answered by the server) floats over the building it came from while the
	/// city is shown; spending shows nothing.
	/// </summary>
	private void ShowGain(int buildingType, long gain)
	{
		if (gain <= 0 || !IsMainCityResUpdate || GetResourceNumEffect.Instance == null)
		{
			return;
		}
		GetResourceNumEffect.Instance.ShowResourceNum(buildingType, gain);
	}
}
