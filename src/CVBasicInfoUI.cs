/*
 * Fills a summary card for one carrier record from the server, looking up its static data row by
 * infoId and using it for stars, name, icon and experience cap. Backgrounds are tinted by the
 * record's colour quality, and a row of stars is shown to match the row's quality value. Stars
 * come from a five-slot pool: existing inactive sprites are reused, and new ones are created from
 * a prefab that is loaded once and cached. The two star background sprites widen with the star
 * count. Their base width is captured from the first one found.
 */
using UnityEngine;

public class CVBasicInfoUI : CVSortSpColor {

	public UITexture IconTexture;
	public UISprite CVPinZhiBigDi;
	public UISprite CVPinZhiDi;
	
	public UILabel CVBaseNameLabel;
	public UILabel CVBaseLevelLabel;
	public UISlider ExpSlider;
	public UIGrid StarGrid;
	public UISprite StarBgLeft;//background width according have Star num
	public UISprite StarBgRight;//background width according have Star num
	public int StarBgWidth = 15;//background increase（decrease） width base. real width = StarBgInitWidth + (haveStarNum - 1) * StarBgWidth;

	private GameObject _StarPrefab;//please make sure the reference will not change
	private ExlRow _CVBaseDataRow;
	/// <summary>
	/// Slots are filled in order by GetFreeStar, so the first null slot marks the end of the
	/// created stars.
	/// </summary>
	private UISprite[] _StarGridChilds = new UISprite[5];
	
	/// <summary>
	/// -1 means no base width captured yet; it is read once from the left sprite, or from the right
	/// one if the left is absent, and reused from then on.
	/// </summary>
	private int _StarBgInitWidth = -1;

	public void Init(net_pb.S2CAirCraftCarrier info, ExlRow row)
	{
		_CVBaseDataRow = ExlDataMgr.CVData.GetRowById(info.infoId);

		// The server quality is shifted up by one, so a server value of 0 selects branch 1.
		SetQualityColor(info.colorQuality + 1);
		// The star count comes from the static row's quality, not from the server colour quality
		// used for the tint.
		SetStarByQualityOld((int)_CVBaseDataRow.GetRowField(ExlField_CVData.CVQuality));
		SetCVBaseName(_CVBaseDataRow);
		SetCVBaseLevel(info.level);
		SetCVIcon(_CVBaseDataRow);
		SetExpSlider(info, _CVBaseDataRow);
	}

	public void SetExpSlider(net_pb.S2CAirCraftCarrier info, ExlRow cvDataRow)
	{
		if( ExpSlider==null) return;
		
		long maxexp = ExlField_CVLevel.GetMaxExpByLv((int)cvDataRow.GetRowField(ExlField_CVData.CVQuality), info.level);
		// Multiplying by 1.0f forces float division, so 250 exp of a 1000 cap gives 0.25 rather
		// than integer 0.
		ExpSlider.value = (info.exp * 1.0f)/(maxexp * 1.0f);
	}
	
	private void SetQualityColor(int quality)
	{// 1 is blank
		if( quality == 1 )
		{
			CVPinZhiBigDi.color = new Color(0.7294118f, 0.7294118f, 0.7294118f, 1f);
			CVPinZhiDi.color = new Color(0.6039216f, 0.6039216f, 0.6039216f, 1f);
			
			SetPinColor(Color.white);
			SetDiColor(new Color(1f, 1f, 1f, 0.68235296f));
		}
		else if( quality == 2 ) //green
		{
			CVPinZhiBigDi.color = new Color(0.09411765f, 0.5529412f, 0.015686275f, 1f);
			CVPinZhiDi.color = new Color(0.12941177f, 0.5882353f, 0.16078432f, 0.7058824f);
			
			SetPinColor(new Color(0.42745098f, 0.9647059f, 0.23529412f, 1f));
			SetDiColor(new Color(0.3882353f, 0.85882354f, 0.20392157f, 1f));
		}
		else if( quality == 3 ) //blue
		{
			CVPinZhiBigDi.color = new Color(0.0627451f, 0.38039216f, 0.6784314f, 1f);
			CVPinZhiDi.color = new Color(0.13725491f, 0.3882353f, 0.6392157f, 0.7058824f);
			
			SetPinColor(new Color(0.4117647f, 0.78431374f, 0.9647059f, 1f));
			SetDiColor(new Color(0.05882353f, 0.57254905f, 1f, 1f));
		}
		else if( quality == 4 ) //purple
		{
			CVPinZhiBigDi.color = new Color(0.5372549f, 0.12156863f, 0.50980395f, 1f);
			CVPinZhiDi.color = new Color(0.7254902f, 0.21568628f, 0.7372549f, 0.7058824f);
			
			SetPinColor(new Color(0.9529412f, 0.4117647f, 0.9647059f, 1f));
			SetDiColor(new Color(1f, 0.26666668f, 0.98039216f, 1f));
		}
		else if( quality == 5 ) //orange
		{
			CVPinZhiBigDi.color = new Color(0.83137256f, 0.29411766f, 0f, 1f);
			CVPinZhiDi.color = new Color(1f, 0.5568628f, 0f, 0.7058824f);
			
			SetPinColor(new Color(1f, 0.5568628f, 0f, 1f));
			SetDiColor(new Color(0.8392157f, 0.25882354f, 0f, 1f));
		}
	}

