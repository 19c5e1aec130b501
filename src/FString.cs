/// <summary>
/// Formats the texts the screens build from a table text and numbers ("{0}/{1}"), as
/// string.Format does.
/// </summary>
public static class FString
{
	public static string Format(string format, params object[] args)
	{
		if (format == null)
		{
			return string.Empty;
		}
		return string.Format(format, args);
	}
}
