/// <summary>
/// Item ids with a meaning of their own in the config tables: common_none (-1) fills a reward
/// column that holds no item.
/// </summary>
public enum ItemID
{
    common_none = -1
}
