/*
 * Sign-in screen with name and password inputs. Submit opens the LoginSubmit window through
 * WorldUIMain, the login button only writes a log line, and LoginGameSuccess reloads the Login
 * scene.
 */
using UnityEngine;

public class LoginSignIn : MonoBehaviour
{
    public UIInput InputUserName;
    public UIInput InputPwd;

    void OnEnable()
    {
    }
    void OnDisable()
    {
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ClickSubmitBtn()
    {
        WorldUIMain.Instance.OpenUIWindowBase("Prefabs/LoginPrefab/LoginSubmit", 0);
    }

    public void ClickLoginBtn()
    {
        Debug.Log("往服务器发消息");
    }

    void LoginGameSuccess()
    {
        Application.LoadLevel("Login");
    }
}
