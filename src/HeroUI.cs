using UnityEngine;

/// <summary>
/// The hero screen (Prefabs/Hero/HeroUI, from the role screen's hero button): the lead carrier,
/// first of the carrier list, with its level and skill points as the level-up box shows them, and
/// the button to its skill panel. It redraws when the server reports the carrier changed.
/// </summary>
public class HeroUI : ComponentBase
{
	public UILabel CVTitle;
	public UILabel HeroSkillPoint;

	private string Blue = "[CEE9FF]";

	private string Yello = "[FD9530]";

	private net_pb.S2CAirCraftCarrier _Hero;

	void OnEnable()
	{
		Game.Instance.S2CCVInfoUpdateEvent += UpdateCV;
		Refresh();
	}

	void OnDisable()
	{
		Game.Instance.S2CCVInfoUpdateEvent -= UpdateCV;
	}

	private void UpdateCV(net_pb.S2CAirCraftCarrier info)
	{
		Refresh();
	}

	/// <summary>
	/// With no carrier there is no hero, and the labels stay as they are.
	/// </summary>
	private void Refresh()
	{
		if (Game.CVMgr.CVInfoList.Count == 0)
		{
			return;
		}
		_Hero = Game.CVMgr.CVInfoList[0];
		CVTitle.text = Blue + ExlField_CVData.GetName(_Hero.infoId) + "[-] " + Yello + ExlDataMgr.GetText(2000051) + _Hero.level + "[-] ";
		HeroSkillPoint.text = _Hero.skillPoint.ToString();
	}

	public void ClickSkillPointBtn()
	{
		if (_Hero == null)
		{
			return;
		}
		ComponentBase componentBase = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Base/CVSkillPanel");
		((CVSkillPanel)componentBase).InitCVSkillTree(_Hero.produceId, _Hero.infoId);
	}
}
