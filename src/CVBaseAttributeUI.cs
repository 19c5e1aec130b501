/*
 * Shows one carrier stat row with its value, a slider and the gain at the next quality, or one of
 * the carrier's three special bonuses with its icon. For a base stat, the inherited attributeType
 * selects a base value that depends on level, a quality bonus, a maximum, and any flat special
 * boosts aimed at that stat. These are added together for the label, divided by the maximum for
 * the slider, and compared with the next quality row for the green preview. For a special bonus,
 * the shown values come from the Num columns of the current and next quality rows, and the icon
 * and name come from the carrier's data row.
 */
using UnityEngine;

public class CVBaseAttributeUI : CVAttributeDes
{
    /// <summary>
    /// 属性的值
    /// </summary>
    public UILabel AttriLabelValue;
    /// <summary>
    /// 属性的描述
    /// </summary>
    public UILabel AttriLabel;
    /// <summary>
    /// 强化属性
    /// </summary>
    public UILabel AddAttriLabel;
    public UISlider AttriSlider;
    /// <summary>
    /// 特殊属性的ICON
    /// </summary>
    public UITexture AttrIcon;
    /// <summary>
    /// 特殊属性的 底框
    /// </summary>
    public UISprite AttrBg;

    public bool ISAddNextSpecial = true;

    public void Start()
    {
        base.Start();
    }

    void Update()
    {
    }

    /// <summary>
    /// The stat shown is the attributeType field of the CVAttributeDes base, so each instance in a
    /// list covers its own stat. The carrier's data row is looked up by infoId and used only to
    /// read the stat maximum.
    /// </summary>
    public void InitBasisAttribute(net_pb.S2CAirCraftCarrier info, ExlRow currQualityRow, ExlRow nextQualityRow)
    {
        if (info == null)
            return;
        ExlRow cvDataRow = ExlDataMgr.CVData.GetRowById(info.infoId);
        SetCVBasisAttributeByType(attributeType, info, currQualityRow, cvDataRow, nextQualityRow);
    }

    /// <summary>
    /// Slots 1 to 3 read matching numbered columns, and any other index does nothing. Unlike the
    /// base-stat path, this one reads nextQualityRow and cvDataRow directly, so both must be
    /// present.
    /// </summary>
    public void InitSpecialAttribute(int specialAttIndex, net_pb.S2CAirCraftCarrier info, ExlRow currQualityRow, ExlRow nextQualityRow)
    {
        if (info == null)
            return;
        ExlRow cvDataRow = ExlDataMgr.CVData.GetRowById(info.infoId);
        if (specialAttIndex == 1)
        {

            string icon = cvDataRow.GetRowField(ExlField_CVData.Icon_1).ToString();
            int iconQuality = (int)cvDataRow.GetRowField(ExlField_CVData.IconQuality_1);
            string name = ExlDataMgr.GetTranslation(cvDataRow.GetRowField(ExlField_CVData.Special).ToString());
            int attValue = (int)currQualityRow.GetRowField(ExlField_CVQualityNew.Num_1);
            int addAttValue = (int)nextQualityRow.GetRowField(ExlField_CVQualityNew.Num_1);
            // Whether the value is a ratio is decided by the boost id in the current quality row.
            // The same choice then applies to the next-quality value.
            int valueType = ExlField_RoleBoosts.GetValueType((int)currQualityRow.GetRowField(ExlField_CVQualityNew.SpecialBoostID_1));
            SetCVSpecialAttribute(icon, iconQuality, name, attValue, addAttValue, valueType);

            return;
        }
        if (specialAttIndex == 2)
        {


            string icon = cvDataRow.GetRowField(ExlField_CVData.Icon_2).ToString();
            int iconQuality = (int)cvDataRow.GetRowField(ExlField_CVData.IconQuality_2);
            string name = ExlDataMgr.GetTranslation(cvDataRow.GetRowField(ExlField_CVData.Special_2).ToString());
            int attValue = (int)currQualityRow.GetRowField(ExlField_CVQualityNew.Num_2);
            int addAttValue = (int)nextQualityRow.GetRowField(ExlField_CVQualityNew.Num_2);
            int valueType = ExlField_RoleBoosts.GetValueType((int)currQualityRow.GetRowField(ExlField_CVQualityNew.SpecialBoostID_2));
            SetCVSpecialAttribute(icon, iconQuality, name, attValue, addAttValue, valueType);

            return;
        }
        if (specialAttIndex == 3)
        {
            string icon = cvDataRow.GetRowField(ExlField_CVData.Icon_3).ToString();
            int iconQuality = (int)cvDataRow.GetRowField(ExlField_CVData.IconQuality_3);
            string name = ExlDataMgr.GetTranslation(cvDataRow.GetRowField(ExlField_CVData.Special_3).ToString());
            int attValue = (int)currQualityRow.GetRowField(ExlField_CVQualityNew.Num_3);
            int addAttValue = (int)nextQualityRow.GetRowField(ExlField_CVQualityNew.Num_3);
            int valueType = ExlField_RoleBoosts.GetValueType((int)currQualityRow.GetRowField(ExlField_CVQualityNew.SpecialBoostID_3));
            SetCVSpecialAttribute(icon, iconQuality, name, attValue, addAttValue, valueType);

            return;
        }
    }

