using UnityEngine;
using net_pb;

/// <summary>
/// One carrier card: its basic info (quality colours, stars, name, level, picture, experience),
/// and its formation. In the carrier base (type 1) the two cards slide left and right
/// through the owned carriers and the shown card tells CVBaseUI; in the carrier's own panel (type
/// 2) the card only shows.
/// </summary>
public class CVList : MonoBehaviour
{
	public CVBasicInfoUI BasicInfo;
	public UILabel FormationLabel;
	public float MoveDistance = 680f;
	public float MoveTime = 0.3f;

	/// <summary>
	/// Produce id of the carrier shown, -1 before the first Init.
	/// </summary>
	[HideInInspector]
	public int CVProduceId = -1;
	/// <summary>
	/// The carrier's 1-based place in the base screen's list.
	/// </summary>
	[HideInInspector]
	public int curIndex = -1;

	private S2CAirCraftCarrier _Info;
	private int _Type;

	public void Init(S2CAirCraftCarrier info, int index, int type)
	{
		if (info == null)
		{
			return;
		}
		curIndex = index;
		_Type = type;
		Show(info);
		if (type == 1 && CVBaseUI.Instane != null)
		{
			CVBaseUI.Instane.SetInfoShow(info, true, this);
			CVBaseUI.Instane.LaterInitCVInfo(gameObject);
		}
	}

	/// <summary>
	/// The same carrier changed on the server: the card redraws in place.
	/// </summary>
	public void UpdateCV(S2CAirCraftCarrier info)
	{
		if (info == null || info.produceId != CVProduceId)
		{
			return;
		}
		Show(info);
	}

	private void Show(S2CAirCraftCarrier info)
	{
		_Info = info;
		CVProduceId = info.produceId;
		if (BasicInfo != null && ExlDataMgr.CVData.GetRowById(info.infoId) != null)
		{
			BasicInfo.Init(info, null);
		}
		if (FormationLabel != null)
		{
			FormationLabel.text = info.formationId > 0 ? info.formationId.ToString() : string.Empty;
		}
	}

	/// <summary>
	/// Places the card for the state and slides it there; Original and OriginalOne jump at once.
	/// </summary>
	public void Move(ListState state)
	{
		Vector3 pos = transform.localPosition;
		float fromX = pos.x;
		float toX = pos.x;
		switch (state)
		{
			case ListState.Original:
				SetX(0f);
				return;
			case ListState.OriginalOne:
				SetX(MoveDistance);
				return;
			case ListState.Left:
				fromX = -MoveDistance;
				toX = 0f;
				break;
			case ListState.Right:
				fromX = 0f;
				toX = MoveDistance;
				break;
			case ListState.NessLeft:
				fromX = MoveDistance;
				toX = 0f;
				break;
			case ListState.NessRight:
				fromX = 0f;
				toX = -MoveDistance;
				break;
		}
		SetX(fromX);
		TweenPosition.Begin(gameObject, MoveTime, new Vector3(toX, pos.y, pos.z));
	}

	private void SetX(float x)
	{
		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3(x, pos.y, pos.z);
	}

	/// <summary>
	/// The card's sell button: the sale confirmation with the carrier's name, its CVSale price and
	/// its state (only a carrier on standby can be sold).
	/// </summary>
	public void OnClickSell()
	{
		if (_Info == null)
		{
			return;
		}
		ExlRow row = ExlDataMgr.CVData.GetRowById(_Info.infoId);
		if (row == null)
		{
			return;
		}
		ComponentBase com = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Base/CVSellMsgBox", false);
		CVSellMsgBox box = com.GetComponent<CVSellMsgBox>();
		box.Init(_Info.produceId, ExlField_CVData.GetName(_Info.infoId), (int)row.GetRowField(ExlField_CVData.CVSale), row, _Info.state);
	}

	/// <summary>
	/// The card's repair button: the hp the carrier lacks, bought with gold at the instant price of
	/// resources (InstantCost row SILVER).
	/// </summary>
	public void OnClickCure()
	{
		if (_Info == null)
		{
			return;
		}
		int lackHp = _Info.maxHp - _Info.currentHp;
		ComponentBase com = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Base/CVCureBox", false);
		CVCureBox box = com as CVCureBox;
		if (box != null)
		{
			box.Init(_Info.produceId, ExlField_ItemInstantCost.GetCostGold(CostTypes.SILVER, lackHp), ExlDataMgr.CVData.GetRowById(_Info.infoId));
		}
	}

	/// <summary>
	/// The card's deploy button: the plane choice for the carrier's first empty deck grid (grid 1
	/// when the server listed none, the first grid when all are full).
	/// </summary>
	public void OnClickDeploy()
	{
		if (_Info == null)
		{
			return;
		}
		int gridId = 1;
		if (_Info.battlePlane.Count > 0)
		{
			gridId = _Info.battlePlane[0].gridId;
			foreach (PBIntPlaneInfo plane in _Info.battlePlane)
			{
				if (plane.info == null || plane.info.plane_id == 0)
				{
					gridId = plane.gridId;
					break;
				}
			}
		}
		CVPlaneDeployUI.Open(_Info.produceId, gridId);
	}

	/// <summary>
	/// A tap on the shown card of the base screen opens its description.
	/// </summary>
	void OnClick()
	{
		if (_Type == 1 && CVBaseUI.Instane != null)
		{
			CVBaseUI.Instane.ShowDes();
		}
		else if (_Type == 2 && CVMainCityPanel.Instance != null)
		{
			CVMainCityPanel.Instance.ShowDes();
		}
	}
}
