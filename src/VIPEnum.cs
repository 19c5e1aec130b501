/// <summary>
/// VIP limits, each named after its column of the VIPLimit table (ExlField_VIPLimit looks the
/// column up by this name): FREE_TIME is the number of seconds before its end within which a build
/// can be finished for free.
/// </summary>
public enum VIPEnum
{
	FREE_TIME,
}
