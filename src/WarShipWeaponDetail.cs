using UnityEngine;

/// <summary>
/// The detail window of a ship weapon: its picture, name, the ship it arms and, while locked, the
/// pieces held out of those the unlock needs.
/// </summary>
public class WarShipWeaponDetail : ComponentBase
{
	public UITexture Icon;
	public UILabel NameLabel;
	public UILabel ShipNameLabel;
	public UILabel PatchNumLabel;
	public GameObject LockObj;

	public void InitOneSkill(bool isActive, ExlRow unlockLine, ExlRow weaponLine, ExlRow shipLine, int curPaperNum)
	{
		if (unlockLine != null)
		{
			Icon.mainTexture = GameAssetCache.LoadTexture(unlockLine.GetRowField(ExlField_Unlock.Res).ToString(), true, true, true, true, true);
			NameLabel.text = ExlDataMgr.GetTranslation(unlockLine.GetRowField(ExlField_Unlock.UnlockName).ToString());
			int needNum = int.Parse(unlockLine.GetRowField(ExlField_Unlock.Necessary3_Lv).ToString());
			PatchNumLabel.text = (curPaperNum < needNum ? curPaperNum : needNum) + "/" + needNum;
		}
		if (shipLine != null)
		{
			ShipNameLabel.text = ExlField_Ship.GetShipName((int)shipLine.GetRowField(ExlField_Ship.ShipId));
		}
		LockObj.SetActive(!isActive);
		PatchNumLabel.gameObject.SetActive(!isActive);
	}

	public void ClickClose()
	{
		WorldUIMain.Instance.CloseWindowsBase();
	}
}
