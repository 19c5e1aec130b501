/*
 * Drives one march marker on the world map: its name and icon, its flat sprite or 3D aircraft
 * model, its escort ship sprites, and its movement along a list of path legs. The path Init starts
 * the first leg through the object's TweenPosition. Each leg's finish callback starts the next,
 * and AnimationPlayOver passes the item to World.PlayOverMarchMgr once the legs are used up. The
 * other Init and InitPVEAnimation set up markers without a path, the latter for a pirate. While
 * enabled, the item listens for alliance symbol changes so it can resend its icon.
 */
using net_pb;
using System;
using System.Collections.Generic;
using UnityEngine;

public class WorldMarchItem : MonoBehaviour
{
	private Vector2 _StartVec = Vector2.zero;

	private Vector2 _EndVec = Vector2.zero;

	public UILabel roleName;

	public UITexture image;

	public UISprite AcSpr;

	[HideInInspector]
	public PBMarchInfo myMarch;

	public GameObject _3Dparent;

	public GameObject WaterParent;

	private GameObject WaterEffect;

	public UISprite[] Ships;

	/// <summary>
	/// Local position saved when Init runs and again after each leg's finish callback.
	/// </summary>
	private Vector3 _OldVector;

	/// <summary>
	/// Path legs, used in order through _CurrIndex. Stays null until the path Init runs.
	/// </summary>
	private List<WorldMarchItemNode> nodeList;

	/// <summary>
	/// Index of the leg GetNextNode returns next. It equals the list count once every leg has
	/// started.
	/// </summary>
	private int _CurrIndex;

	private WorldMarchItemNode currNode;

	/// <summary>
	/// Corners of the rectangle that JudgeThroughForest tests against. The path Init orders them so
	/// that v1 is the corner nearer the start point.
	/// </summary>
	private Vector2 v1;

	private Vector2 v2;

	private UISpriteAnimation _SpriteAnimation;

	/// <summary>
	/// Cache of instantiated 3D model children, keyed by prefab path. Switching back to a model
	/// reactivates the existing instance instead of creating a new one.
	/// </summary>
	private Dictionary<string, GameObject> ACDic = new Dictionary<string, GameObject>();

	/// <summary>
	/// Set only by InitPVEAnimation and never reset in this class. It switches click handling, icon
	/// resending and the sprite fallback to the pirate behaviour.
	/// </summary>
	private bool IsPVE;

	private S2CPirate PVEInfo;

	private float Angle;

	private float LittleAngle;

	private GameObject ACChild;

	private bool noChangeSpeed;

	private string AnimationFlag;

	/// <summary>
	/// Whether escort ship sprites are shown. The battle animations read it to decide whether to
	/// include ships and whether to schedule the target's attack effect.
	/// </summary>
	private bool HaveShips;

	/// <summary>
	/// Fixed local position and scale that Init3DAnimationPosition gives every 3D model child.
	/// </summary>
	private Vector3 _3DPosition = new Vector3(0f, 0f, -333f);

	private Vector3 _3DScale = new Vector3(0.4f, 0.4f, 0.4f);

	public void SetAnimationFlag(string path)
	{
		this.AnimationFlag = path;
	}

	public string GetAnimationFlag()
	{
		return this.AnimationFlag;
	}

	private void OnEnable()
	{
		Singleton<Game>.Instance.AllianceChangeSymbolSuccess += new Game.OnAllianceChangeSymbolSuccess(this.Instance_AllianceChangeSymbolSuccess);
		// The symbol handler is attached here and removed in OnDisable, so it is live only while
		// the item is active. The splash effect is created once and kept across re-enables.
		if (this.WaterParent != null && this.WaterEffect == null)
		{
			GameObject gameObject = GameAssetCache.LoadPrefab("WSParticleEffect/t_jiandui_shuihua_new", false, true, true) as GameObject;
			if (gameObject != null)
			{
				this.WaterEffect = NGUITools.AddChild(this.WaterParent, gameObject);
			}
		}
	}

