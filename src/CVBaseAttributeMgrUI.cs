using UnityEngine;

/// <summary>
/// The special attributes (engravings) of a carrier grade: one row for each of the three special
/// boost slots of the grade row, shown only when the slot holds a boost.
/// </summary>
public class CVBaseAttributeMgrUI : MonoBehaviour
{
	public CVBaseAttributeUI[] SpecialAttributes;

	/// <summary>
	/// With no next grade the rows compare the current grade with itself, so they show no gain.
	/// </summary>
	public void InitSpecialAttribute(net_pb.S2CAirCraftCarrier info, ExlRow currQualityRow, ExlRow nextQualityRow)
	{
		if (info == null || currQualityRow == null || SpecialAttributes == null)
		{
			return;
		}
		if (nextQualityRow == null)
		{
			nextQualityRow = currQualityRow;
		}
		for (int i = 0; i < SpecialAttributes.Length; i++)
		{
			CVBaseAttributeUI row = SpecialAttributes[i];
			if (row == null)
			{
				continue;
			}
			int boostId = GetSpecialBoostId(currQualityRow, i + 1);
			if (boostId > 0)
			{
				if (!row.gameObject.activeSelf)
					row.gameObject.SetActive(true);
				row.InitSpecialAttribute(i + 1, info, currQualityRow, nextQualityRow);
			}
			else if (row.gameObject.activeSelf)
			{
				row.gameObject.SetActive(false);
			}
		}
	}

	private static int GetSpecialBoostId(ExlRow qualityRow, int index)
	{
		if (index == 1)
			return (int)qualityRow.GetRowField(ExlField_CVQualityNew.SpecialBoostID_1);
		if (index == 2)
			return (int)qualityRow.GetRowField(ExlField_CVQualityNew.SpecialBoostID_2);
		if (index == 3)
			return (int)qualityRow.GetRowField(ExlField_CVQualityNew.SpecialBoostID_3);
		return 0;
	}
}
