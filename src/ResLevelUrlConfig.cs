using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// The server's level file (BundleConfig.ServerLevelUrl): one line per resource level,
/// "level$bundle|bundle|...". A client at a level needs the bundles of that level and all below.
/// </summary>
public class ResLevelUrlConfig
{
    private SortedDictionary<int, List<string>> _LevelRes = new SortedDictionary<int, List<string>>();

    public ResLevelUrlConfig(byte[] bytes)
    {
        using (StringReader reader = new StringReader(Encoding.UTF8.GetString(bytes)))
        {
            string line = null;
            while ((line = reader.ReadLine()) != null)
            {
                line = line.Trim();
                int iDot = line.IndexOf('$');
                int level;
                if (line.StartsWith("#") || iDot == -1 || !int.TryParse(line.Substring(0, iDot), out level))
                {
                    continue;
                }
                List<string> resList;
                if (!_LevelRes.TryGetValue(level, out resList))
                {
                    resList = new List<string>();
                    _LevelRes.Add(level, resList);
                }
                string[] names = line.Substring(iDot + 1).Split('|');
                for (int i = 0; i < names.Length; i++)
                {
                    string name = names[i].Trim();
                    if (name.Length > 0 && !resList.Contains(name))
                    {
                        resList.Add(name);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The bundles a client at this level needs; a level that is not a number gets none.
    /// </summary>
    public List<string> GetThisLevelRes(string levelStr)
    {
        List<string> result = new List<string>();
        int level;
        if (!int.TryParse(levelStr, out level))
        {
            return result;
        }
        foreach (KeyValuePair<int, List<string>> kv in _LevelRes)
        {
            if (kv.Key > level)
            {
                break;
            }
            for (int i = 0; i < kv.Value.Count; i++)
            {
                if (!result.Contains(kv.Value[i]))
                {
                    result.Add(kv.Value[i]);
                }
            }
        }
        return result;
    }
}
