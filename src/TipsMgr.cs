using UnityEngine;

/// <summary>
/// The tip box prefabs (Prefabs/TipBox/TipBox and TipBoxAffiche) that UIMainMgr adds under itself:
/// one label that shows a message for a few seconds, or rolls an announcement across the box.
/// </summary>
public class TipsMgr : MonoBehaviour
{
	public UILabel TipLabel;
	/// <summary>Seconds a centre tip stays up.</summary>
	public float ShowTime = 2f;
	/// <summary>Where a rolled text starts (its left edge, in the box's units) and how fast it moves left.</summary>
	public float RollStartX = 400f;
	public float RollSpeed = 100f;

	private Color _LabelColor;
	private bool _HasLabelColor;
	private bool _Rolling;
	private bool _HideWhenRolled;

	/// <summary>
	/// Shows one message. text is shown as given; an empty text shows the text table's row
	/// textId. color is 0xRRGGBB, and 0 keeps the label's own colour.
	/// </summary>
	public void SetText(int textId, string text, int color)
	{
		_Rolling = false;
		ShowLabel(textId, text, color);
		Vector3 pos = TipLabel.transform.localPosition;
		pos.x = 0f;
		TipLabel.transform.localPosition = pos;
		CancelInvoke("Hide");
		Invoke("Hide", ShowTime);
	}

	/// <summary>
	/// Rolls a message from RollStartX leftwards until it has left the box, then hides the box
	/// when hideWhenDone is set.
	/// </summary>
	public void RollText(int textId, string text, int color, bool hideWhenDone)
	{
		CancelInvoke("Hide");
		ShowLabel(textId, text, color);
		Vector3 pos = TipLabel.transform.localPosition;
		pos.x = RollStartX;
		TipLabel.transform.localPosition = pos;
		_HideWhenRolled = hideWhenDone;
		_Rolling = true;
	}

	void Update()
	{
		if (!_Rolling)
		{
			return;
		}
		Vector3 pos = TipLabel.transform.localPosition;
		pos.x -= RollSpeed * RealTime.deltaTime;
		TipLabel.transform.localPosition = pos;
		if (pos.x < -RollStartX - TipLabel.width)
		{
			_Rolling = false;
			if (_HideWhenRolled)
			{
				Hide();
			}
		}
	}

	private void ShowLabel(int textId, string text, int color)
	{
		if (string.IsNullOrEmpty(text) && textId != 0)
		{
			text = ExlDataMgr.GetText(textId);
		}
		if (!_HasLabelColor)
		{
			_LabelColor = TipLabel.color;
			_HasLabelColor = true;
		}
		if (color > 0)
		{
			TipLabel.color = new Color(((color >> 16) & 0xFF) / 255f, ((color >> 8) & 0xFF) / 255f, (color & 0xFF) / 255f, 1f);
		}
		else
		{
			TipLabel.color = _LabelColor;
		}
		TipLabel.text = text;
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
		}
	}

	private void Hide()
	{
		_Rolling = false;
		gameObject.SetActive(false);
	}
}
