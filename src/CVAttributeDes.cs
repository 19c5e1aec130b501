using UnityEngine;

/// <summary>
/// An attribute row of a carrier that explains itself: pressing it shows the attribute's name and
/// description (texts DesTitleTextId and DesTextId) in the description tip, releasing closes it.
/// attributeType says which base attribute the row is.
/// </summary>
public class CVAttributeDes : MonoBehaviour
{
	public ATTRIBUTETYPE attributeType = ATTRIBUTETYPE.attribute_health;
	public int DesTitleTextId;
	public int DesTextId;
	public Vector3 DesOffset = new Vector3(0, 60, 0);

	private string _DesTitle = string.Empty;
	private string _Des = string.Empty;

	public void Start()
	{
		if (DesTitleTextId > 0)
		{
			_DesTitle = ExlDataMgr.GetText(DesTitleTextId);
		}
		if (DesTextId > 0)
		{
			_Des = ExlDataMgr.GetText(DesTextId);
		}
	}

	void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			if (!string.IsNullOrEmpty(_Des))
			{
				DesTipMgr.OnenTip(_DesTitle, _Des, gameObject, DesOffset);
			}
		}
		else
		{
			DesTipMgr.CloseTip();
		}
	}
}
