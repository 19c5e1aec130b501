using UnityEngine;

/// <summary>
/// The promotion reward button of the city screen: WorldUIMain hides it on the world map and
/// resets its table of buttons when it switches views.
/// </summary>
public class PaySPromptionReward : MonoBehaviour
{
	public static PaySPromptionReward Instance;

	public GameObject Btn;
	public UITable Table;

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	public void SetBtnActive(bool show)
	{
		Btn.SetActive(show);
	}

	public void TableReset()
	{
		Table.Reposition();
	}
}
