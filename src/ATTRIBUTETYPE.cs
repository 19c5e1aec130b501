/// <summary>
/// The six base attributes of a carrier that one CVBaseAttributeUI row can show.
/// </summary>
public enum ATTRIBUTETYPE
{
	attribute_health = 0,
	attribute_def = 1,
	attribute_speed = 2,
	attribute_zhihuili = 3,
	attribute_load = 4,
	attribute_gather = 5,
}
