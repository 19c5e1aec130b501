/*
 * Displays one buff icon from table lookups: an active buff gets a white icon and its description,
 * a locked one a black icon and an unlock hint. showName and showKuang tint the name label and
 * frame by a state from 1 to 3. Press and release open and close a tooltip whose offset depends on
 * isInAC and then the quality flag. InitAirBufferItem must run first, since it sets the icon,
 * title and description the tooltip uses.
 */
using UnityEngine;


public class AirBufferItem : MonoBehaviour
{
	public UILabel buffName;
	public UISprite kuang;
	public GameObject LightKuang;
	UISprite Icon ;
	int BufferId;
	[HideInInspector]
	public bool isInAC;
	int BufferDataId;
	string Des;
	string Title;
	bool IsQuality;
	
	/// <summary>
	/// LightKuang is lit only when CurrentLevel is one below unlockLevel; e.g. unlockLevel 3 with
	/// CurrentLevel 2 lights it.
	/// </summary>
	public void InitAirBufferItem(int bufferDataId, bool Active,int unlockLevel = 0,bool isQulity = false,int CurrentLevel = 0)
	{
		Icon = gameObject.GetComponent<UISprite>();
		IsQuality = isQulity;
		BufferDataId = bufferDataId;
		BufferId = ExlField_BuffData.GetBuffIDById(BufferDataId) ;
		Icon.spriteName = ExlField_Buffers.GetBuffIcon(BufferId);
		Title = ExlField_BuffData.GetBuffDataNameById(BufferDataId);
		if (Active)
		{
			Icon.color = Color.white;
			Des = ExlField_BuffData.GetBuffDataDesById(BufferDataId);
		}
		else
		{
			Icon.color = Color.black;
			// The lock text is joined by a newline to text 3271 and the whole is used as a format
			// string, so its placeholder receives the class name from GetUnlockClass.
			Des = string.Format(ExlField_Buffers.GetBuffLockInfo(BufferId)+"\n"+ExlDataMgr.GetText(3271), GetUnlockClass(unlockLevel));
		}
		
		if(CurrentLevel == (unlockLevel-1))
		{
			LightKuang.SetActive(true);
		}
		else
		{
			LightKuang.SetActive(false);
		}
	}
	public void showName(int state)
	{
		buffName.gameObject.SetActive (true);
		switch (state)
		{
		case 1 :
			buffName.color = new Color(1,83f/255,83f/255);
			break;
		case 2 :
			buffName.color = new Color(155f/255,1,124f/255);
			break;
		case 3 :
			buffName.color = new Color(142f/255,142f/255,142f/255);
			break;
		}
		buffName.text = ExlField_BuffData.GetBuffDataNameById(BufferDataId);
		showKuang (state);
	}
	public void showKuang(int state)
	{
		kuang.gameObject.SetActive (true);
		switch (state)
		{
		case 1 :
			kuang.color = new Color(246f/255,29f/255,0);
			break;
		case 2 :
			kuang.color = new Color(95f/255,251f/255,10f/255);
			break;
		case 3 :
			// State 3 hides the frame instead of tinting it.
			kuang.gameObject.SetActive (false);
			break;
		}
	}
	/// <summary>
	/// Levels 1 to 5 map to texts 3272 to 3276; any other level gives an empty string.
	/// </summary>
	string GetUnlockClass(int level)
	{
		switch (level)
		{
		case 1 :
			return ExlDataMgr.GetText(3272);
		case 2 :
			return ExlDataMgr.GetText(3273);
		case 3 :
			return ExlDataMgr.GetText(3274);
		case 4 :
			return ExlDataMgr.GetText(3275);
		case 5 :
			return ExlDataMgr.GetText(3276);
		default :
			return string.Empty;
		
		}
	}
	
	public void ClickIconDown()
	{
		if(isInAC)
		{
			DesTipMgr.OnenTip(Title, Des, gameObject, new Vector3(-40, 100 , 0),true, false);
		}
		else if(IsQuality)
		{
			DesTipMgr.OnenTip(Title, Des, gameObject, new Vector3(-150, 80 , 0),true, false);
		}
		else
		{
			DesTipMgr.OnenTip(Title, Des, gameObject, new Vector3(120, 7 , 0),true, false);
		}
	}
	
	public void ClickIconUp()
	{
		DesTipMgr.CloseTip();
	}
}
