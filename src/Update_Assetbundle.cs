using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fetches the bundles that a load missed (GameAssetCache.AddToDownLoadList) into the local cache,
/// one at a time, from the update folder beside the server's version file
/// (BundleConfig.ServerVersionUrl); a later load then finds the ".ab" file.
/// </summary>
public class Update_Assetbundle : MonoBehaviour
{
    private static Update_Assetbundle _Instance;
    public static Update_Assetbundle Instance
    {
        get { return _Instance; }
    }

    private const float TimeOut = 15f;

    private List<string> _DownloadList = new List<string>();
    private List<string> _TriedList = new List<string>();
    private LocalBundleControl_bw _LocalControl;
    private bool _Loading = false;

    void Awake()
    {
        _Instance = this;
        DontDestroyOnLoad(gameObject);
        _LocalControl = new LocalBundleControl_bw();
    }

    void OnDestroy()
    {
        if (_Instance == this)
        {
            _Instance = null;
        }
    }

    /// <summary>
    /// Each name is fetched at most once a session, so a bundle the server lacks is not asked for
    /// again on every load.
    /// </summary>
    public void AddToDownloadList(string name)
    {
        if (_DownloadList.Contains(name) || _TriedList.Contains(name))
        {
            return;
        }
        _DownloadList.Add(name);
    }

    void Update()
    {
        if (!_Loading && _DownloadList.Count > 0)
        {
            string name = _DownloadList[0];
            _DownloadList.RemoveAt(0);
            _TriedList.Add(name);
            StartCoroutine(Download(name));
        }
    }

    private IEnumerator Download(string name)
    {
        _Loading = true;
        string root = BundleConfig.ServerVersionUrl.Substring(0, BundleConfig.ServerVersionUrl.LastIndexOf('/') + 1);
        WWW www = new WWW(root + name + ".ab");
        float waitTime = 0f;
        while (!www.isDone)
        {
            waitTime = www.progress == 0f ? waitTime + Time.deltaTime : 0f;
            if (waitTime > TimeOut)
            {
                GameDebug.Log("Update_Assetbundle time out : " + name, "MyDebug=");
                www.Dispose();
                _Loading = false;
                yield break;
            }
            yield return null;
        }
        if (string.IsNullOrEmpty(www.error))
        {
            _LocalControl.Delete(name + ".ab");
            _LocalControl.Write(www.bytes, name + ".ab");
        }
        else
        {
            GameDebug.Log("Update_Assetbundle can't load " + name + " : " + www.error, "MyDebug=");
        }
        www.Dispose();
        _Loading = false;
    }
}
