/*
 * Shows a skill at its top level: the name with level/level, the icon, the backgrounds and that
 * level's bonus text from the skill table, plus a tooltip while the icon is pressed.
 */
using UnityEngine;

public class StrengthenFullSkill : ComponentBase {
	public UILabel Title;
	public UILabel ThisRank;
	public UITexture Icon;
	public UISprite Bg;
	public UISprite BgFrame;
	private string AllDesTitle;
	private string AllDesTip;
	private int Id;
	public void InitFullSkill(string name,int id,int level,Texture icon,string bgname,string bgframename)
	{
		Id = id;
		// For level 5 the title reads "name (5/5)".
		Title.text = name + " ("+level+"/"+level+")";
		Icon.mainTexture = icon;
		Bg.spriteName = bgname;
		BgFrame.spriteName = bgframename;
		for(int i=0;i<=ExlDataMgr.Skill.GetRowCount();i++)
		{
			ExlRow row = ExlDataMgr.Skill.GetRowByIndex(i);
			// ThisRank first gets the raw bonus number. A bonus id other than -1 replaces it with
			// formatted text, while -1 ends the scan.
			if(row!=null && (int)row.GetRowField(ExlField_Skill.SkillID) == id 
				&& (int)row.GetRowField(ExlField_Skill.Skill_Lv)== level)
			{
				ThisRank.text = row.GetRowField(ExlField_Skill.BonusNum).ToString();
				int id_p =(int)row.GetRowField(ExlField_Skill.BonusID);
				int num_p = (int)row.GetRowField(ExlField_Skill.BonusNum);
				if(id_p==-1)return;
				showAddition(id_p,num_p);
			}
		}
	}
	
	private void showAddition(int id,int num)
	{
		int type = ExlField_RoleBoosts.GetValueType(id); 
		// Type 0 shows the formatted number. Type 1 shows num/100 with integer division, so 1550
		// becomes "15%". Other types keep the raw number.
		if(type==0)
		{
			//是绝对值增加
			ThisRank.text = ExlField_RoleBoosts.GetBoostsName(id)+ " " + GameCoinUtil.ToQianFenHaoString(num);
		}else if(type==1)
		{
			//是百分比
			ThisRank.text = ExlField_RoleBoosts.GetBoostsName(id) + " "  +num/100+"%";
		}
		
		
	}
	
	public void ClickIcon()
	{
		//介绍的时候必须先确定是那个种类
		AllDesTip = ExlField_SkillType.GetTips(Id);
		AllDesTitle = ExlField_SkillType.GetSkillName(Id);
		
		DesTipMgr.OnenTip(AllDesTitle,AllDesTip,gameObject,new Vector3(80,-30,0));
	}
	
	public void ClickIconUp()
	{
		DesTipMgr.CloseTip();
	}
	
	public void ClickClose()
	{
		WorldUIMain.Instance.CloseUIWindow();
	}
	
}
