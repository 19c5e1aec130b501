using UnityEngine;

/// <summary>
/// The tip of a battle that just ended, under the main screen's top right corner: the two values
/// of the report (arg1, arg2) and the fight it belongs to; a click opens the fight's mail. It hides
/// itself after ShowTime seconds and WorldUIMain reuses it.
/// </summary>
public class WorldBattleTip : MonoBehaviour
{
	public UILabel TipLabel;
	public float ShowTime = 5f;

	public void InitBattleTip(int arg1, int arg2, float height, int fightId)
	{
		transform.localPosition = new Vector3(transform.localPosition.x, height, transform.localPosition.z);
		TipLabel.text = ExlDataMgr.GetText(arg1) + " " + ExlDataMgr.GetText(arg2);
		CancelInvoke("Hide");
		Invoke("Hide", ShowTime);
	}

	private void Hide()
	{
		gameObject.SetActive(false);
	}

	public void OnClick()
	{
		Hide();
		WorldUIMain.Instance.OpenMailPanel();
	}
}