	/// <summary>
	/// Closes the loading indicator. For player marches, a numeric icon is a MarchIcon table id and
	/// stays as it is. Any other non-empty icon is an alliance symbol, so the server is asked to
	/// set this march's icon to the alliance's current symbol.
	/// </summary>
	private void Instance_AllianceChangeSymbolSuccess()
	{
		LittleLoading.Close();
		if (this.IsPVE)
		{
			return;
		}
		if (!string.IsNullOrEmpty(this.myMarch.icon))
		{
			int num = 0;
			if (!int.TryParse(this.myMarch.icon, out num))
			{
				GameSendMsg.C2SSETMARCHICON(this.myMarch.marchId.ToString(), Game.AlliancesMgr.AllianceInfo.symbol);
			}
		}
	}

	private void OnDisable()
	{
		Singleton<Game>.Instance.AllianceChangeSymbolSuccess -= new Game.OnAllianceChangeSymbolSuccess(this.Instance_AllianceChangeSymbolSuccess);
	}

	/// <summary>
	/// Sets up a marker that walks a path. It stores the legs, starts the first leg at once, orders
	/// v1 and v2, then builds the label, sprite, ships and 3D model. With an empty list it returns
	/// after storing state, leaving the icon and animations unset.
	/// </summary>
	public void Init(PBMarchInfo march, Vector2 start, Vector2 v11, Vector2 v22, List<WorldMarchItemNode> list, bool rotation, float Angle, float littleangel)
	{
		this.Angle = Angle;
		this.LittleAngle = littleangel;
		if (this.AcSpr != null)
		{
			if (rotation)
			{
				// Yaw 180 mirrors the sprite, and in that case the tilt is applied negated.
				this.AcSpr.gameObject.transform.localEulerAngles = new Vector3(0f, 180f, -this.LittleAngle);
			}
			else
			{
				this.AcSpr.gameObject.transform.localEulerAngles = new Vector3(0f, 0f, this.LittleAngle);
			}
		}
		this.nodeList = list;
		this.myMarch = march;
		this.v1 = v11;
		this.v2 = v22;
		this._OldVector = base.transform.localPosition;
		if (list.Count <= 0)
		{
			return;
		}
		this._CurrIndex = 0;
		this.ProcessMove();
		// If WorldMarchMgr.GetDistance puts v1 farther from start than v2, the two are swapped so
		// v1 is the nearer corner.
		float distance = WorldMarchMgr.GetDistance(start, this.v1);
		float distance2 = WorldMarchMgr.GetDistance(start, this.v2);
		if (distance > distance2)
		{
			this.v1 = v22;
			this.v2 = v11;
		}
		this.SetMarchIcon(march);
		this.SetMarchAnimation();
		this.Set3DANimation(Angle, littleangel, march.airCraftId, rotation);
	}

	/// <summary>
	/// Sets up a marker with no path legs. If no path Init has run on this component, nodeList
	/// stays null, so AnimationPlayOver passes the item straight to PlayOverMarchMgr.
	/// </summary>
	public void Init(PBMarchInfo march, bool rotation, float Angle, float littleangel)
	{
		this.Angle = Angle;
		this.LittleAngle = littleangel;
		this.myMarch = march;
		this.noChangeSpeed = true;
		if (rotation && this.AcSpr != null)
		{
			this.AcSpr.gameObject.transform.localEulerAngles = new Vector3(0f, 180f, -this.LittleAngle);
		}
		if (!rotation && this.AcSpr != null)
		{
			this.AcSpr.gameObject.transform.localEulerAngles = new Vector3(0f, 0f, this.LittleAngle);
		}
		else if (this.AcSpr == null)
		{
			GameDebug.Log("AC为空了" + base.gameObject.name, "MyDebug=");
		}
		this.SetMarchIcon(march);
		this.SetMarchAnimation();
		this.Set3DANimation(Angle, littleangel, march.airCraftId, rotation);
	}

