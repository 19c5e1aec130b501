/*
 * Asks the player to confirm curing one carrier for a gold price. Init stores the produce id and
 * price, shows the price, and shows a quality sprite and body texture from the static row. OK
 * checks that the price is positive and affordable and sends the cure request behind a loading
 * indicator. While the box is enabled, any carrier info update closes the indicator, shows a
 * message and closes the window.
 */
using UnityEngine;

public class CVCureBox : ComponentBase {

	public UILabel NeedNumLabel;
	public UISprite CVPinzhiSpr;
	public UITexture CVHeadTexture;
	public UITexture CVCountryBanner;

	private int curNeed;
	private int curCVProduceId = -1;

	/// <summary>
	/// The handler is only attached while the box is enabled, so a hidden box does not close
	/// windows on updates.
	/// </summary>
	void OnEnable()
	{
		Game.Instance.S2CCVInfoUpdateEvent += CloseThis;
	}

	void OnDisable()
	{
		Game.Instance.S2CCVInfoUpdateEvent -= CloseThis;
	}
	
	public void Init(int CVProduceId , int price, ExlRow line)
	{
		curCVProduceId = CVProduceId;
		curNeed = price;
		NeedNumLabel.text = GameCoinUtil.ToQianFenHaoString(price);
		if ( line != null )
		{
			int CVQuality = (int)line.GetRowField(ExlField_CVData.CVQuality);
			SetLv(CVQuality);
			string HeadRes = line.GetRowField(ExlField_CVData.BodyRes).ToString();
			CVHeadTexture.mainTexture = GameAssetCache.LoadTexture(HeadRes);
			int CVCountry = (int)line.GetRowField(ExlField_CVData.CVCountry);

		}
	}
	
	void SetLv(int lv)
	{
		if( lv == 2 )
			CVPinzhiSpr.spriteName = "TY-pinzhi_C";
		if( lv == 3 )
			CVPinzhiSpr.spriteName = "TY-pinzhi_B";
		if( lv == 4 )
			CVPinzhiSpr.spriteName = "TY-pinzhi_A";
		if( lv == 5 )
			CVPinzhiSpr.spriteName = "TY-pinzhi_S";
	}

	public void OnClickOkBtn()
	{
		if( curNeed <= 0 )
		{
			MessageTotalMgr.Instance.PushMessage(-20004, false);
			return;
		}
		if( curNeed > Game.Instance.ClientRoleInfo.gold )
		{
			MessageTotalMgr.Instance.PushMessage(-10100, false);
			return;
		}
		OnClickOkBtn2(null);
			
	}
	void OnClickOkBtn2(object obj)
	{
		// The indicator stays up until CloseThis runs on the next carrier update event.
		LittleLoading.Open(10f);
		GameSendMsg.C2SCureByMoney(curCVProduceId);
	}

	private void CloseThis(net_pb.S2CAirCraftCarrier info)
	{
		LittleLoading.Close();
		MessageTotalMgr.Instance.PushMessage(223, false);
		WorldUIMain.Instance.CloseWindowsBase(null);
	}
}
