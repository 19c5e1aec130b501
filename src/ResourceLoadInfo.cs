using System.Collections.Generic;

/// <summary>
/// One download request of BundleDownLoadControl.Download: the bundles with their dependencies,
/// and the callback run with userData once all are loaded.
/// </summary>
public class ResourceLoadInfo
{
    public List<string> assets;
    public BundleDownLoadControl.DownLoadCallbackDel callbackDel;
    public object userData;
    public bool useLocal;
    public bool isMp3;
}
