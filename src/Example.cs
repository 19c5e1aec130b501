/*
 * Starts the analytics SDK with an app key and channel, turns its logging on, then draws two
 * buttons that report the start and the finish of one named level.
 */
using UnityEngine;

public class Example : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        Umeng.Analytics.StartWithAppKeyAndChannelId("app key", "App Store");
        Umeng.Analytics.SetLogEnabled(true);
	
	}

    void OnGUI()
    {
        if (GUI.Button(new Rect(150, 100, 500, 100), "StartLevel"))
        {
            Umeng.GA.StartLevel("your level name");
        }

        if (GUI.Button(new Rect(150, 300, 500, 100), "FinishLevel"))
        {
            Umeng.GA.FinishLevel("your level name");
        }
    }
	
}
