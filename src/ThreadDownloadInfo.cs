/// <summary>
/// One download coroutine of BundleDownLoadControl: how many bundles it has read and whether it
/// still runs.
/// </summary>
public class ThreadDownloadInfo
{
    public int _cout;
    public bool _inLoading;
}