	/// <summary>
	/// Adds a BattleAnimation child turned to the march angle. When escort ships are shown, it also
	/// plays the attack effect on the target tile half a second later through Invoke.
	/// </summary>
	public void SetBattleAnimation()
	{
		if (this.myMarch == null)
		{
			return;
		}
		GameObject gameObject = (GameObject)GameAssetCache.LoadPrefab("Prefabs/World/BattleAnimation", false, true, true);
		if (gameObject != null)
		{
			GameObject gameObject2 = NGUITools.AddChild(base.gameObject, gameObject);
			if (gameObject2 != null)
			{
				BattleAnimation component = gameObject2.GetComponent<BattleAnimation>();
				if (component != null)
				{
					component.AirAndBullets.transform.localEulerAngles = new Vector3(0f, 0f, this.Angle);
					component.InitBattleAnimation(this.myMarch, this.HaveShips);
				}
			}
		}
		if (this.HaveShips)
		{
			base.Invoke("AddAttackEffect", 0.5f);
		}
	}

	/// <summary>
	/// Runs late through Invoke, which is why myMarch is checked again. The target's land
	/// coordinates become a world unit, and the effect plays only if that tile's data and object
	/// exist and the world view is open.
	/// </summary>
	private void AddAttackEffect()
	{
		if (this.myMarch == null)
		{
			return;
		}
		WorldUnit worldUnit = World.TransformLandToUnit(this.myMarch.target.x, this.myMarch.target.y);
		WorldLandData worldLandData = World.Instance.GetWorldLandData(worldUnit.x, worldUnit.y, false);
		if (worldLandData != null && worldLandData.worldLandObj != null && WorldUIMain.Instance.isInWorld)
		{
			worldLandData.PlayAttackEffect();
		}
	}

	/// <summary>
	/// Returns the leg at _CurrIndex and advances the index, or returns null once every leg has
	/// been handed out. nodeList must already be set.
	/// </summary>
	public WorldMarchItemNode GetNextNode()
	{
		if (this._CurrIndex >= this.nodeList.Count)
		{
			return null;
		}
		WorldMarchItemNode result = this.nodeList[this._CurrIndex];
		this._CurrIndex++;
		return result;
	}

	/// <summary>
	/// Continues with the next leg, or finishes the march when there is no list or it is used up.
	/// </summary>
	public void AnimationPlayOver()
	{
		if (this.nodeList == null || this._CurrIndex >= this.nodeList.Count)
		{
			World.Instance.PlayOverMarchMgr(this);
		}
		else
		{
			this.ProcessMove();
		}
	}

	/// <summary>
	/// NGUI click message. It opens pirate info for PVE markers and march info for all others.
	/// </summary>
	public void OnClick()
	{
		if (this.IsPVE)
		{
			World.Instance.AddPVEAttackInfo(base.gameObject, this.PVEInfo, 0f);
		}
		else
		{
			World.Instance.AddMarchInfoObj(base.gameObject, this.myMarch, 0f);
		}
	}

	private void Update()
	{
	}

	/// <summary>
	/// Takes the next leg and retargets the TweenPosition from its start point to its end point, at
	/// z -210, over the leg's time. MoveCallback is set as the finish callback, so legs chain until
	/// GetNextNode returns null, which marks noChangeSpeed.
	/// </summary>
	private void ProcessMove()
	{
		this.currNode = this.GetNextNode();
		if (this.currNode == null)
		{
			this.noChangeSpeed = true;
			return;
		}
		TweenPosition component = base.GetComponent<TweenPosition>();
		component.from = new Vector3(this.currNode.from.x, this.currNode.from.y, -210f);
		component.to = new Vector3(this.currNode.to.x, this.currNode.to.y, -210f);
		component.duration = this.currNode.time;
		component.enabled = true;
		component.ResetToBeginning();
		component.callWhenFinished = "MoveCallback";
		component.eventReceiver = base.gameObject;
		WorldUnit worldUnit = World.TransfromPixelToUnit(this.currNode.from.x, this.currNode.from.y);
		WorldUnit worldUnit2 = World.TransfromPixelToUnit(this.currNode.to.x, this.currNode.to.y);
		// Speed is in world units per second. For example, a leg of 6 units over 3 s gives 2,
		// which SetAnimationFrames turns into ceil(5 + 60) = 65 frames per second.
		float speed = WorldMarchMgr.GetDistance(new Vector2((float)worldUnit.x, (float)worldUnit.y), new Vector2((float)worldUnit2.x, (float)worldUnit2.y)) / this.currNode.time;
		this.SetAnimationFrames(speed);
	}

