using UnityEngine;
using net_pb;

/// <summary>
/// Title bar of a building's panel (Prefabs/CommonPrefab/CommonUITitle): the building's name and
/// level, a close button, and the strategy button that opens the strategy guide at the building's
/// entry. The power panel uses it with the player's power in place of the name.
/// </summary>
public class CommonUITitle : MonoBehaviour
{
	public UILabel NameLabel;
	public UILabel LevelLabel;
	public GameObject CloseBtn;
	public GameObject StrategyBtn;

	private int _StrategyId;
	private int _CloseType;
	private EventDelegate.Callback _OnClose;

	/// <summary>
	/// Shows the building. onClose replaces what the close button does; otherwise closeType 0
	/// closes the top panel and 1 every panel (back to the city). scrollObj is a scroll view under
	/// the title that is put back to its start. showLevel false leaves the level to the panel.
	/// </summary>
	public void Init(S2CBuildingInfo info, EventDelegate.Callback onClose = null, GameObject scrollObj = null, int closeType = 0, bool showLevel = true)
	{
		NameLabel.text = ExlDataMgr.GetTranslation(ExlField_Building.GetBuildingName(info.type));
		LevelLabel.gameObject.SetActive(showLevel);
		if (showLevel)
		{
			LevelLabel.text = ExlDataMgr.GetText(2000173) + info.level;
		}
		_OnClose = onClose;
		_CloseType = closeType;
		StrategyBtn.SetActive(false);
		UIEventListener.Get(CloseBtn).onClick = OnClickClose;
		if (scrollObj != null)
		{
			UIScrollView scrollView = scrollObj.GetComponent<UIScrollView>();
			if (scrollView != null)
			{
				scrollView.ResetPosition();
			}
		}
	}

	/// <summary>
	/// Shows or hides the strategy button; strategyId is the building's entry of the StrategyID
	/// table.
	/// </summary>
	public void InitStrategyId(bool show, int strategyId)
	{
		_StrategyId = strategyId;
		StrategyBtn.SetActive(show);
		UIEventListener.Get(StrategyBtn).onClick = OnClickStrategy;
	}

	/// <summary>
	/// Title of the power panel: the player's total power, no level and no strategy button.
	/// </summary>
	public void InitPowerUI()
	{
		NameLabel.text = GameCoinUtil.ToQianFenHaoString(Singleton<Game>.Instance.GetTotalPower());
		LevelLabel.gameObject.SetActive(false);
		StrategyBtn.SetActive(false);
		_OnClose = null;
		_CloseType = 0;
		UIEventListener.Get(CloseBtn).onClick = OnClickClose;
	}

	/// <summary>
	/// Opens the strategy guide window and hands it the entry to show.
	/// </summary>
	public static void OpenStrategy(int strategyId)
	{
		ComponentBase panel = WorldUIMain.Instance.OpenWindowsBase(GameAssetCache.StrategyPanel, false);
		if (panel != null)
		{
			panel.InitUI(strategyId);
		}
	}

	private void OnClickClose(GameObject go)
	{
		if (_OnClose != null)
		{
			_OnClose();
		}
		else if (_CloseType == 1)
		{
			WorldUIMain.Instance.CloseAllUIPanel();
		}
		else
		{
			WorldUIMain.Instance.CloseLastUIPanel();
		}
	}

	private void OnClickStrategy(GameObject go)
	{
		OpenStrategy(_StrategyId);
	}
}
