using System.Collections.Generic;
using UnityEngine;
using net_pb;

/// <summary>
/// The info tab of the plane window: the plane's description, its buffs (active ones lit, locked
/// ones with the quality that unlocks them), and the remake and resolve buttons. A plane on a
/// carrier can be neither remade nor resolved.
/// </summary>
public class AirInfo : MonoBehaviour
{
	public UILabel DesLabel;
	public GameObject BufferParent;
	public UIButton RemakeBtn;
	public UIButton ResolveBtn;
	public float BufferSpace = 65f;

	private PBItem _AirItem;
	private PBPlaneInfo _Plane;
	private ExlRow _AirRow;
	private bool _IsOnAC;
	private GameObject _BufferPrefab;
	private List<AirBufferItem> _Buffers = new List<AirBufferItem>();

	public void Init(PBItem airItem, PBPlaneInfo plane, ExlRow airRow, bool isOnAC)
	{
		_AirItem = airItem;
		_Plane = plane;
		_AirRow = airRow;
		// The plane window's info tab passes false; whether the plane sits on a carrier is the
		// carriers' to say.
		_IsOnAC = isOnAC || (plane != null && Game.CVMgr.IsPlaneOnCV(plane.produce_id));
		if (airRow == null)
		{
			return;
		}
		DesLabel.text = ExlDataMgr.GetTranslation(airRow.GetRowField(ExlField_AirPlane.EquipTip).ToString());
		SetBuffers();
		if (RemakeBtn != null)
		{
			RemakeBtn.isEnabled = !_IsOnAC;
		}
		if (ResolveBtn != null)
		{
			ResolveBtn.isEnabled = !_IsOnAC;
		}
	}

	/// <summary>
	/// Buff_DataID, Buff_Activate and Buff_Quality are parallel comma lists; "-1" means no buffs.
	/// </summary>
	private void SetBuffers()
	{
		for (int i = 0; i < _Buffers.Count; i++)
		{
			_Buffers[i].gameObject.SetActive(false);
		}
		string ids = _AirRow.GetRowField(ExlField_AirPlane.Buff_DataID).ToString();
		if (string.IsNullOrEmpty(ids) || ids == "-1")
		{
			return;
		}
		string[] idArr = ids.Split(',');
		string[] activeArr = _AirRow.GetRowField(ExlField_AirPlane.Buff_Activate).ToString().Split(',');
		string[] qualityArr = _AirRow.GetRowField(ExlField_AirPlane.Buff_Quality).ToString().Split(',');
		int planeQuality = (int)_AirRow.GetRowField(ExlField_AirPlane.PlaneQuality);
		for (int i = 0; i < idArr.Length; i++)
		{
			AirBufferItem buffer = GetBuffer(i);
			if (buffer == null)
			{
				return;
			}
			bool active = i < activeArr.Length && activeArr[i] == "1";
			int unlockQuality = i < qualityArr.Length ? int.Parse(qualityArr[i]) : 0;
			buffer.transform.localPosition = new Vector3(BufferSpace * i, 0, 0);
			buffer.InitAirBufferItem(int.Parse(idArr[i]), active, unlockQuality, false, planeQuality);
		}
	}

	private AirBufferItem GetBuffer(int index)
	{
		if (index < _Buffers.Count)
		{
			_Buffers[index].gameObject.SetActive(true);
			return _Buffers[index];
		}
		if (_BufferPrefab == null)
		{
			_BufferPrefab = GameAssetCache.LoadPrefab("Prefabs/Factory/AirBufferItem", false, true, true) as GameObject;
		}
		if (_BufferPrefab == null || BufferParent == null)
		{
			return null;
		}
		AirBufferItem buffer = NGUITools.AddChild(BufferParent, _BufferPrefab).GetComponent<AirBufferItem>();
		_Buffers.Add(buffer);
		return buffer;
	}

	public void ClickRemake()
	{
		if (_IsOnAC || _AirItem == null)
		{
			return;
		}
		ComponentBase com = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Factory/AirRemakeUI", false);
		AirRemakeUI remake = com as AirRemakeUI;
		if (remake != null)
		{
			remake.InitAirRemakeUI(_AirItem, _AirRow, _IsOnAC);
		}
	}

	/// <summary>
	/// The resolve confirmation is a pop-up of its own over the city UI; it destroys itself.
	/// </summary>
	public void ClickResolve()
	{
		if (_IsOnAC || _AirItem == null)
		{
			return;
		}
		GameObject prefab = GameAssetCache.LoadPrefab("Prefabs/Factory/AirResolveUI", false, true, true) as GameObject;
		if (prefab == null)
		{
			return;
		}
		GameObject go = NGUITools.AddChild(WorldUIMain.Instance.CenterCityUI, prefab);
		go.GetComponent<AirResolve>().Init(_AirItem, _AirRow);
	}
}
