/*
 * Builds the skill rows of one carrier from the CVSkillType table and the carrier's data in CVMgr,
 * and sends a skill-up request when a row's button is pressed. InitCVSkillTree must run first to
 * set the carrier ids that Refresh and ClickSkillUp read. While enabled, the panel listens for
 * carrier updates, which end the loading opened by ClickSkillUp and redraw the rows.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The skill tree of one carrier: the skill points left and every carrier skill (CVSkillType) with
/// the level this carrier has learnt; a skill's button spends one point on it. The panel redraws
/// when the server reports the carrier changed.
/// </summary>
public class CVSkillPanel : ComponentBase
{
	public UILabel TitleLabel;
	public UILabel SkillPointLabel;
	public UIGrid SkillGrid;
	public CVSkillItem SkillItemPrefab;

	private int _CVProduceId = -1;
	private int _CVInfoId = -1;
	private List<CVSkillItem> _Items = new List<CVSkillItem>();

	void OnEnable()
	{
		Game.Instance.S2CCVInfoUpdateEvent += UpdateCV;
	}

	void OnDisable()
	{
		Game.Instance.S2CCVInfoUpdateEvent -= UpdateCV;
	}

	public void InitCVSkillTree(int cvProduceId, int cvInfoId)
	{
		_CVProduceId = cvProduceId;
		_CVInfoId = cvInfoId;
		Refresh();
	}

	private void UpdateCV(net_pb.S2CAirCraftCarrier info)
	{
		// Closes the loading for an update about any carrier, not only this one.
		LittleLoading.Close();
		if (info != null && info.produceId == _CVProduceId)
		{
			Refresh();
		}
	}

	private void Refresh()
	{
		net_pb.S2CAirCraftCarrier info = Game.CVMgr.GetCVInfoByProduceId(_CVProduceId);
		if (info == null)
		{
			return;
		}
		TitleLabel.text = ExlField_CVData.GetName(_CVInfoId);
		SkillPointLabel.text = ExlDataMgr.GetText(5011) + " " + info.skillPoint;

		ExlData data = ExlDataMgr.CVSkillType;
		List<ExlRow> rows = new List<ExlRow>();
		for (int i = 0; i < data.GetRowCount(); i++)
		{
			ExlRow row = data.GetRowByIndex(i);
			if (row != null)
			{
				rows.Add(row);
			}
		}
		// One item per non-null row, so items and rows share indexes.
		_Items = CloneInner<CVSkillItem>(SkillGrid, rows.Count, SkillItemPrefab);
		for (int i = 0; i < rows.Count; i++)
		{
			int skillId = (int)rows[i].GetRowField(ExlField_CVSkillType.SkillID);
			// Only says a point is left; CVSkillItem also disables the button at the top level.
			_Items[i].Init(this, rows[i], Game.CVMgr.GetCVSkillLevel(_CVProduceId, skillId), info.skillPoint > 0);
		}
		SkillGrid.Reposition();
	}

	public void ClickSkillUp(int skillId)
	{
		net_pb.S2CAirCraftCarrier info = Game.CVMgr.GetCVInfoByProduceId(_CVProduceId);
		if (info == null)
		{
			return;
		}
		// Reads the current points; with none left, a message shows and nothing is sent.
		if (info.skillPoint <= 0)
		{
			Singleton<MessageTotalMgr>.Instance.PushMessage(-120009, false);
			return;
		}
		LittleLoading.Open(10f);
		GameSendMsg.C2SCVSkillUp(_CVProduceId, skillId);
	}

	public void ClickClose()
	{
		WorldUIMain.Instance.CloseWindowsBase();
	}
}
