/// <summary>
/// What an update brought, as AppsFlyerTrackerCallbacks.SetUpdateContent reports it by name.
/// No caller names a value yet.
/// </summary>
public enum EUpdateContent
{
}
