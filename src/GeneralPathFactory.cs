/// <summary>
/// Path helpers.
/// </summary>
public class GeneralPathFactory
{
    /// <summary>
    /// The path with '/' as its only separator, so it can be cut at LastIndexOf('/') on any
    /// system.
    /// </summary>
    public static string FormatPath(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return path;
        }
        return path.Replace('\\', '/');
    }
}