	/// <summary>
	/// Receives the TweenPosition finish message set up in ProcessMove and starts the next leg.
	/// </summary>
	private void MoveCallback()
	{
		this.ProcessMove();
		this._OldVector = base.transform.localPosition;
	}

	/// <summary>
	/// Does nothing if no UISpriteAnimation is attached. The frame rate is ceil(5 + 30 * speed)
	/// with a floor of 5; for example, speed 0.25 gives ceil(12.5) = 13.
	/// </summary>
	public void SetAnimationFrames(float speed)
	{
		if (this._SpriteAnimation == null)
		{
			this._SpriteAnimation = base.GetComponent<UISpriteAnimation>();
		}
		if (this._SpriteAnimation == null)
		{
			return;
		}
		this._SpriteAnimation.framesPerSecond = (int)Mathf.Ceil(5f + speed * 30f);
		if (this._SpriteAnimation.framesPerSecond < 5)
		{
			this._SpriteAnimation.framesPerSecond = 5;
		}
	}

	/// <summary>
	/// Returns true when unit lies in the axis-aligned rectangle spanned by v1 and v2, with edges
	/// included. The min/max swaps let the corners come in any order. For example, v1 (5,2) and v2
	/// (1,8) give x 1..5 and y 2..8, so (3,8) counts as inside.
	/// </summary>
	private bool JudgeThroughForest(WorldUnit unit)
	{
		bool flag = false;
		bool flag2 = false;
		float num = this.v1.x;
		float num2 = this.v2.x;
		float num3 = this.v1.y;
		float num4 = this.v2.y;
		if (num > this.v2.x)
		{
			num = this.v2.x;
			num2 = this.v1.x;
		}
		if (num3 > this.v2.y)
		{
			num3 = this.v2.y;
			num4 = this.v1.y;
		}
		if (unit.x >= num && unit.x <= num2)
		{
			flag = true;
		}
		if (unit.y >= num3 && unit.y <= num4)
		{
			flag2 = true;
		}
		return flag && flag2;
	}

	/// <summary>
	/// Hides the icon first, then shows it in one of two ways. A numeric icon is a MarchIcon row id
	/// and is shown only when that row's IfResource field is non-zero. Any other non-empty text
	/// names an alliance icon texture. A shown icon copies its parent's rotation and is sized 40 by
	/// 40.
	/// </summary>
	private void SetMarchIcon(PBMarchInfo march)
	{
		this.image.gameObject.SetActive(false);
		if (!string.IsNullOrEmpty(march.icon))
		{
			int num;
			if (int.TryParse(march.icon, out num))
			{
				// IfResource must parse as an integer, otherwise int.Parse throws.
				int num2 = int.Parse(ExlDataMgr.MarchIcon.GetRowById(num).GetRowField(ExlField_MarchIcon.IfResource).ToString());
				if (!num2.Equals(0))
				{
					this.image.gameObject.SetActive(true);
					this.image.gameObject.transform.localEulerAngles = this.image.transform.parent.transform.localEulerAngles;
					this.image.GetComponent<UITexture>().mainTexture = GameAssetCache.LoadTexture(ExlDataMgr.MarchIcon.GetRowById(num).GetRowField(ExlField_MarchIcon.Res).ToString(), true, true, true, true, true);
				}
			}
			else
			{
				this.image.gameObject.SetActive(true);
				this.image.gameObject.transform.localEulerAngles = this.image.transform.parent.transform.localEulerAngles;
				this.image.GetComponent<UITexture>().mainTexture = GameAssetCache.LoadTexture("Textures/AllianceIcon/" + march.icon, true, true, true, true, true);
			}
			if (this.image != null && this.image.gameObject.activeSelf)
			{
				this.image.width = 40;
				this.image.height = 40;
			}
		}
		if (this.roleName == null)
		{
			return;
		}
		else
		{
			this.roleName.gameObject.SetActive(true);
			// The king's march, matched by a positive roleId, gets the fixed colour (255, 200, 0).
			// Every other march gets the colour World gives that role.
			if (march.roleId > 0L && march.roleId.Equals(World.Instance.KingRoleId))
			{
				this.roleName.color = new Color(1f, 200f / 255f, 0f, 1f);
			}
			else
			{
				this.roleName.color = World.Instance.GetWorldColor(march.roleId);
			}
			this.roleName.gameObject.transform.localEulerAngles = this.roleName.transform.parent.localEulerAngles;
			this.roleName.fontSize = 22;
			// Produces "(TAG)Hero" when an origin alliance tag exists, otherwise just the hero
			// name.
			this.roleName.text = ((!string.IsNullOrEmpty(march.originAllianceTag)) ? ("(" + march.originAllianceTag + ")" + march.heroName) : march.heroName);
		}
	}

