using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The local cache of downloaded bundles and data under BundleConfig.LOCAL_RESOURCE_PATH: the
/// files themselves, the MD5 list of what is cached (localMD5.txt, "name$md5" lines), the cached
/// version (version.txt) and the resource level (level.txt, "level$md5(level)").
/// </summary>
public class LocalBundleControl_bw
{
    public const string LocalMd5FileName = "localMD5.txt";
    public const string VersionFileName = "version.txt";
    public const string LevelFileName = "level.txt";

    private const string PROTOCOL = "file:///";

    public LocalBundleControl_bw()
    {
        // BundleConfig fills its paths only when one is constructed.
        if (string.IsNullOrEmpty(BundleConfig.LOCAL_RESOURCE_PATH))
        {
            new BundleConfig();
        }
    }

    private string LocalPath(string name)
    {
        return BundleConfig.LOCAL_RESOURCE_PATH + name;
    }

    public Dictionary<string, string> InitLocalMd5List()
    {
        Dictionary<string, string> md5List = new Dictionary<string, string>();
        string path = LocalPath(LocalMd5FileName);
        if (!File.Exists(path))
        {
            return md5List;
        }
        string[] lines = File.ReadAllLines(path);
        for (int i = 0; i < lines.Length; i++)
        {
            int iDot = lines[i].IndexOf('$');
            if (iDot <= 0)
            {
                continue;
            }
            md5List[lines[i].Substring(0, iDot)] = lines[i].Substring(iDot + 1);
        }
        return md5List;
    }

    public void AppendMD5ToFile(string name, string md5)
    {
        CreateDir(LocalPath(LocalMd5FileName));
        File.AppendAllText(LocalPath(LocalMd5FileName), name + "$" + md5 + "\n");
    }

    public void ReplaceMd5ToFile(string name, string md5)
    {
        Dictionary<string, string> md5List = InitLocalMd5List();
        md5List[name] = md5;
        List<string> lines = new List<string>();
        foreach (KeyValuePair<string, string> kv in md5List)
        {
            lines.Add(kv.Key + "$" + kv.Value);
        }
        CreateDir(LocalPath(LocalMd5FileName));
        File.WriteAllLines(LocalPath(LocalMd5FileName), lines.ToArray());
    }

    public void Write(byte[] bytes, string name)
    {
        string path = LocalPath(name);
        CreateDir(path);
        File.WriteAllBytes(path, bytes);
    }

    public void Delete(string name)
    {
        string path = LocalPath(name);
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }

    /// <summary>
    /// Whether a bundle is cached, under its own name or as its ".ab" file.
    /// </summary>
    public bool IsExistFile(string name)
    {
        if (File.Exists(LocalPath(name)))
        {
            return true;
        }
        return File.Exists(LocalPath(name.Split('.')[0] + ".ab"));
    }

    public WWW Read(string name)
    {
        return new WWW(PROTOCOL + LocalPath(name));
    }

    public void WriteNewVersionFile(string version)
    {
        CreateDir(LocalPath(VersionFileName));
        File.WriteAllText(LocalPath(VersionFileName), version);
    }

    /// <summary>
    /// The version of the cached files; empty (version 0.0.0.0) before the first copy.
    /// </summary>
    public string GetLocalCacheVersion()
    {
        string path = LocalPath(VersionFileName);
        if (!File.Exists(path))
        {
            return string.Empty;
        }
        return File.ReadAllText(path).Trim();
    }

    /// <summary>
    /// The level file counts only when its check value matches the level.
    /// </summary>
    public bool IsExistLevelFile()
    {
        string path = LocalPath(LevelFileName);
        if (!File.Exists(path))
        {
            return false;
        }
        string[] parts = File.ReadAllText(path).Trim().Split('$');
        return parts.Length == 2 && MyMD5.Encrypt(parts[0]) == parts[1];
    }

    public string GetLocalLevelFile()
    {
        string path = LocalPath(LevelFileName);
        if (!File.Exists(path))
        {
            return string.Empty;
        }
        return File.ReadAllText(path).Trim().Split('$')[0];
    }

    private void CreateDir(string filePath)
    {
        string dir = Path.GetDirectoryName(filePath);
        if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }
    }
}