    /// <summary>
    /// A value type of 1 is a ten-thousandths ratio and is shown as a percent. For example,
    /// attValue 250 and addAttValue 400 give "+2.5%" followed by a green "↑1.5". With any other
    /// type, 30 and 45 give "+30" and a green "↑15". The [9bff7cff]…[-] pair is NGUI colour markup.
    /// </summary>
    private void SetCVSpecialAttribute(string icon, int iconQuality, string name, int attValue, int addAttValue, int valueType)
    {
        AttrIcon.mainTexture = GameAssetCache.LoadTexture(icon);
        AttrBg.spriteName = Game.CVMgr.ShowQualityAttBgSpr(iconQuality);
        AttriLabel.text = name;
        // The value label is optional on the prefab. The icon, background and name are set even
        // when it is absent.
        if (AttriLabelValue != null)
        {
            // The green arrow part appears only when the next quality raises the value. An equal
            // or lower next value shows just the current one.
            if (addAttValue - attValue > 0)
            {
                if (valueType == 1) // 万分比
                    AttriLabelValue.text = "+" + (attValue / 10000f * 100f) + FString.Format("%[9bff7cff] ↑{0}[-]", ((addAttValue - attValue) / 10000f * 100f).ToString());
                else
                    AttriLabelValue.text = "+" + attValue + FString.Format("[9bff7cff]↑{0}[-]", (addAttValue - attValue).ToString());
            }
            else
            {
                if (valueType == 1)  // 万分比
                    AttriLabelValue.text = "+" + attValue / 10000f * 100f + "%";
                else
                    AttriLabelValue.text = "+" + attValue;
            }
        }
    }


    /// <summary>
    /// 设置当前CV的属性
    /// </summary>
    /// <param name="attributeType"></param>
    /// <param name="info"></param>
    /// <param name="currQualityRow"></param>
    /// <param name="cvDataRow"></param>
    /// <param name="nextQualityRow"></param>
    private void SetCVBasisAttributeByType(ATTRIBUTETYPE attributeType, net_pb.S2CAirCraftCarrier info, ExlRow currQualityRow, ExlRow cvDataRow, ExlRow nextQualityRow)
    {
        // An attributeType outside the six handled stats makes every lookup return 0 and the
        // attribute id -1, so the label shows 0.
        int BaseValue = GetBasisAttrValueByAttrType(info, attributeType);
        int additionalValue = GetQualityAttrByAttrType(currQualityRow, attributeType);
        int maxBaseValue = GetMaxBasisAttrValueByAttrType(cvDataRow, attributeType);
        int attId = GetAttiIdByType(attributeType);
        // This sums only those special boosts of the current quality that JudgeBasisAttriIsAttType
        // accepts as flat additions to this stat.
        int specialQulityIntValue = GetSpecQualityAttrByAttId(currQualityRow, attId); // 加成基础属性的specialAttribute

        // Health leaves out the quality bonus column, while every other stat includes it. For
        // speed with base 100, special 10 and quality 20, the label reads "130" followed by text
        // 4901.
        if (attributeType == ATTRIBUTETYPE.attribute_health)
        {
            AttriLabel.text = GameCoinUtil.ToQianFenHaoString(BaseValue + specialQulityIntValue);
        }
        else if (attributeType == ATTRIBUTETYPE.attribute_speed)
        {
            AttriLabel.text = GameCoinUtil.ToQianFenHaoString(BaseValue + specialQulityIntValue + additionalValue) + " " + ExlDataMgr.GetText(4901);
        }
        else if (attributeType == ATTRIBUTETYPE.attribute_load)
        {
            AttriLabel.text = GameCoinUtil.ToQianFenHaoString(BaseValue + specialQulityIntValue + additionalValue) + " " + ExlDataMgr.GetText(4900);
        }
        else if (attributeType == ATTRIBUTETYPE.attribute_gather)
        {
            AttriLabel.text = GameCoinUtil.ToQianFenHaoString(BaseValue + specialQulityIntValue + additionalValue) + " " + ExlDataMgr.GetText(4904);
        }
        else
        {
            AttriLabel.text = GameCoinUtil.ToQianFenHaoString(BaseValue + specialQulityIntValue + additionalValue);
        }
        // 初始化属性的slider 长度
        if (attributeType == ATTRIBUTETYPE.attribute_health)
        {
            // The slider fill is the shown total over the data-row maximum. For example, 130
            // against a maximum of 260 gives 0.5. The sums are converted to float before dividing,
            // so a maximum of 0 yields infinity or NaN rather than an exception.
            AttriSlider.value = (BaseValue + specialQulityIntValue) * 1f / maxBaseValue * 1f;
        }
        else
        {
            AttriSlider.value = (BaseValue + specialQulityIntValue + additionalValue) * 1f / maxBaseValue * 1f;
        }
        // 设置属性强化标签说明和强化进度条
        if (nextQualityRow == null)
        {
            // 完全当前品质
            if (AddAttriLabel != null && AddAttriLabel.gameObject.activeSelf)
                AddAttriLabel.gameObject.SetActive(false);
            AttriSlider.AddValue(0);
        }
        else
        {
            int additionValueNext = GetQualityAttrByAttrType(nextQualityRow, attributeType);
            int specialQulityIntValueNext = GetSpecQualityAttrByAttId(nextQualityRow, attId);
            // The gain compares quality bonus plus special boosts at the next quality with the
            // same sum now. For example, current 20+10 and next 35+10 give +15. For health this
            // gain includes the quality column even though the health label above does not.
            if (additionValueNext + specialQulityIntValueNext - (additionalValue + specialQulityIntValue) <= 0)
            {
                // 完全当前品质
                if (AddAttriLabel != null && AddAttriLabel.gameObject.activeSelf)
                    AddAttriLabel.gameObject.SetActive(false);
                AttriSlider.AddValue(0);
            }
            else
            {
                if (AddAttriLabel != null && !AddAttriLabel.gameObject.activeSelf)
                    AddAttriLabel.gameObject.SetActive(true);
                if (AddAttriLabel != null)
                    AddAttriLabel.text = "+" + GameCoinUtil.ToQianFenHaoString(additionValueNext + specialQulityIntValueNext - (additionalValue + specialQulityIntValue)); // 大于当前品质
                // The preview length is the gain over the maximum scaled by 0.1, not by 1 as for
                // the main fill. A gain of 15 on a maximum of 300 gives 0.005.
                AttriSlider.AddValue((additionValueNext + specialQulityIntValueNext - (additionalValue + specialQulityIntValue)) * 1f / maxBaseValue * 0.1f);
            }
        }
    }