	/// <summary>
	/// Looks up the MarchAnimation row for this angle and aircraft id. With a row and a non-zero
	/// aircraft id, it loads that row's atlas and sprite and shows ships only when the troop values
	/// add up to non-zero. Without one, it falls back to SetSpr.
	/// </summary>
	private void SetMarchAnimation()
	{
		if (this.myMarch == null)
		{
			return;
		}
		ExlRow battleLine = ExlField_MarchAnimation.getBattleLine(this.Angle, this.myMarch.airCraftId);
		if (battleLine != null && this.myMarch.airCraftId != 0)
		{
			if (this.AcSpr != null)
			{
				UIAtlas uIAtlas = GameAssetCache.LoadAtlas(battleLine.GetRowField(ExlField_MarchAnimation.AtlasName).ToString(), false, true, true);
				if (uIAtlas != null)
				{
					this.AcSpr.atlas = uIAtlas;
					this.AcSpr.spriteName = battleLine.GetRowField(ExlField_MarchAnimation.SpriteName).ToString();
				}
			}
			if (this.myMarch.troop != null && this.myMarch.troop.Count != 0)
			{
				int num = 0;
				for (int i = 0; i < this.myMarch.troop.Count; i++)
				{
					num += this.myMarch.troop[i].value;
				}
				if (num == 0)
				{
					this.SetShips(false);
				}
				else
				{
					this.SetShips(true);
					Color color = Color.white;
					string text = battleLine.GetRowField(ExlField_MarchAnimation.ShipColor).ToString();
					// ShipColor holds four '|'-separated values from 0 to 255. For example,
					// "255|128|0|255" becomes (1, 0.502, 0, 1). Any other part count keeps white,
					// and a non-numeric part throws.
					string[] array = text.Split(new char[]
					{
						'|'
					});
					if (array.Length == 4)
					{
						color = new Color(float.Parse(array[0]) / 255f, float.Parse(array[1]) / 255f, float.Parse(array[2]) / 255f, float.Parse(array[3]) / 255f);
					}
					for (int j = 0; j < this.Ships.Length; j++)
					{
						this.Ships[j].color = color;
					}
				}
			}
			else
			{
				this.SetShips(false);
			}
		}
		else
		{
			this.SetSpr();
		}
	}

	/// <summary>
	/// Records the choice in HaveShips and sets every ship sprite active or inactive. Showing the
	/// ships also reassigns the escort atlas each time.
	/// </summary>
	private void SetShips(bool temp)
	{
		this.HaveShips = temp;
		for (int i = 0; i < this.Ships.Length; i++)
		{
			if (this.Ships[i].gameObject.activeSelf != temp)
			{
				this.Ships[i].gameObject.SetActive(temp);
			}
			if (temp)
			{
				this.Ships[i].atlas = GameAssetCache.LoadAtlas("AnimationAtlas/XinjunAnimation/Hangmu_gensuijiandui", false, true, true);
			}
		}
	}

