/// <summary>
/// One part of a resource as ResourceMgr caches it: the ResourcesDetail row id and its kind.
/// </summary>
public struct SResourceDetail
{
	public int Id;
	public EResourceType ResourceType;
}
