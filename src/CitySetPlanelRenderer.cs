/*
 * Lengthens the clip region of a chosen march panel by the amount that the distance between two
 * window markers exceeds 960 units. OnEnable measures that excess. SelectPanel then applies it to
 * panels two to six. Panel one is never adjusted.
 */
using UnityEngine;

public class CitySetPlanelRenderer : MonoBehaviour {


	public GameObject WindowTopPos;
	public GameObject WindowBottomPos;
	public GameObject BuffBt;
	public UIPanel MarchPanelOne;
	public UIPanel MarchPanelTwo;
	public UIPanel MarchPanelThree;
	public UIPanel MarchPanelFour;
	public UIPanel MarchPanelFive;
	public UIPanel MarchPanelSix;

	readonly int InitHeight = 960;
	
	float Dvalue;
	
	UIPanel _chachePanel;
	
	public static CitySetPlanelRenderer Instance;

	public void ResetMarchPanel()
	{
		if(Dvalue != 0 && _chachePanel != null)
			_chachePanel.baseClipRegion = new Vector4(_chachePanel.baseClipRegion.x,_chachePanel.baseClipRegion.y - Dvalue / 2, _chachePanel.baseClipRegion.z, _chachePanel.baseClipRegion.w + Dvalue);
	}


	void Awake()
	{
		Instance = this;
	}

	void Start () {
	}

	public void SelectPanel(int panelIndex)
	{
		_chachePanel = null;
		if(Dvalue == 0)
			return;
		switch(panelIndex)
		{
		case 1:
			break;
		case 2:
			_chachePanel = MarchPanelTwo ;
			ResetMarchPanel();
			break;
		case 3:
			_chachePanel = MarchPanelThree;
			ResetMarchPanel();
			break;
		case 4:
			_chachePanel = MarchPanelFour;
			ResetMarchPanel();
			break;
		case 5: 
			_chachePanel = MarchPanelFive;
			ResetMarchPanel();
			break;
		case 6:
			_chachePanel = MarchPanelSix;
			ResetMarchPanel();
			break;
		}
	}

	void OnEnable () 
	{
		Dvalue = WindowTopPos.gameObject.transform.localPosition.y - WindowBottomPos.gameObject.transform.localPosition.y - InitHeight;
	}
}