	/// <summary>
	/// Sets up a pirate marker. It hides the name, shows the pirate's mark icon at native size, and
	/// picks the sprite and ships from the pirate's table row.
	/// </summary>
	public void InitPVEAnimation(S2CPirate PVEInfo, bool rotation, float Angle = 0f, float littleangel = 0f)
	{
		this.IsPVE = true;
		this.PVEInfo = PVEInfo;
		this.Angle = Angle;
		this.LittleAngle = littleangel;
		if (this.AcSpr != null)
		{
			if (rotation)
			{
				this.AcSpr.gameObject.transform.localEulerAngles = new Vector3(0f, 180f, -this.LittleAngle);
			}
			else
			{
				this.AcSpr.gameObject.transform.localEulerAngles = new Vector3(0f, 0f, this.LittleAngle);
			}
		}
		this.roleName.gameObject.SetActive(false);
		this.image.gameObject.SetActive(true);
		this.image.mainTexture = GameAssetCache.LoadTexture(GameAssetCache.GetPirateMarkIcon(PVEInfo.num), true, true, true, true, true);
		this.image.MakePixelPerfect();
		this.SetMarchAnimationForPVE();
	}

	private void SetMarchAnimationForPVE()
	{
		if (this.PVEInfo == null)
		{
			return;
		}
		// The pirate id is num * 21 + level; for example, num 2 and level 5 give 47.
		// ExlField_PirateData maps that id to the aircraft id used in the row lookup.
		ExlRow battleLine = ExlField_MarchAnimation.getBattleLine(this.Angle, ExlField_PirateData.GetCVIdByPirateId(this.PVEInfo.num * 21 + this.PVEInfo.level));
		// For PVE, the aircraft-id check is skipped, so any row that is found shows the sprite and
		// ships whatever the troops are.
		if (battleLine != null && ((this.myMarch != null && this.myMarch.airCraftId != 0) || this.IsPVE))
		{
			if (this.AcSpr != null)
			{
				UIAtlas uIAtlas = GameAssetCache.LoadAtlas(battleLine.GetRowField(ExlField_MarchAnimation.AtlasName).ToString(), false, true, true);
				if (uIAtlas != null)
				{
					this.AcSpr.atlas = uIAtlas;
					this.AcSpr.spriteName = battleLine.GetRowField(ExlField_MarchAnimation.SpriteName).ToString();
				}
			}
			this.SetShips(true);
			Color color = Color.white;
			string text = battleLine.GetRowField(ExlField_MarchAnimation.ShipColor).ToString();
			string[] array = text.Split(new char[]
			{
				'|'
			});
			if (array.Length == 4)
			{
				color = new Color(float.Parse(array[0]) / 255f, float.Parse(array[1]) / 255f, float.Parse(array[2]) / 255f, float.Parse(array[3]) / 255f);
			}
			for (int i = 0; i < this.Ships.Length; i++)
			{
				this.Ships[i].color = color;
			}
		}
		else
		{
			this.SetSpr();
		}
	}

	/// <summary>
	/// Fallback atlas used when no table row applies. It covers only player marches that have a
	/// sprite and no ship slots. March type 11, types 10 or 26, and all other types each get their
	/// own atlas.
	/// </summary>
	private void SetSpr()
	{
		if (this.myMarch != null && this.AcSpr != null && this.Ships.Length == 0 && !this.IsPVE)
		{
			if (this.myMarch.marchType == 11)
			{
				this.AcSpr.atlas = GameAssetCache.LoadAtlas("AnimationAtlas/XinjunAnimation/Zhenchaji", false, true, true);
			}
			else if (this.myMarch.marchType == 10 || this.myMarch.marchType == 26)
			{
				this.AcSpr.atlas = GameAssetCache.LoadAtlas("AnimationAtlas/XinjunAnimation/Huochuan", false, true, true);
			}
			else
			{
				this.AcSpr.atlas = GameAssetCache.LoadAtlas("AnimationAtlas/XinjunAnimation/Yunbingchuan", false, true, true);
			}
		}
	}

