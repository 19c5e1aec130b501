using System.IO;
using System.Text;

/// <summary>
/// The server's version file (BundleConfig.ServerVersionUrl), key=value lines: "version" is the
/// current client version (VersionManager_bw) and "updatepath" the address the new client,
/// bundles and data are downloaded from.
/// </summary>
public class ResVersionUrlConfig_bw
{
    public VersionManager_bw gameversion;
    public string updatepath = string.Empty;

    public ResVersionUrlConfig_bw(byte[] bytes)
    {
        string version = string.Empty;
        using (StringReader reader = new StringReader(Encoding.UTF8.GetString(bytes)))
        {
            string line = null;
            while ((line = reader.ReadLine()) != null)
            {
                line = line.Trim();
                int iDot = line.IndexOf('=');
                if (line.StartsWith("#") || iDot == -1)
                {
                    continue;
                }
                string key = line.Substring(0, iDot).Trim();
                string value = line.Substring(iDot + 1).Trim();
                if (key == "version")
                {
                    version = value;
                }
                else if (key == "updatepath")
                {
                    updatepath = value;
                }
            }
        }
        gameversion = VersionManager_bw.FormatVersion(version);
    }

    /// <summary>
    /// A newer client: the server is ahead in the first or second part.
    /// </summary>
    public bool IsNewCode(VersionManager_bw local)
    {
        for (int i = 0; i < 2; i++)
        {
            if (gameversion.parts[i] != local.parts[i])
            {
                return gameversion.parts[i] > local.parts[i];
            }
        }
        return false;
    }

    public bool IsNewResource(VersionManager_bw local)
    {
        return gameversion.parts[2] > local.parts[2];
    }

    public bool IsNewData(VersionManager_bw local)
    {
        return gameversion.parts[3] > local.parts[3];
    }
}
