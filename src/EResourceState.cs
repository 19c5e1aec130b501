/// <summary>
/// State a resource item is shown for. ResourceMgr starts at E_None and sets E_Normal when a
/// resource is put on it; colour changes apply to E_Normal items only.
/// </summary>
public enum EResourceState
{
	E_None = 0,
	E_Normal = 1,
}
