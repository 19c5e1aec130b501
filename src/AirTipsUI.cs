/*
 * Shows one shared material tip under the center city UI, created on first use and afterwards only
 * hidden and shown again. AddAirTips stores the material and item box ids in static fields before
 * InitAirTips reads them; the buttons either open the item window for that box or send the player
 * to a pirate taken from the material's pirate list.
 */
using UnityEngine;

public class AirTipsUI : MonoBehaviour
{
	public UILabel Title;
	public UILabel Tips1;
	public UILabel Tips2;
	public UISprite TipsBack;
	
	static GameObject AirTips;
	string PirateIds;
	static int MaterialId;
	static int ItemBoxID;
	
	public static void AddAirTips(int materialId,int itemBoxID = 40)
	{
		MaterialId = materialId;
		ItemBoxID = itemBoxID;
		if(AirTips == null)
		{
			GameObject prefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Factory/AirTipsUI", false, true, true);
			AirTips = NGUITools.AddChild(WorldUIMain.Instance.CenterCityUI, prefab);
		}
		
		if(AirTips != null)
		{
			if(AirTips.activeSelf == false)
			{
				AirTips.SetActive(true);
			}
			AirTipsUI airTipsUI = AirTips.GetComponent<AirTipsUI>();
			airTipsUI.InitAirTips();
		}
	}
	
	void InitAirTips()
	{
		ExlRow materialRow = ExlDataMgr.Material.GetRowById(MaterialId);
		if(materialRow == null)
		{
			return;
		}
		
		Title.text = ExlDataMgr.GetTranslation(materialRow.GetRowField(ExlField_Material.Name).ToString());
		
		Tips2.text = ExlDataMgr.GetTranslation(materialRow.GetRowField(ExlField_Material.GetWay).ToString());
		Tips1.text = ExlDataMgr.GetTranslation(materialRow.GetRowField(ExlField_Material.GetWay_2).ToString());
		
		//跳转海盗id字符串
		PirateIds = materialRow.GetRowField(ExlField_Material.GuidePirate).ToString();
		
		
		// A second-way text of "0" counts as empty: the back shrinks to 120 and Tips1 moves up
		// into the freed space.
		TipsBack.height = (Tips2.text == "0") ? 120 : 180;
		if(Tips2.text == "0") //第二种获取方法为空
		{
			Tips1.transform.localPosition = new Vector3(-270, -85, 0);
			Tips2.gameObject.SetActive(false);
		}
		else 
		{
			Tips2.gameObject.SetActive(true);
			Tips1.transform.localPosition = new Vector3(-270, -145, 0);
		}
	}
	
	public void CloseAirTips()
	{
		if(AirTips != null)
		{
			AirTips.SetActive(false);
		}
	}
	
	//不管任何星球购买
	public void ClickBuy()
	{
		CloseAirTips();
		ComponentBase com = WorldUIMain.Instance.OpenUIWindowBase("Prefabs/Items/ItemCommon", 0);
		if (com == null)
			return;

		(com as ItemCommon).InitItemCommon(ItemBoxID);
	}
	
	public void ClickGoToPirate()
	{
		CloseAirTips();
		
		WorldUIMain.Instance.CloseAllUIPanel();
		if(WorldUIMain.Instance.isInWorld == false)
		{
			WorldUIMain.Instance.MoveCloud();
		}
		GoToPirateDetail();
	}
	
	void GoToPirateDetail()
	{
		WorldUnit pirateTarget = new WorldUnit();
		// Each '|' entry is a cell number turned into grid coordinates, e.g. 43 gives x = 43 % 21
		// = 1 and y = 42 / 21 = 2. The first pirate found with positive x and y becomes the
		// target; otherwise a random pirate near the last parsed cell is chosen.
		string[] str = PirateIds.Split('|');
		int xFirstTopOne = 0;
		int yFirstTopOne = 0;
		for(int i=0; i < str.Length; i++)
		{
			int num1 = int.Parse(str[i]);
			xFirstTopOne = num1 % 21;
			yFirstTopOne = (num1 - 1) / 21;
			pirateTarget = Game.PirateMgr.GetPirateUnit(xFirstTopOne, yFirstTopOne, false);
			if(pirateTarget != null && pirateTarget.x > 0 && pirateTarget.y > 0)
			{
				Game.PirateMgr.SetTargetPirate(pirateTarget);
				return ;
			}
		}
		//如果最近的目标都没有
		pirateTarget = Game.PirateMgr.GetRandomPriate(xFirstTopOne, yFirstTopOne);
		Game.PirateMgr.SetTargetPirate(pirateTarget);
		return;
	}
}
