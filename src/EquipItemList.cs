using UnityEngine;
using net_pb;

/// <summary>
/// One equipment in the forge's grid. When its level has reached the promote level it can be
/// picked for an upgrade, which needs the materials too (haveMaterial); a tap then hands it to the
/// forge.
/// </summary>
public class EquipItemList : MonoBehaviour
{
	public UITexture Icon;
	public UILabel LevelLabel;
	public GameObject CanPromoteObj;
	public GameObject MaterialOkObj;

	private PBItem _Equip;
	private PBEquipInfo _Info;
	private bool _CanPromote;
	private bool _HaveMaterial;
	private GameObject _Forge;

	public void Init(PBItem equip, PBEquipInfo info, bool canPromote, bool haveMaterial, GameObject forge)
	{
		_Equip = equip;
		_Info = info;
		_CanPromote = canPromote;
		_HaveMaterial = haveMaterial;
		_Forge = forge;
		Icon.mainTexture = GameAssetCache.LoadTexture(ExlField_EquipMent.GetRes(info.equip_id), true, true, true, true, true);
		LevelLabel.text = info.level.ToString();
		CanPromoteObj.SetActive(canPromote);
		MaterialOkObj.SetActive(canPromote && haveMaterial);
	}

	void OnClick()
	{
		if (!_CanPromote || _Forge == null)
		{
			return;
		}
		if (!_HaveMaterial)
		{
			Singleton<MessageTotalMgr>.Instance.PushMessage(-11110, false);
			return;
		}
		EquipmentComBinUI forge = _Forge.GetComponent<EquipmentComBinUI>();
		forge.EquipmentID = _Equip.item_id;
		forge.EquipInfoID = _Info.equip_id;
		forge.UpQualityUID = _Info.quality;
		forge.Isupgrade = true;
		forge.texture1.gameObject.SetActive(true);
		forge.texture1.mainTexture = Icon.mainTexture;
		forge.LeftBtn.isEnabled = true;
		forge.RightBtn.isEnabled = true;
	}
}
