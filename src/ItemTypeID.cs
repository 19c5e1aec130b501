/// <summary>
/// Item types (Item table's ItemType) whose count is part of the item itself (a building, a
/// decoration, a flag, a rename...): such a reward always shows x1.
/// </summary>
public enum ItemTypeID
{
    ETypeItem_JianZhu = 101,
    ETypeItem_Science = 102,
    ETypeItem_QiPao = 103,
    ETypeItem_Zhuangshi = 104,
    ETypeItem_QiChuan = 105,
    ETypeItem_QiChuanQianye = 106,
    ETypeItem_ZhuangshiZiti = 108,
    ETypeItem_ZhuangshiLun = 109,
    ETypeItem_ChangeName = 111
}
