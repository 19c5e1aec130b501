using UnityEngine;

/// <summary>
/// Title bar of the full-screen panels that are not a building's (Prefabs/CommonPrefab/
/// CommonUITitleSmall): the panel's title, a close button that closes the top panel, and the
/// strategy button that opens the strategy guide at the panel's entry.
/// </summary>
public class CommonUITitleSmall : MonoBehaviour
{
	public UILabel TitleLabel;
	public GameObject CloseBtn;
	public GameObject StrategyBtn;

	private int _StrategyId;

	/// <summary>
	/// strategyId is the panel's entry of the StrategyID table; the strategy button shows only
	/// when showStrategy is set.
	/// </summary>
	public void Init(string title, int strategyId = 0, bool showStrategy = false)
	{
		TitleLabel.text = title;
		_StrategyId = strategyId;
		StrategyBtn.SetActive(showStrategy);
		UIEventListener.Get(CloseBtn).onClick = OnClickClose;
		UIEventListener.Get(StrategyBtn).onClick = OnClickStrategy;
	}

	private void OnClickClose(GameObject go)
	{
		WorldUIMain.Instance.CloseLastUIPanel();
	}

	private void OnClickStrategy(GameObject go)
	{
		CommonUITitle.OpenStrategy(_StrategyId);
	}
}
