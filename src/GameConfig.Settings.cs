using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// A client settings file of key=value lines; empty lines and lines starting with # are skipped.
/// The file is a TextAsset under Resources (path without extension) or, with fromResources false,
/// a file on disk.
/// </summary>
public class GameConfig
{
    private const string DOT = "=";
    private const string IGNORE = "#";

    private Dictionary<string, string> _KeyAndValue = new Dictionary<string, string>();

    public GameConfig(string path, bool fromResources)
    {
        string text = null;
        if (fromResources)
        {
            TextAsset asset = Resources.Load(path) as TextAsset;
            if (asset != null)
            {
                text = asset.text;
            }
        }
        else if (File.Exists(path))
        {
            text = File.ReadAllText(path);
        }
        if (text == null)
        {
            Debug.LogError("GameConfig can't read " + path);
            return;
        }
        using (StringReader reader = new StringReader(text))
        {
            string line = null;
            while ((line = reader.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith(IGNORE))
                {
                    continue;
                }
                int iDot = line.IndexOf(DOT);
                if (iDot == -1)
                {
                    continue;
                }
                // Splits at the first '=', so a value may itself hold '=' (as URLs do).
                _KeyAndValue[line.Substring(0, iDot).Trim()] = line.Substring(iDot + 1).Trim();
            }
        }
    }

    public string GetString(string key, string defaultValue)
    {
        string value;
        if (_KeyAndValue.TryGetValue(key, out value))
        {
            return value;
        }
        return defaultValue;
    }

    public int GetInteger(string key, int defaultValue)
    {
        string value;
        int result;
        if (_KeyAndValue.TryGetValue(key, out value) && int.TryParse(value, out result))
        {
            return result;
        }
        return defaultValue;
    }
}