	public void SetStarByQualityOld(int qualityOld)
	{
		if( StarGrid == null )
		{
			// With no grid, only the backgrounds are resized and activated.
			SetStarBgWidthAndActive(0);
			return;
		}

		// Hiding every star first lets a smaller count take effect; going from 4 stars to 2 hides
		// all four, then the loop reactivates two.
		SetStarsActive(false);
		for( int i = 0 ; i < qualityOld ; ++i )
		{
			UISprite sprite = GetFreeStar();
			if( sprite != null && !sprite.gameObject.activeSelf )
				sprite.gameObject.SetActive(true);
		}

		// The grid must skip inactive pool entries, or hidden stars would leave gaps after
		// Reposition.
		if( !StarGrid.hideInactive )
			StarGrid.hideInactive = true;
		StarGrid.Reposition();

		SetStarBgWidthAndActive(qualityOld);
	}

	public void SetStarBgWidthAndActive(int star)
	{
		if( StarBgLeft != null )
		{
			if( _StarBgInitWidth < 0 )
				_StarBgInitWidth = StarBgLeft.width;
			// A negative count hides the background; zero or more resizes and shows it.
			if( star < 0 )
			{
				if( StarBgLeft.gameObject.activeSelf )
					StarBgLeft.gameObject.SetActive(false);
			}
			else 
			{
				// Example: base width 40, step 15 and 3 stars gives 40 + 2 * 15 = 70; zero stars
				// gives 25.
				StarBgLeft.width = _StarBgInitWidth + (star - 1) * StarBgWidth;
				if( !StarBgLeft.gameObject.activeSelf )
					StarBgLeft.gameObject.SetActive(true);
			}
		}
		if( StarBgRight != null )
		{
			// Both sides share one base width, so the right sprite only supplies it when there is
			// no left sprite.
			if( _StarBgInitWidth < 0 )
				_StarBgInitWidth = StarBgRight.width;
			if( star < 0 )
			{
				if( StarBgRight.gameObject.activeSelf )
					StarBgRight.gameObject.SetActive(false);
			}
			else 
			{
				StarBgRight.width = _StarBgInitWidth + (star - 1) * StarBgWidth;
				if( !StarBgRight.gameObject.activeSelf )
					StarBgRight.gameObject.SetActive(true);
			}
		}
	}
	
	private UISprite GetFreeStar()
	{
		int index = 0;
		// The first inactive slot is returned at once; otherwise index is left on the first null
		// slot, which is where a new sprite is stored.
		for( int i = 0 ; i < _StarGridChilds.Length; ++i )
		{
			index = i;
			if( _StarGridChilds[i] == null ) break;
			if( !_StarGridChilds[i].gameObject.activeSelf )
			{ 
				return _StarGridChilds[i];
			}
		}
		
		if( _StarPrefab == null )
		{
			_StarPrefab = GameAssetCache.LoadPrefab("Prefabs/Base/CVBaseStarsPrefab", false, true, true) as GameObject;
		}
		
		// The new star is parented under StarGrid so that Reposition lays it out with the others.
		GameObject sprite_gameObject = NGUITools.AddChild(StarGrid.gameObject, _StarPrefab);
		if( sprite_gameObject == null ) return null; 
		
		UISprite sprite = sprite_gameObject.GetComponent<UISprite>();
		if( index > _StarGridChilds.Length - 1 ) return null;
		
		_StarGridChilds[index] = sprite;
		
		return _StarGridChilds[index];
	}

	private void SetStarsActive(bool active)
	{
		for( int i = 0; i < _StarGridChilds.Length; ++i )
		{
			// Null slots are skipped, and only stars whose state differs are toggled.
			if( _StarGridChilds[i] != null && _StarGridChilds[i].gameObject.activeSelf != active )
				_StarGridChilds[i].gameObject.SetActive(active);
		}
	}

	
	private void SetCVBaseName(ExlRow cvDataRow)
	{
		if( CVBaseNameLabel != null )
		{
			CVBaseNameLabel.text = ExlDataMgr.GetTranslation(	cvDataRow.GetRowField(ExlField_CVData.CVName).ToString());
		}
	}
	
	private void SetCVBaseLevel(int level)
	{
		if( CVBaseLevelLabel != null )
		{
			// The label is a localized prefix looked up by id, followed by the level number.
			CVBaseLevelLabel.text = ExlDataMgr.GetText(2000173) + level.ToString();
		}
	}
	
	private void SetCVIcon(ExlRow cvDataRow)
	{
		if( IconTexture != null)
		{
			IconTexture.mainTexture = GameAssetCache.LoadTexture(	cvDataRow.GetRowField(ExlField_CVData.BodyRes).ToString());
		}
	}
}
