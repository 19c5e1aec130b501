/*
 * A single selectable flag cell. Init reads the ABB code from a Flag row, loads that flag's
 * texture and name, shows the frame if the code equals the player's current countryFlag, and
 * stores the click callback. A click reports the code first and then selects the cell itself, so
 * the panel can clear the other cells.
 */
using System;
using UnityEngine;

public class RoleAttrbutFlagItem : MonoBehaviour
{
	public delegate void ClickFlagItem(string countryCode);

	public UITexture FlagIcon;

	public UILabel ContryNameLabel;

	public UISprite BgFrameObj;

	private string curContryCode = string.Empty;

	public ClickFlagItem OnClickFlagItemEvent;

	private Color normalChooseColor = new Color(1f, 14f / 15f, 1f / 255f);

	public string CurContryCode => curContryCode;

	public void Init(ExlRow line, ClickFlagItem onClickEvent)
	{
		if (line == null)
		{
			// A null row leaves the cell with an empty code and no callback.
			return;
		}
		curContryCode = line.GetRowField(ExlField_Flag.ABB).ToString();
		string res = ExlField_Flag.GetRes(curContryCode);
		FlagIcon.mainTexture = GameAssetCache.LoadTexture(res);
		ContryNameLabel.text = ExlField_Flag.GetName(curContryCode);
		if (Singleton<Game>.Instance.ClientRoleInfo.countryFlag.Equals(curContryCode))
		{
			setChoose(isActive: true);
		}
		else
		{
			setChoose(isActive: false);
		}
		OnClickFlagItemEvent = onClickEvent;
	}

	public void setChoose(bool isActive)
	{
		if (isActive)
		{
			BgFrameObj.gameObject.SetActive(value: true);
		}
		else
		{
			BgFrameObj.gameObject.SetActive(value: false);
		}
	}

	private void OnClick()
	{
		if (OnClickFlagItemEvent != null)
		{
			OnClickFlagItemEvent(curContryCode);
		}
		setChoose(isActive: true);
	}
}