	/// <summary>
	/// Works like SetBattleAnimation but is keyed by the pirate id. It always schedules the attack
	/// effect, on the player's own tile rather than a march target.
	/// </summary>
	public void SetBattleAnimationForPVE()
	{
		GameObject gameObject = (GameObject)GameAssetCache.LoadPrefab("Prefabs/World/BattleAnimation", false, true, true);
		if (gameObject != null)
		{
			GameObject gameObject2 = NGUITools.AddChild(base.gameObject, gameObject);
			if (gameObject2 != null)
			{
				BattleAnimation component = gameObject2.GetComponent<BattleAnimation>();
				if (component != null)
				{
					component.AirAndBullets.transform.localEulerAngles = new Vector3(0f, 0f, this.Angle);
					if (this.PVEInfo != null)
					{
						component.InitBattleAnimationForPVE(this.PVEInfo.level + this.PVEInfo.num * 21, true);
					}
				}
			}
		}
		base.Invoke("AddAttackEffectForPVE", 0.5f);
	}

	private void AddAttackEffectForPVE()
	{
		WorldUnit worldUnit = World.TransformLandToUnit(Singleton<Game>.Instance.ClientRoleInfo.point.x, Singleton<Game>.Instance.ClientRoleInfo.point.y);
		WorldLandData worldLandData = World.Instance.GetWorldLandData(worldUnit.x, worldUnit.y, false);
		if (worldLandData != null && worldLandData.worldLandObj != null && WorldUIMain.Instance.isInWorld)
		{
			worldLandData.PlayAttackEffect();
		}
	}

	/// <summary>
	/// Swaps in the 3D model for this angle and aircraft id. It hides the current model, reuses a
	/// cached instance or creates and caches a new one, places it, and then hides the flat sprite.
	/// A missing parent, row or prefab returns early, leaving the sprite enabled as the visible
	/// fallback.
	/// </summary>
	private void Set3DANimation(float angle, float littleangel, int HeroID, bool rotation)
	{
		if (this.AcSpr != null)
		{
			this.AcSpr.enabled = true;
		}
		if (this._3Dparent == null)
		{
			return;
		}
		ExlRow battleLine = ExlField_MarchAnimation.getBattleLine(angle, HeroID);
		if (battleLine == null)
		{
			return;
		}
		string text = battleLine.GetRowField(ExlField_MarchAnimation._3DACRes).ToString();
		if (this.ACChild != null)
		{
			this.ACChild.SetActive(false);
		}
		if (this.ACDic.ContainsKey(text))
		{
			this.ACChild = this.ACDic[text];
			this.ACChild.SetActive(true);
		}
		else
		{
			GameObject gameObject = GameAssetCache.LoadPrefab(text, false, true, true) as GameObject;
			if (gameObject == null)
			{
				return;
			}
			this.ACChild = NGUITools.AddChild(this._3Dparent, gameObject);
			this.ACDic.Add(text, this.ACChild);
		}
		this.Init3DAnimationPosition(angle);
		if (this.AcSpr != null)
		{
			this.AcSpr.enabled = false;
		}
	}

	/// <summary>
	/// Gives the model the fixed position and scale, a tilt of -45 on x, and a z turn of 90 plus
	/// the march angle; for example, angle 30 gives z 120.
	/// </summary>
	private void Init3DAnimationPosition(float angle)
	{
		if (this.ACChild != null)
		{
			this.ACChild.transform.localPosition = this._3DPosition;
			this.ACChild.transform.localScale = this._3DScale;
			this.ACChild.transform.localEulerAngles = new Vector3(-45f, 0f, 90f + angle);
		}
	}
}