    /// <summary>
    /// 品质带来的属性加成
    /// </summary>
    /// <param name="qualityRow"></param>
    /// <param name="attributeType"></param>
    /// <returns></returns>
    private int GetQualityAttrByAttrType(ExlRow qualityRow, ATTRIBUTETYPE attributeType)
    {
        if (attributeType == ATTRIBUTETYPE.attribute_health)
            return (int)qualityRow.GetRowField(ExlField_CVQualityNew.CV_HP_Z);
        if (attributeType == ATTRIBUTETYPE.attribute_def)
            return (int)qualityRow.GetRowField(ExlField_CVQualityNew.CVDef_Z);
        if (attributeType == ATTRIBUTETYPE.attribute_speed)
            return (int)qualityRow.GetRowField(ExlField_CVQualityNew.Speed_Z);
        if (attributeType == ATTRIBUTETYPE.attribute_zhihuili)
            return (int)qualityRow.GetRowField(ExlField_CVQualityNew.Command_Z);
        if (attributeType == ATTRIBUTETYPE.attribute_load)
            return (int)qualityRow.GetRowField(ExlField_CVQualityNew.Cargo_Z);
        if (attributeType == ATTRIBUTETYPE.attribute_gather)
            return (int)qualityRow.GetRowField(ExlField_CVQualityNew.Gather_Z);
        return 0;
    }

    /// <summary>
    /// 当前等级的基础属性
    /// </summary>
    /// <param name="info"></param>
    /// <param name="attributeType"></param>
    /// <returns></returns>
    private int GetBasisAttrValueByAttrType(net_pb.S2CAirCraftCarrier info, ATTRIBUTETYPE attributeType)
    {
        if (attributeType == ATTRIBUTETYPE.attribute_health)
            return Game.CVMgr.GetCVBaseHpByCvId(info);
        if (attributeType == ATTRIBUTETYPE.attribute_def)
            return ExlField_CVData.GetDefRealValue(info.infoId, info.level);
        if (attributeType == ATTRIBUTETYPE.attribute_speed)
            return ExlField_CVData.GetSpeedRealValue(info.infoId, info.level);
        if (attributeType == ATTRIBUTETYPE.attribute_zhihuili)
            return ExlField_CVData.GetCommandRealValue(info.infoId, info.level);
        if (attributeType == ATTRIBUTETYPE.attribute_load)
            return ExlField_CVData.GetLoadRealValue(info.infoId, info.level);
        if (attributeType == ATTRIBUTETYPE.attribute_gather)
            return ExlField_CVData.GetGatherRealValue(info.infoId, info.level);
        return 0;
    }

