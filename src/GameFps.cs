using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Frame-rate counter of a scene; logPost reports a step of the client's start to the client-log
/// server (SdkforWin.logPostURL) with the frame rate measured at that moment.
/// </summary>
public class GameFps : MonoBehaviour
{
    private static GameFps _instance;

    /// <summary>
    /// Seconds over which frames are counted.
    /// </summary>
    public float UpdateInterval = 1f;

    private float _Fps;
    private int _Frames;
    private float _TimeLeft;

    public static GameFps GetInstance()
    {
        return _instance;
    }

    void Awake()
    {
        _instance = this;
        _TimeLeft = UpdateInterval;
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }

    void Update()
    {
        _TimeLeft -= Time.deltaTime;
        _Frames++;
        if (_TimeLeft <= 0f)
        {
            _Fps = _Frames / (UpdateInterval - _TimeLeft);
            _TimeLeft = UpdateInterval;
            _Frames = 0;
        }
    }

    public void logPost(int step)
    {
        logPost(step.ToString());
    }

    public void logPost(string step)
    {
        GameDebug.Log(step, "GameFps=");
        Dictionary<string, string> postData = new Dictionary<string, string>();
        postData.Add("type", "start");
        postData.Add("step", step);
        postData.Add("fps", _Fps.ToString("F1"));
        postData.Add("deviceId", Singleton<PluginMgr>.Instance.GetDeviceNumber2());
        StartCoroutine(SdkforWin.Post(SdkforWin.logPostURL, postData));
    }
}
