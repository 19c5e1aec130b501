/*
 * Fills a title label and a count label with the given strings, leaving out either label when it
 * is not assigned.
 */
using UnityEngine;

public class ActivityGetWayList : MonoBehaviour
{
    public UILabel TitleLabel;
    public UILabel CountLabel;
	void Start () {
		
	}

    public void Init(string title, string count)
    {
        if (TitleLabel != null)
        {
            TitleLabel.text = title;
        }
        if (CountLabel != null)
        {
            CountLabel.text = count;
        }
    }
}