    /// <summary>
    /// 基础属性的最大值
    /// </summary>
    /// <param name="cvDataRow"></param>
    /// <param name="attributeType"></param>
    /// <returns></returns>
    private int GetMaxBasisAttrValueByAttrType(ExlRow cvDataRow, ATTRIBUTETYPE attributeType)
    {
        if (attributeType == ATTRIBUTETYPE.attribute_health)
            return (int)cvDataRow.GetRowField(ExlField_CVData.CV_HP_Z);
        if (attributeType == ATTRIBUTETYPE.attribute_def)
            return (int)cvDataRow.GetRowField(ExlField_CVData.CVDef_Z);
        if (attributeType == ATTRIBUTETYPE.attribute_speed)
            return (int)cvDataRow.GetRowField(ExlField_CVData.Speed_Z);
        if (attributeType == ATTRIBUTETYPE.attribute_zhihuili)
            return (int)cvDataRow.GetRowField(ExlField_CVData.Command_Z);
        if (attributeType == ATTRIBUTETYPE.attribute_load)
            return (int)cvDataRow.GetRowField(ExlField_CVData.Cargo_Z);
        if (attributeType == ATTRIBUTETYPE.attribute_gather)
            return (int)cvDataRow.GetRowField(ExlField_CVData.Gather_Z);
        return 0;
    }

    /// <summary>
    /// 属性类型对应的属性ID
    /// </summary>
    /// <param name="attributeType"></param>
    /// <returns></returns>
    private int GetAttiIdByType(ATTRIBUTETYPE attributeType)
    {
        if (attributeType == ATTRIBUTETYPE.attribute_health)
            return 3;
        if (attributeType == ATTRIBUTETYPE.attribute_def)
            return 2;
        if (attributeType == ATTRIBUTETYPE.attribute_speed)
            return 4;
        if (attributeType == ATTRIBUTETYPE.attribute_zhihuili)
            return 11;
        if (attributeType == ATTRIBUTETYPE.attribute_load)
            return 5;
        if (attributeType == ATTRIBUTETYPE.attribute_gather)
            return 12;
        return -1;
    }

    /// <summary>
    /// 特殊属性中加成该基础属性的数值之和
    /// </summary>
    /// <param name="qualityRow"></param>
    /// <param name="attributeId"></param>
    /// <returns></returns>
    private int GetSpecQualityAttrByAttId(ExlRow qualityRow, int attributeId)
    {
        int specialId1 = (int)qualityRow.GetRowField(ExlField_CVQualityNew.SpecialBoostID_1);
        int specialId2 = (int)qualityRow.GetRowField(ExlField_CVQualityNew.SpecialBoostID_2);
        int specialId3 = (int)qualityRow.GetRowField(ExlField_CVQualityNew.SpecialBoostID_3);
        int total = 0;
        if (JudgeBasisAttriIsAttType(specialId1, attributeId))
            total += (int)qualityRow.GetRowField(ExlField_CVQualityNew.Num_1);
        if (JudgeBasisAttriIsAttType(specialId2, attributeId))
            total += (int)qualityRow.GetRowField(ExlField_CVQualityNew.Num_2);
        if (JudgeBasisAttriIsAttType(specialId3, attributeId))
            total += (int)qualityRow.GetRowField(ExlField_CVQualityNew.Num_3);
        return total;
    }

    /// <summary>
    /// 特殊属性是否直接加成该基础属性
    /// </summary>
    /// <param name="specialAttriId"></param>
    /// <param name="attriType"></param>
    /// <returns></returns>
    private bool JudgeBasisAttriIsAttType(int specialAttriId, int attriType)
    {
        if (specialAttriId < 1)
            return false;
        ExlRow roleBoostRow = ExlDataMgr.RoleBoosts.GetRowById(specialAttriId);
        if ((int)roleBoostRow.GetRowField(ExlField_RoleBoosts.AttributeID) != attriType)
            return false;
        int battleType = (int)roleBoostRow.GetRowField(ExlField_RoleBoosts.BattleType);
        if (battleType != 4 && battleType != 6)
            return false;
        int valueType = (int)roleBoostRow.GetRowField(ExlField_RoleBoosts.ValueType);
        int countType = (int)roleBoostRow.GetRowField(ExlField_RoleBoosts.CountType);
        return valueType == 0 && countType == 0;
    }
}
