using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads an asset from its bundle in the local cache (BundleConfig.LOCAL_RESOURCE_PATH + path +
/// ".ab"), after the bundles it depends on; loaded bundles stay open until DestoryAllBundle.
/// </summary>
public class AssetBundleLoadMgr : Singleton<AssetBundleLoadMgr>
{
    private Dictionary<string, AssetBundle> _Bundles = new Dictionary<string, AssetBundle>();

    /// <summary>
    /// The bundle's main asset, or else the asset named after the path's last part; null when the
    /// bundle can't be opened.
    /// </summary>
    public Object LoadBundleResource(string path, bool bMainAsset)
    {
        List<string> depends = Singleton<DependControl>.Instance.FindBundleDepends(path);
        if (depends != null)
        {
            for (int i = 0; i < depends.Count; i++)
            {
                GetBundle(depends[i]);
            }
        }
        AssetBundle ab = GetBundle(path);
        if (ab == null)
        {
            return null;
        }
        if (bMainAsset)
        {
            return ab.mainAsset;
        }
        return ab.LoadAsset(path.Substring(path.LastIndexOf('/') + 1));
    }

    private AssetBundle GetBundle(string path)
    {
        AssetBundle ab;
        if (_Bundles.TryGetValue(path, out ab) && ab != null)
        {
            return ab;
        }
        ab = AssetBundle.LoadFromFile(BundleConfig.LOCAL_RESOURCE_PATH + path + ".ab");
        if (ab != null)
        {
            _Bundles[path] = ab;
        }
        return ab;
    }

    public void DestoryAllBundle(bool unloadAllLoadedObjects)
    {
        foreach (KeyValuePair<string, AssetBundle> kv in _Bundles)
        {
            if (kv.Value != null)
            {
                kv.Value.Unload(unloadAllLoadedObjects);
            }
        }
        _Bundles.Clear();
    }
}
