using UnityEngine;
using net_pb;

/// <summary>
/// The making window of a plane chip: the chip, the plane it makes, the chips held out of those
/// needed, and the make button (a plane of that kind not owned yet, enough chips, no making queue
/// running). Opened from the shop (isShop 1) it sells the chip instead, at the sale price when one
/// is given.
/// </summary>
public class AirChipMakeUI : ComponentBase
{
	public UITexture ChipIcon;
	public UITexture PlaneIcon;
	public UILabel PlaneNameLabel;
	public UILabel ChipNumLabel;
	public UISprite QualityBg;
	public UIButton MakeBtn;
	public UIButton BuyBtn;
	public UILabel PriceLabel;
	public UILabel OldPriceLabel;

	private PBItem _Chip;
	private ExlRow _ChipRow;
	private int _ChipId;
	private int _ChipNum;
	private bool _IsShop;
	private int _SaleId;
	private int _SaleCost;

	/// <summary>
	/// Enough of the chip are held to make its plane.
	/// </summary>
	public static bool CanMakeAir(PBItem chip)
	{
		if (chip == null)
		{
			return false;
		}
		return chip.num >= ExlField_AirPlaneMake.GetNeedNum(chip.item_id);
	}

	public void Init(PBItem item, ExlRow row, int chipNum, int itemId, int isShop)
	{
		_Chip = item;
		_ChipRow = row;
		_ChipId = item != null ? item.item_id : itemId;
		_ChipNum = chipNum;
		_IsShop = isShop == 1;
		_SaleId = 0;
		_SaleCost = 0;

		int planeId = ExlField_AirPlaneMake.GetMakePlaneID(_ChipId);
		ChipIcon.mainTexture = GameAssetCache.LoadTexture(ExlField_AirPlaneMake.GetRes(_ChipId), true);
		PlaneIcon.mainTexture = GameAssetCache.LoadTexture(ExlField_AirPlane.GetRes(planeId), true);
		ExlRow planeRow = ExlDataMgr.AirPlane.GetRowById(planeId);
		if (planeRow != null)
		{
			PlaneNameLabel.text = ExlDataMgr.GetTranslation(planeRow.GetRowField(ExlField_AirPlane.PlaneName).ToString());
		}
		if (row != null)
		{
			QualityBg.spriteName = Game.AirPlaneMgr.ShowQualBackgroundSpr((int)row.GetRowField(ExlField_AirPlaneMake.ChipQua));
		}
		int need = ExlField_AirPlaneMake.GetNeedNum(_ChipId);
		ChipNumLabel.text = _ChipNum + "/" + need;
		ChipNumLabel.color = _ChipNum >= need ? Color.green : Color.red;

		MakeBtn.gameObject.SetActive(!_IsShop);
		BuyBtn.gameObject.SetActive(_IsShop);
		if (_IsShop)
		{
			PriceLabel.text = GameCoinUtil.ToQianFenHaoString(ExlField_Item.GetItemCost(_ChipId));
			OldPriceLabel.gameObject.SetActive(false);
		}
		else
		{
			MakeBtn.isEnabled = CanMake();
		}
	}

	/// <summary>
	/// A sale of the chip in the shop: the sale price replaces the item price, the old one is
	/// shown struck out.
	/// </summary>
	public void SetSale(int saleId, int cost, int oldCost, int costType)
	{
		_SaleId = saleId;
		_SaleCost = cost;
		PriceLabel.text = GameCoinUtil.ToQianFenHaoString(cost);
		OldPriceLabel.gameObject.SetActive(oldCost > cost);
		OldPriceLabel.text = GameCoinUtil.ToQianFenHaoString(oldCost);
	}

	private bool CanMake()
	{
		if (!CanMakeAir(_Chip) || Game.AirPlaneMgr.IsExistPlane(_Chip))
		{
			return false;
		}
		return Game.QueTimeMgr.GetQueueTimeInfo(QueueTimeType.EQUIPSHIPS, -1) == null;
	}

	public void ClickMake()
	{
		if (Game.AirPlaneMgr.IsExistPlane(_Chip))
		{
			Singleton<MessageTotalMgr>.Instance.PushMessage(-19201, false);
			return;
		}
		if (!CanMakeAir(_Chip))
		{
			Singleton<MessageTotalMgr>.Instance.PushMessage(-19202, false);
			return;
		}
		if (Game.QueTimeMgr.GetQueueTimeInfo(QueueTimeType.EQUIPSHIPS, -1) != null)
		{
			Singleton<MessageTotalMgr>.Instance.PushMessage(-20009, false);
			return;
		}
		GameSendMsg.C2SMakePlane(_ChipId);
		if (AirPlaneUI.CB != null)
		{
			AirPlaneUI.CB.cancelChipItem = _ChipId;
		}
		ClickClose();
	}

	public void ClickBuy()
	{
		int price = _SaleCost > 0 ? _SaleCost : ExlField_Item.GetItemCost(_ChipId);
		if (price > Game.Instance.ClientRoleInfo.gold)
		{
			Singleton<MessageTotalMgr>.Instance.PushMessage(-10100, false);
			return;
		}
		if (_SaleId > 0)
		{
			GameSendMsg.SendC2SPromotionBuy(_SaleId);
		}
		else
		{
			GameSendMsg.C2SItemBuy(_ChipId, 1);
		}
		ClickClose();
	}

	public void ClickClose()
	{
		WorldUIMain.Instance.CloseUIWindow();
	}
}
