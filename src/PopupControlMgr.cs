using System.Collections.Generic;

/// <summary>
/// Queues the pop-ups that the session wants to show on entering the city and opens them one at a
/// time, lowest kind first: 0 the login reward, 4 a full-screen pay offer (the pay id follows the
/// kind), 5 the gold carrier offer (its data waits on CVMgr). Each opened pop-up carries a
/// PopupOverCall, so closing it opens the next one.
/// </summary>
public class PopupControlMgr
{
	/// <summary>
	/// Whether offers may still queue a pop-up this session: the day counter 4 counts the logins of
	/// the day before this one, and only the day's first login pops offers.
	/// </summary>
	public bool IsOpen = true;

	/// <summary>
	/// True while one of the queued pop-ups is on screen.
	/// </summary>
	public bool NowOpen = false;

	/// <summary>
	/// Waiting pop-ups, each { kind, args... }, kept in kind order.
	/// </summary>
	private List<object[]> _PopList = new List<object[]>();

	public void InitWork(int count)
	{
		IsOpen = count == 0;
	}

	/// <summary>
	/// Queues a pop-up: a bare kind (0) or { kind, args... }. A kind already waiting is replaced.
	/// </summary>
	public void SetPopInfo(object info)
	{
		object[] pop = info as object[];
		if (pop == null)
		{
			pop = new object[] { info };
		}
		int kind = (int)pop[0];
		for (int i = 0; i < _PopList.Count; i++)
		{
			if ((int)_PopList[i][0] == kind)
			{
				_PopList[i] = pop;
				return;
			}
		}
		int index = 0;
		while (index < _PopList.Count && (int)_PopList[index][0] < kind)
		{
			index++;
		}
		_PopList.Insert(index, pop);
	}

	/// <summary>
	/// Starts showing the queue, unless a pop-up is already up.
	/// </summary>
	public void InitPlay()
	{
		if (NowOpen)
		{
			return;
		}
		PlayNext();
	}

	/// <summary>
	/// The pop-up of kind callType went away: the next one opens.
	/// </summary>
	public void OverCallNext(int callType)
	{
		if (NowOpen)
		{
			return;
		}
		PlayNext();
	}

	/// <summary>
	/// True when no pop-up waits or shows, so the caller may open its own window; when some wait
	/// and none shows, the next one opens instead.
	/// </summary>
	public bool IsGoOn()
	{
		if (NowOpen)
		{
			return false;
		}
		if (_PopList.Count > 0)
		{
			PlayNext();
			return false;
		}
		return true;
	}

	/// <summary>
	/// Opens the first waiting pop-up; one that cannot open is dropped and the next one tried.
	/// </summary>
	private void PlayNext()
	{
		while (_PopList.Count > 0)
		{
			object[] pop = _PopList[0];
			_PopList.RemoveAt(0);
			int kind = (int)pop[0];
			ComponentBase popup = OpenPop(kind, pop);
			if (popup != null)
			{
				NowOpen = true;
				PopupOverCall overCall = popup.GetComponent<PopupOverCall>();
				if (overCall == null)
				{
					overCall = popup.gameObject.AddComponent<PopupOverCall>();
				}
				overCall.CallType = kind;
				return;
			}
		}
	}

	private ComponentBase OpenPop(int kind, object[] pop)
	{
		if (WorldUIMain.Instance == null)
		{
			return null;
		}
		ComponentBase popup = null;
		switch (kind)
		{
			case 0:
				popup = WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/LoginReward/LoginRewardUI");
				if (popup != null)
				{
					((LoginRewardUI)popup).InitLoginRewardUI();
				}
				break;
			case 4:
				popup = WorldUIMain.Instance.OpenCommonUIPanelBase("Prefabs/Pay/PayPopupPayUIFullScreen", 0);
				if (popup != null)
				{
					((FullScreenPop)popup).InitData((int)pop[1]);
				}
				break;
			case 5:
				popup = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Base/CvGoldBuyItem", false);
				if (popup != null)
				{
					((CvGoldBuyItem)popup).CvGoldInit(Game.CVMgr.nowID, Game.CVMgr.isUPdate, Game.CVMgr.isNewBuy, (int)Game.CVMgr.resTime);
				}
				break;
		}
		return popup;
	}
}
