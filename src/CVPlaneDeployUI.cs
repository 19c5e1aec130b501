using System.Collections.Generic;
using UnityEngine;
using net_pb;

/// <summary>
/// Chooses the plane for one deck grid of a carrier: the plane now on the grid first, then an
/// empty choice (take the plane off) and every other plane owned. OK sends the arrange or cancel
/// request; the window closes when the server reports the carrier's planes.
/// </summary>
public class CVPlaneDeployUI : ComponentBase
{
	/// <summary>
	/// The slot that stands for the plane already on the grid reports this produce id.
	/// </summary>
	public const int CurGridPlaneId = -99;

	public UIGrid PlaneGrid;
	public CVPlaneDeployList PlaneItemPrefab;
	public UILabel ChooseNameLabel;
	public UIButton OKBtn;

	private static CVPlaneDeployUI _Instance;
	public static CVPlaneDeployUI Instance
	{
		get { return _Instance; }
	}

	private int _CVProduceId;
	private int _GridId;
	private int _ChooseProduceId = CurGridPlaneId;
	private List<CVPlaneDeployList> _Items = new List<CVPlaneDeployList>();

	/// <summary>
	/// Opens the window for the grid of the carrier.
	/// </summary>
	public static CVPlaneDeployUI Open(int cvProduceId, int gridId)
	{
		ComponentBase com = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Base/CVPlaneDeployUI", false);
		CVPlaneDeployUI ui = com as CVPlaneDeployUI;
		if (ui != null)
		{
			ui.Init(cvProduceId, gridId);
		}
		return ui;
	}

	void Awake()
	{
		_Instance = this;
	}

	void OnEnable()
	{
		_Instance = this;
		Game.Instance.S2CCVInfoUpdateEvent += UpdateCV;
	}

	void OnDisable()
	{
		Game.Instance.S2CCVInfoUpdateEvent -= UpdateCV;
	}

	void OnDestroy()
	{
		if (_Instance == this)
		{
			_Instance = null;
		}
	}

	public override void InitUI(params object[] paramsList)
	{
		if (paramsList == null || paramsList.Length < 2)
		{
			return;
		}
		Init((int)paramsList[0], (int)paramsList[1]);
	}

	public void Init(int cvProduceId, int gridId)
	{
		_CVProduceId = cvProduceId;
		_GridId = gridId;
		S2CAirCraftCarrier cv = Game.CVMgr.GetCVInfoByProduceId(cvProduceId);
		PBPlaneInfo gridPlane = null;
		if (cv != null)
		{
			foreach (PBIntPlaneInfo plane in cv.battlePlane)
			{
				if (plane.gridId == gridId && plane.info != null && plane.info.plane_id != 0)
				{
					gridPlane = plane.info;
				}
			}
		}

		List<PBItem> others = new List<PBItem>();
		PBItem gridItem = null;
		foreach (PBItem item in Game.AirPlaneMgr.ShowAirByType((int)AirMengType.Plane, (int)AirPlaneSortType.Quality))
		{
			if (item.plane == null)
			{
				continue;
			}
			if (gridPlane != null && item.plane.produce_id == gridPlane.produce_id)
			{
				gridItem = item;
			}
			else
			{
				others.Add(item);
			}
		}

		int count = others.Count + 1 + (gridItem != null ? 1 : 0);
		_Items = CloneInner<CVPlaneDeployList>(PlaneGrid, count, PlaneItemPrefab);
		int index = 0;
		if (gridItem != null)
		{
			_Items[index].SetCurGridPlane(gridItem, this);
			index++;
		}
		_Items[index].SetNull(this);
		_Items[index].SetClickSprUnActive();
		index++;
		foreach (PBItem item in others)
		{
			_Items[index].InitPlane(item, this);
			_Items[index].SetClickSprUnActive();
			index++;
		}
		PlaneGrid.Reposition();
		if (gridItem == null)
		{
			// Nothing is on the grid: the empty choice starts chosen.
			_Items[0].NormalChoose();
		}
	}

	/// <summary>
	/// The slot chosen: its plane's produce id (0 for the empty choice, CurGridPlaneId for the
	/// plane already there), its PlaneData row and plane.
	/// </summary>
	public void SetPlaneProductId(int produceId, ExlRow line, PBPlaneInfo info)
	{
		_ChooseProduceId = produceId;
		if (ChooseNameLabel != null)
		{
			if (produceId != 0 && line != null)
			{
				ChooseNameLabel.text = ExlDataMgr.GetTranslation(line.GetRowField(ExlField_AirPlane.PlaneName).ToString());
			}
			else
			{
				ChooseNameLabel.text = string.Empty;
			}
		}
	}

	public void SetClickSprUnActive()
	{
		for (int i = 0; i < _Items.Count; i++)
		{
			_Items[i].SetClickSprUnActive();
		}
	}

	public void ClickOK()
	{
		if (_ChooseProduceId == CurGridPlaneId)
		{
			WorldUIMain.Instance.CloseWindowsBase();
			return;
		}
		LittleLoading.Open(10f);
		if (_ChooseProduceId == 0)
		{
			GameSendMsg.C2SCancelArrangePlane(_CVProduceId, _GridId);
		}
		else
		{
			GameSendMsg.C2SArrangePlane(_CVProduceId, _GridId, _ChooseProduceId);
		}
	}

	public void ClickClose()
	{
		WorldUIMain.Instance.CloseWindowsBase();
	}

	private void UpdateCV(S2CAirCraftCarrier info)
	{
		if (info != null && info.produceId == _CVProduceId)
		{
			LittleLoading.Close();
			WorldUIMain.Instance.CloseWindowsBase();
		}
	}
}
