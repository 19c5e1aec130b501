using UnityEngine;

/// <summary>
/// Account-binding window; only its close button does anything.
/// </summary>
public class BindAccountUI : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	    
	}

    void OnEnable() {
        
    }

    void OnDisable() {

    }


	// Update is called once per frame
	void Update () {
	
	}

    public void ClickGooglePlus() {
    }

    //facebook
    public void ClickFacebook() {
    }

    //email
    public void ClickEmail() {
       
    }


    //关闭窗口
    public void ClickCloseBtn(){

        WorldUIMain.Instance.CloseWindowsBase();
        
    }
}
