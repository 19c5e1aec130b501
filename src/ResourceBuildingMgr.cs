using UnityEngine;
using net_pb;

/// <summary>
/// The panel of a resource building (uranium, oil, electricity): its output an hour at its level
/// (Info_1 of its upgrade row), a button that collects what it produced (C2S_DELIVER_RESOURCE) and
/// its upgrade list.
/// </summary>
public class ResourceBuildingMgr : ComponentBase
{
	public UILabel TitleLabel;
	public UILabel OutputLabel;
	public GameObject CollectBtn;
	public GameObject UpgradePanel;

	private S2CBuildingInfo _Info;
	private BuildingUpItemList _UpgradeList;

	void Awake()
	{
		UIEventListener.Get(CollectBtn).onClick = OnClickCollect;
	}

	public void Init(S2CBuildingInfo info)
	{
		_Info = info;
		TitleLabel.text = ExlField_Building.GetBuildingName(info.type) + " " + ExlDataMgr.GetText(2000173) + info.level;
		OutputLabel.text = string.Empty;
		ExlRow building = ExlDataMgr.Building.GetRowById(info.type);
		if (building != null)
		{
			string tableName = (string)building.GetRowField(ExlField_Building.Upgrade);
			ExlData data = ExlDataMgr.GetDataByName(tableName);
			ExlRow row = data == null ? null : data.GetRowById(info.level);
			if (row != null)
			{
				ExlField_BuildingUpgradeCommon.Init(tableName);
				OutputLabel.text = row.GetRowField(ExlField_BuildingUpgradeCommon.Info_1).ToString();
			}
		}
		_UpgradeList = CityBuildingUIMgr.ShowUpgradePanel(UpgradePanel, _UpgradeList, info, BuildingCreateOrUpgradeState.EUpgrade);
	}

	void OnClickCollect(GameObject go)
	{
		if (_Info == null || _Info.unlock == 0)
		{
			return;
		}
		GameSendMsg.C2S_DELIVER_RESOURCE(_Info.id);
	}
}
