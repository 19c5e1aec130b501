using UnityEngine;
using net_pb;

/// <summary>
/// The marks over a carrier in the harbour: a repair mark while it has lost hit points, an upgrade
/// mark while its colour quality can be raised.
/// </summary>
public class CityCVRepairAndUpgrade : MonoBehaviour
{
	public GameObject RepairObj;
	public GameObject UpgradeObj;

	private S2CAirCraftCarrier _Info;

	public void InitCityCVRepairAndUpgrade(S2CAirCraftCarrier info)
	{
		_Info = info;
		bool repair = false;
		bool upgrade = false;
		if (info != null)
		{
			int maxHp = Game.CVMgr.GetCVHpByCvId(info);
			repair = maxHp > 0 && info.currentHp < maxHp;
			upgrade = Game.CVMgr.JudgeCanUpQua(info);
		}
		RepairObj.SetActive(repair);
		UpgradeObj.SetActive(!repair && upgrade);
	}
}
