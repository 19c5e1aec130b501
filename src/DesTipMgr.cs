using UnityEngine;

/// <summary>
/// The press-and-hold description tip (Prefabs/DesTips/DesTitleTip): a name line and a description
/// shown next to the pressed object until the press ends (CloseTip). One tip is up at a time; it
/// is made under the UI camera that draws the pressed object. The prefab's children are found by
/// name: TitleLabel and DesLabel.
/// </summary>
public class DesTipMgr
{
	private static GameObject _Tip;

	/// <summary>
	/// Shows des beside target, moved by offset (in the UI's units) from the target's position.
	/// isCHname shows the name line (title); leftAlign anchors the description at its left edge,
	/// for long texts, instead of its centre.
	/// </summary>
	public static void OnenTip(string title, string des, GameObject target, Vector3 offset, bool isCHname = true, bool leftAlign = false)
	{
		if (target == null)
		{
			return;
		}
		if (_Tip == null)
		{
			GameObject prefab = GameAssetCache.LoadPrefab(GameAssetCache.DesTitleTipStr, false, true, true) as GameObject;
			Camera uiCamera = NGUITools.FindCameraForLayer(target.layer);
			GameObject parent = uiCamera != null ? uiCamera.gameObject : target.transform.root.gameObject;
			_Tip = NGUITools.AddChild(parent, prefab);
		}
		_Tip.transform.position = target.transform.position;
		_Tip.transform.localPosition += offset;

		UILabel titleLabel = _Tip.transform.Find("TitleLabel").GetComponent<UILabel>();
		titleLabel.gameObject.SetActive(isCHname);
		titleLabel.text = title;
		UILabel desLabel = _Tip.transform.Find("DesLabel").GetComponent<UILabel>();
		desLabel.pivot = leftAlign ? UIWidget.Pivot.Left : UIWidget.Pivot.Center;
		desLabel.text = des;
		if (!_Tip.activeSelf)
		{
			_Tip.SetActive(true);
		}
	}

	public static void CloseTip()
	{
		if (_Tip != null && _Tip.activeSelf)
		{
			_Tip.SetActive(false);
		}
	}
}
