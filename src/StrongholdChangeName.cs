using UnityEngine;

/// <summary>
/// The window that renames the player's city (Prefabs/Base/StrongholdChangeName), opened from the
/// role screen; the new name comes back through Game's StrongholdChangeName event.
/// </summary>
public class StrongholdChangeName : ComponentBase
{
	/// <summary>
	/// The screen that opened the window.
	/// </summary>
	[HideInInspector]
	public GameObject StrongholdUI;
	public UIInput NameInput;

	void OnEnable()
	{
		Singleton<Game>.Instance.StrongholdChangeName += ChangeNameSuccess;
	}

	void OnDisable()
	{
		Singleton<Game>.Instance.StrongholdChangeName -= ChangeNameSuccess;
	}

	/// <summary>
	/// The name typed is sent; an empty field sends nothing.
	/// </summary>
	public void ClickChangeBtn()
	{
		if (!string.IsNullOrEmpty(NameInput.value))
		{
			GameSendMsg.C2SChangeName(NameInput.value);
		}
	}

	private void ChangeNameSuccess(string newName)
	{
		WorldUIMain.Instance.CloseUIWindow();
	}
}
