using UnityEngine;

/// <summary>
/// The login screen of the Login scene. LoginMain shows it once the version check is over; with
/// TestLogin 0 it logs in at once with this device's code, and once the game server has made a
/// session it gives way to the wait for S2CEnterGame.
/// </summary>
public class LoginUI : MonoBehaviour
{
    /// <summary>
    /// Device code the server keeps the account under; set by InitState.
    /// </summary>
    private string _DeviceCode = string.Empty;

    /// <summary>
    /// Called by Global before LoginMain starts: reads this device's code and clears the login
    /// mode, so a new login starts from the device account.
    /// </summary>
    public void InitState()
    {
        _DeviceCode = Singleton<PluginMgr>.Instance.GetDeviceNumber2();
        Singleton<Game>.Instance.LoginMode = ELoginMode.EDevice;
    }

    /// <summary>
    /// Sends the device-code login; the spinner stays until S2CEnterGame or an error code closes
    /// it.
    /// </summary>
    public void AutoLogin()
    {
        if (string.IsNullOrEmpty(_DeviceCode))
        {
            InitState();
        }
        Singleton<Game>.Instance.LoginMode = ELoginMode.EDevice;
        GameDebug.Log("AutoLogin device code : " + _DeviceCode, "MyDebug=");
        LittleLoading.Open(-1f);
        GameSendMsg.DeviceCodeGameLogin((int)ELoginMode.EDevice, _DeviceCode);
    }

    /// <summary>
    /// The game server made a session for a token login: the screen closes and the spinner waits
    /// for S2CEnterGame.
    /// </summary>
    public void SessionSuccess()
    {
        gameObject.SetActive(false);
        LittleLoading.Open(-1f);
    }
}
