/*
 * Confirmation dialog for selling a carrier. Init shows the title, the amount gained, the quality
 * sprite and the head texture from a CVData row, and it stores the produce id and state. OK
 * switches to a second confirmation panel unless only one carrier is owned. The second OK sends
 * C2SSellCV only for state 0 with no plane mounted. Any CVAddDeleteEvent while the dialog is
 * enabled closes the window.
 */
using UnityEngine;
using net_pb;

public class CVSellMsgBox : MonoBehaviour {

	public GameObject OKPanel;
	public UILabel TitleLabel;
	public UILabel CanGetNumLabel;
	public UISprite CVPinzhiSpr;
	public UITexture CVHeadTexture;
	public UITexture CVCountryBanner;

	public GameObject AgainOKPanel;
	public UILabel AgainTitleLabel;

	/// <summary>
	/// Stays -1 until Init, and while -1 the second OK sends nothing.
	/// </summary>
	int curCVProduceId = -1;
	int curCVState = -1;

	void OnEnable()
	{
		Singleton<Game>.Instance.CVAddDeleteEvent += CloseThis;
	}
	
	void OnDisable()
	{
		Singleton<Game>.Instance.CVAddDeleteEvent -= CloseThis;
	}

	public void Init(int CVProduceId,string title,int price,ExlRow line,int state)
	{
		curCVState = state;
		curCVProduceId = CVProduceId;
		TitleLabel.text = title;
		CanGetNumLabel.text = "+"+GameCoinUtil.ToQianFenHaoString(price);

		if(line != null)
		{
			int quality = (int)line.GetRowField(ExlField_CVData.CVQuality);
			SetLv(quality);
            TitleLabel.color = Game.DockMgr.GetQualityColor(quality);
            string body = (line.GetRowField (ExlField_CVData.BodyRes)).ToString ();
            CVHeadTexture.mainTexture = GameAssetCache.LoadTexture(body); 
            int country = (int)line.GetRowField(ExlField_CVData.CVCountry);
            
			}
	}
	
	/// <summary>
	/// Qualities 2 to 5 pick the C, B, A and S sprites. Any other value keeps the sprite already
	/// set.
	/// </summary>
	private void SetLv(int lv){
				if(lv == 2)
                {
					CVPinzhiSpr.spriteName = "TY-pinzhi_C";
				}
				if(lv == 3)
                {
					CVPinzhiSpr.spriteName = "TY-pinzhi_B";
				}
				if(lv == 4)
                {
					CVPinzhiSpr.spriteName = "TY-pinzhi_A";
				}
                if (lv == 5)
                {
					CVPinzhiSpr.spriteName = "TY-pinzhi_S";
				}
	}

	public void OnClickOkBtn()
	{
		// Selling is refused with message -120006 when exactly one carrier is owned.
		if(Game.CVMgr.CVInfoList!=null && Game.CVMgr.CVInfoList.Count == 1)
		{
			Singleton<MessageTotalMgr>.Instance.PushMessage(-120006,false);
		}
		else
		{
			if(AgainOKPanel != null)
			{
				OKPanel.gameObject.SetActive(false);
				AgainOKPanel.gameObject.SetActive(true);
			}
			AgainTitleLabel.text = ExlDataMgr.GetText(5020);
		}
	}

	public void OnClickAgainOkBtn()
	{
		if(curCVState == 0)//只有待命才可以分解
		{
			if(curCVProduceId != -1)
			{
				if(CheckCVHavePlane(curCVProduceId))
				{
					Singleton<MessageTotalMgr>.Instance.PushMessage(-120007,false);
				}
				else//该战机上没有战斗机
				{
					LittleLoading.Open(10f);
					GameSendMsg.C2SSellCV(curCVProduceId);
				}
			}
		}
		else
		{
			Singleton<MessageTotalMgr>.Instance.PushMessage(-120008,false);
		}
	}
	
	public void OnClickAgainCancel()
	{
		if(AgainOKPanel != null)
		{
			OKPanel.gameObject.SetActive(true);
			AgainOKPanel.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// 检查该舰载机上是否有舰载战斗机
	/// </summary>
	/// <returns><c>true</c>, if CV have plane was checked, <c>false</c> otherwise.</returns>
	/// <param name="cvproduceId">Cvproduce identifier.</param>
	private bool CheckCVHavePlane(int cvproduceId)
	{
		// True when the carrier with this produce id has any battlePlane slot holding a non-zero
		// plane_id. False when no carrier matches.
		foreach(S2CAirCraftCarrier info in Game.CVMgr.CVInfoList)
		{
			if(info.produceId == cvproduceId)
			{
				foreach(PBIntPlaneInfo subinfo in info.battlePlane)
				{
					if(subinfo.info != null && subinfo.info.plane_id != 0)
					{
						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// The carrier id is ignored, so any add or delete closes the window.
	/// </summary>
	private void CloseThis(int cvId)
	{
		WorldUIMain.Instance.CloseWindowsBase();
	}
}
