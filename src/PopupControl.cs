using UnityEngine;

/// <summary>
/// Empty placeholder component; it keeps no state and takes part in no popup logic.
/// </summary>
public class IPopupControl : MonoBehaviour
{

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
/// <summary>
/// Marks a popup as open while it is alive and passes the next queued popup on when it goes away.
/// </summary>
public class PopupOverCall : MonoBehaviour
{
	[SerializeField]
	public int CallType;

	// Use this for initialization
	void Start () {	
		Game.PopupControlMgr.NowOpen = true;
	}

	/// <summary>
	/// OnDisable, not OnDestroy, so the next popup is queued even when this one is only hidden.
	/// </summary>
	void OnDisable()
	{
		Game.PopupControlMgr.NowOpen = false;
		// The flag is cleared first so that OverCallNext sees no popup open and may open the next
		// one.
		Game.PopupControlMgr.OverCallNext (CallType);
	}
}
