using System.Collections.Generic;
using System.IO;

/// <summary>
/// What each bundle depends on, from the dependency file (bundleDepend.ab): one line per bundle,
/// "bundle$dependency|dependency|...".
/// </summary>
public class DependControl : Singleton<DependControl>
{
    private Dictionary<string, List<string>> _Depends = new Dictionary<string, List<string>>();

    /// <summary>
    /// Replaces the table with the one in text.
    /// </summary>
    public void Begin_bw(string text)
    {
        _Depends.Clear();
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        using (StringReader reader = new StringReader(text))
        {
            string line = null;
            while ((line = reader.ReadLine()) != null)
            {
                line = line.Trim();
                int iDot = line.IndexOf('$');
                if (iDot <= 0)
                {
                    continue;
                }
                List<string> depends = new List<string>();
                string[] names = line.Substring(iDot + 1).Split('|');
                for (int i = 0; i < names.Length; i++)
                {
                    string name = names[i].Trim();
                    if (name.Length > 0 && !depends.Contains(name))
                    {
                        depends.Add(name);
                    }
                }
                _Depends[line.Substring(0, iDot)] = depends;
            }
        }
    }

    /// <summary>
    /// The bundles to load before this one, or null when it needs none.
    /// </summary>
    public List<string> FindBundleDepends(string bundle)
    {
        List<string> depends;
        if (_Depends.TryGetValue(bundle, out depends) && depends.Count > 0)
        {
            return depends;
        }
        return null;
    }
}
