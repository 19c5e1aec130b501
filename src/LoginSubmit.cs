using UnityEngine;

public class LoginSubmit : MonoBehaviour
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
        Debug.Log("往服务器发消息");
    }

    void LoginGameSuccess()
    {
        // Reloads the Login scene by name, so that scene must be in the build settings.
        Application.LoadLevel("Login");
    }
}
