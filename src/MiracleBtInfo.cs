/*
 * Configures one button on a miracle panel. InitRss stores the PBRss. SetBtnType maps a slot index
 * plus the ifShow, IsMyAlline and ownership flags to a MiracleBtnType and toggles the highlight
 * Effect. SetIcon then loads the icon for that type, offsets it and writes the label. A click
 * forwards the chosen type to WorldMiralceUI.Single.miracleBt, and while the button is enabled its
 * label is refreshed on language changes. Calls must run InitRss, then SetBtnType, then SetIcon,
 * because each one reads what the previous one set.
 */
using net_pb;
using UnityEngine;

public class MiracleBtInfo : MonoBehaviour
{
	public UISprite	 IconBg;
	public UISprite  IconBgColor;
	public UISprite	 IconSp;
	public UITexture IconTexture;
	public UILabel   IconLable;
	public GameObject Effect;

	public PBMarchInfo myMarchIfno;
	private WorldMiralceUI _worldMiralceUi;

	private PBRss _miracleInfo;

	public bool MiraleType;
	public bool IsMyAlline;

	private int _BtType;

	private MiracleBtnType mBtnType;

	public bool ifShow;
	public bool ifUse;

	/// <summary>
	/// Effect starts hidden until SetBtnType decides otherwise.
	/// </summary>
	void Awake(){

		Effect.SetActive(false);

	}

	public void InitRss(PBRss miracleInfo)
	{
		_miracleInfo = miracleInfo;
	}

	public void SetBtnType(int index)
	{

		// This dereferences the stored PBRss, so InitRss must have run first; the code treats
		// state 3 as owned.
		bool _isOwns  = _miracleInfo.state == 3;
		if (index == 0)
		{
		   mBtnType	 = MiracleBtnType.Btn_FightInfo;

		}

		else if (index == 1)
		{
			mBtnType = ifShow ? MiracleBtnType.Btn_Warehouse : MiracleBtnType.Btn_Defense;
		}
		else if (index == 2)
		{
			if (ifShow)
			{
				mBtnType = MiracleBtnType.Btn_Honhor;
			}
			else
			{
				// Without ifShow, an owned target yields Btn_Honhor for one's own alliance or
				// Btn_Attack for others, and an unowned target yields Btn_Reward.
				mBtnType = _isOwns ? (IsMyAlline ? MiracleBtnType.Btn_Honhor : MiracleBtnType.Btn_Attack) : MiracleBtnType.Btn_Reward;

			}
		}
		else if (index == 3)
		{
			// a is true when exactly one of ifShow and _isOwns holds. ifShow false with owned
			// gives Btn_Reward, and so does ifShow true with unowned. ifShow false with unowned
			// falls through to Btn_Honhor for IsMyAlline or to Btn_Attack.
			bool a = (!ifShow && _isOwns) || (ifShow && !_isOwns);
			mBtnType = a ? MiracleBtnType.Btn_Reward : (IsMyAlline ? MiracleBtnType.Btn_Honhor : MiracleBtnType.Btn_Attack);
		}
		else if (index == 4)
		{

			mBtnType = MiracleBtnType.Btn_Explanation;
		}

		// Indexes outside 0 to 4 keep the previous mBtnType. With no march, the highlight shows
		// only on an owned target whose button is Attack or Defense.
		if (myMarchIfno == null)
		{
			if (!_isOwns)
			{
				Effect.SetActive(false);
			}
			else
			{
				bool bs = _isOwns ? (mBtnType == MiracleBtnType.Btn_Attack || mBtnType == MiracleBtnType.Btn_Defense) : mBtnType == MiracleBtnType.Btn_FightInfo;
				Effect.SetActive(bs);
			}

		}
		else
		{
			// For other march types, or for marches of another role, Effect keeps whatever state
			// it already had.
			if (myMarchIfno.marchType == 15 || myMarchIfno.marchType == 8) //占领行军类型
			{
				if (myMarchIfno.roleId == Singleton<Game>.Instance.ClientRoleInfo.role_id)//占领者
				{
					if (myMarchIfno.state == 1 || myMarchIfno.state == 9)	//返程
					{
						if (!_isOwns)
						{
							Effect.SetActive(false);
						}
						else
						{
							// _isOwns is always true in this branch, so on the return leg only the
							// FightInfo button is highlighted.
							bool bs = _isOwns ? mBtnType == MiracleBtnType.Btn_FightInfo : (mBtnType == MiracleBtnType.Btn_Attack ||
						                   mBtnType == MiracleBtnType.Btn_Defense);
							Effect.SetActive(bs);
						}

					}
					else
					{
						if (!_isOwns)
						{
							Effect.SetActive(false);
						}
						else
						{
							bool bs = _isOwns ? (mBtnType == MiracleBtnType.Btn_Attack ||
							                     mBtnType == MiracleBtnType.Btn_Defense) : mBtnType == MiracleBtnType.Btn_FightInfo;
							Effect.SetActive(bs);
						}
					}
				}
			}
		}

	}

	void OnEnable()
	{

		// The handler is subscribed only while the button is enabled, and OnDisable removes the
		// same handler.
		Singleton<Game>.Instance.ChangeLanguageEvt += SetName;
	}

	void OnDisable()
	{

		Singleton<Game>.Instance.ChangeLanguageEvt -= SetName;
	}

	public void SetIcon()
	{

		// The icon depends on mBtnType, so SetBtnType must come first. MakePixelPerfect sizes the
		// texture to its source before the per-type vertical offset is applied.
		IconTexture.mainTexture = GameAssetCache.LoadTexture(WorldMiralceUI.GetBtIcon(mBtnType),true,true,true,true,true);
		IconTexture.MakePixelPerfect();
		if (mBtnType == MiracleBtnType.Btn_Honhor)
		{
			IconTexture.transform.localPosition = new Vector3(0, 9.5f, 0);
		}
		else if (mBtnType == MiracleBtnType.Btn_Reward)
		{
			IconTexture.transform.localPosition = new Vector3(0, 4.0f, 0);
			
		}else
			IconTexture.transform.localPosition = new Vector3(0, 0, 0);
		SetName();
	}

	void SetName()
	{
		IconLable.text = WorldMiralceUI.GetBtName (mBtnType);
	}

	public void MirBtOnClick()
	{
		WorldMiralceUI.Single.miracleBt(mBtnType);
	}
}
