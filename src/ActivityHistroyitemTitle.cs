using UnityEngine;


/// <summary>
/// Holds the time and title labels for a history title row.
/// </summary>
public class ActivityHistroyitemTitle : MonoBehaviour
{
    public UILabel times;//时间
    public UILabel title;//标题

    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
