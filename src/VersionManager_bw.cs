/// <summary>
/// A client version "code.code.resource.data": the first two parts change with a new client, the
/// third with new resource bundles and the fourth with new game data.
/// </summary>
public class VersionManager_bw
{
    public const int PartCount = 4;

    public string strVersion;
    public int[] parts = new int[PartCount];

    /// <summary>
    /// Missing or non-numeric parts count as 0, so an empty string is version 0.0.0.0.
    /// </summary>
    public static VersionManager_bw FormatVersion(string version)
    {
        VersionManager_bw result = new VersionManager_bw();
        string[] strParts = string.IsNullOrEmpty(version) ? new string[0] : version.Trim().Split('.');
        for (int i = 0; i < PartCount; i++)
        {
            int value = 0;
            if (i < strParts.Length)
            {
                int.TryParse(strParts[i], out value);
            }
            result.parts[i] = value;
        }
        result.strVersion = result.parts[0] + "." + result.parts[1] + "." + result.parts[2] + "." + result.parts[3];
        return result;
    }
}
