/*
 * Each test builds a scripted server world and drives the game through pushes and taps.
 * CvJobs.World starts from the shipped world.json, takes its enter-game answer (10003), appends
 * extra city buildings and merges it with each test's answers. The other CvJobs helpers either
 * push server messages through GameRun.Push, tap city buildings by clicking their UIButtonMessage,
 * or read back what the client did: prompt ids from the game's event, requests from
 * run.Server.Received, and the press tip's labels. CarrierTests open a screen only after pushing
 * the state it reads: the carrier list before the tap on building 1, and items, resources or
 * planes before the factory (building 9) or the forge. Each test then clicks through the screens
 * and checks the labels and the requests sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Nodes;
using GameServer;
using net_pb;
using UnityEngine;
using Xunit;

/// <summary>
/// What the carrier, factory and academy tests share: the world with extra buildings, the
/// server's pushes, a tap on a city building, and the slots a prefab holds in its arrays.
/// </summary>
static class CvJobs
{
	/// <summary>
	/// The shipped world plus answers (JSON with ' for ") and buildings (type, level pairs; the
	/// building id is its type) added to the login's city.
	/// </summary>
	public static string World(string answers, params int[] typeLevels)
	{
		// A null answers string gives an empty object, so only the enter-game answer is served.
		// Every ' becomes ", so a quote inside a string value is converted too.
		JsonObject world = JsonNode.Parse((answers ?? "{}").Replace('\'', '"')).AsObject();
		// world.json is read afresh from the test output folder on each call. Its 10003 entry is
		// the list of answers to the enter-game request.
		JsonNode enter = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "world.json")))["10003"];
		// The city with its buildings sits in the second answer of that list (index 1); new
		// buildings are appended to it in place.
		JsonArray buildings = enter[1]["body"]["city_info"]["building_info"].AsArray();
		// Arguments are read as pairs. World(a, 9, 3) adds {"id": 9, "type": 9, "level": 3,
		// "unlock": 1}. An odd count throws IndexOutOfRangeException on typeLevels[i + 1].
		for (int i = 0; i < typeLevels.Length; i += 2)
		{
			// The id equals the type, which is why Tap(run, 9) later finds the factory by id 9.
			buildings.Add(JsonNode.Parse("{\"id\": " + typeLevels[i] + ", \"type\": " + typeLevels[i] + ", \"level\": " + typeLevels[i + 1] + ", \"unlock\": 1}"));
		}
		// The clone is needed because enter still belongs to the parsed world.json tree, and
		// System.Text.Json refuses to attach a node that has a parent. This assignment also
		// replaces any 10003 entry the answers held.
		world["10003"] = enter.DeepClone();
		return world.ToJsonString();
	}

	/// <summary>
	/// A tap on the building of the city, which opens its screen.
	/// </summary>
	public static void Tap(GameRun run, int buildingId)
	{
		// The building is looked up by id, which for buildings added by World is also their type.
		GameObject building = CityMainManager.Instance.GetBuildingById(buildingId).gameObject;
		// The click goes to the child button whose message target is the building itself, not to
		// some other button under it. If no such child exists, Array.Find returns null and
		// .gameObject throws.
		UICamera.Click(Array.Find(building.GetComponentsInChildren<UIButtonMessage>(), m => m.target == building).gameObject);
		// Five frames pass so that the screen opened by the tap exists before the caller reads a
		// singleton such as CVBaseUI.Instane or AirPlaneUI.CB.
		run.RunFrames(5);
	}

	/// <summary>
	/// Every carrier built here has 600 of 1000 hp and 2 skill points. The cure test's 400 hp
	/// lacking and the base's "Strengthen 2" label come from these fixed values.
	/// </summary>
	public static S2CAirCraftCarrier Carrier(int produceId, int infoId, int quality, int level)
	{
		S2CAirCraftCarrier cv = new S2CAirCraftCarrier();
		cv.produceId = produceId;
		cv.infoId = infoId;
		cv.colorQuality = quality;
		cv.level = level;
		cv.maxHp = 1000;
		cv.currentHp = 600;
		cv.skillPoint = 2;
		return cv;
	}

	/// <summary>
	/// The server's carrier list (14101).
	/// </summary>
	public static void Carriers(GameRun run, params S2CAirCraftCarrier[] carriers)
	{
		S2CRoleAirCraftCarrier list = new S2CRoleAirCraftCarrier();
		list.airCraftCarriers.AddRange(carriers);
		// The new list is sent as one push.
		run.Push(S2C_ActionEnumEnum.S2C_ROLE_AIRCRAFTCARRIER, list);
		// The wait compares counts only. A pushed list whose length matches the one already held
		// passes at once, before its contents are applied.
		run.RunUntil(() => Game.CVMgr.CVInfoList.Count == carriers.Length);
	}

	/// <summary>
	/// The item id equals the plane's produce id. Count and level are both 1, which the factory's
	/// "Lv.1" tile reflects.
	/// </summary>
	public static PBItem Plane(int produceId, int planeId)
	{
		PBItem item = new PBItem();
		item.item_id = produceId;
		item.num = 1;
		item.plane = new PBPlaneInfo();
		item.plane.produce_id = produceId;
		item.plane.plane_id = planeId;
		item.plane.level = 1;
		return item;
	}

	public static void Item(GameRun run, int itemId, int num)
	{
		S2CItemUpdate item = new S2CItemUpdate();
		item.item_id = itemId;
		item.num = num;
		// The update carries the item's count, as in Item(run, 60001, 12) showing "12".
		run.Push(S2C_ActionEnumEnum.S2C_ITEM_UPDATE_RESP, item);
	}

	/// <summary>
	/// A resource push: S2C_GOLD_RESP, S2C_URANIUM_RESP, S2C_OIL_RESP, S2C_ELECTRIC_RESP.
	/// </summary>
	public static void Resource(GameRun run, int code, int value)
	{
		S2CResourceChange change = new S2CResourceChange();
		change.value = value;
		// The code picks the resource. The silver test pushes 1800 and then reads GetLocalSilver()
		// == 1800.
		run.Push(code, change);
	}

	/// <summary>
	/// The ids of the tips shown from now on.
	/// </summary>
	public static List<int> Tips()
	{
		List<int> ids = new List<int>();
		// Only prompts raised after this call are recorded, and their text and colour are dropped.
		// The handler stays attached, so the list keeps filling until the test ends.
		Singleton<Game>.Instance.DisplayPromptCenterEvt += delegate(int id, string text, int color) { ids.Add(id); };
		return ids;
	}

	public static int Count(GameRun run, int code)
	{
		// This counts every request with that code since the run began, including ones sent before
		// the screen under test opened.
		return run.Server.Received.FindAll(delegate(ReceivedRequest r) { return r.Code == code; }).Count;
	}

	public static T Find<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	/// <summary>
	/// The text of the press-and-hold tip on show (DesTipMgr), of its description or of another of
	/// its labels, or null when none is.
	/// </summary>
	public static string PressTip(string label = "DesLabel")
	{
		// GameObject.Find only returns active objects, and the activeInHierarchy check also rules
		// out a tip whose parent is hidden. In both cases the result is null.
		GameObject tip = GameObject.Find("DesTitleTip(Clone)");
		// A missing child label makes transform.Find return null, and GetComponent then throws.
		return tip != null && tip.activeInHierarchy ? tip.transform.Find(label).GetComponent<UILabel>().text : null;
	}

	/// <summary>
	/// A press held on go (NGUI's OnPress true), or its release.
	/// </summary>
	public static void Press(GameObject go, bool pressed)
	{
		// SendMessage reaches every component on go with an OnPress method. DontRequireReceiver
		// keeps Unity silent when none handles it.
		go.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>
/// xUnit never runs tests of one collection in parallel, and these tests share the static Game
/// managers and the engine.
/// </summary>
[Collection("Engine")]
public class CarrierTests
{
	/// <summary>
	/// The list must be pushed before the tap, because the base screen lists the carriers the
	/// manager holds when it opens.
	/// </summary>
	static CVBaseUI OpenBase(GameRun run, params S2CAirCraftCarrier[] carriers)
	{
		CvJobs.Carriers(run, carriers);
		CvJobs.Tap(run, 1);
		return CVBaseUI.Instane;
	}

	[Fact]
	public void TheBaseWithNoCarrierTakesAnItemUpdate()
	{
		// Without a world argument, the run is served the default world.
		using (GameRun run = new GameRun())
		{
			// With no carriers the count wait ends at once, and the base opens on an empty list.
			OpenBase(run);
			// An item update that reaches the empty base must not raise: the test only checks that
			// Engine.Exceptions stays empty.
			CvJobs.Item(run, 30002, 20);
			run.RunFrames(5);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void TheBaseListsTheCarriersTheServerSendsFormationsFirst()
	{
		using (GameRun run = new GameRun())
		{
			S2CAirCraftCarrier inFormation = CvJobs.Carrier(9, 10002, 3, 1);
			// Only carrier 9 is in a formation, so it must lead the list.
			inFormation.formationId = 2;
			CVBaseUI ui = OpenBase(run, CvJobs.Carrier(8, 10002, 3, 1), CvJobs.Carrier(7, 10001, 2, 3), inFormation);

			// The pushed order 8, 7, 9 is held as 9, 7, 8.
			Assert.Equal(new[] { 9, 7, 8 }, Game.CVMgr.CVInfoList.ConvertAll(cv => cv.produceId).ToArray());
			Assert.Equal(9, ui.CVListObj1.CVProduceId);
			Assert.Equal("CV 10002 name", ui.CVListObj1.BasicInfo.CVBaseNameLabel.text);
			Assert.Equal("2", ui.CVListObj1.FormationLabel.text);
			// The first card has no left arrow. The right arrow brings carrier 7 into the second
			// card, and the left arrow then returns carrier 9 to it.
			Assert.False(ui.LeftCVBtn.activeSelf);
			UICamera.Click(ui.RightCVBtn);
			Assert.Equal(7, ui.CVListObj2.CVProduceId);
			// The label shows the skill points given by Carrier(), which are 2.
			Assert.Equal("Strengthen 2", ui.StrengthenBtnLabel.text);
			UICamera.Click(ui.LeftCVBtn);
			Assert.Equal(9, ui.CVListObj2.CVProduceId);
			// The level-up button lists the experience items.
			UICamera.Click(ui.transform.Find("UpgradeBtn").gameObject);
			Assert.Equal("Carrier experience items", CvJobs.Find<ItemCommon>().Title.text);

			// The upgrade tab shows the base's next level; the base tab brings the carriers back.
			UICamera.Click(ui.CVUpdateBtn);
			Assert.False(ui.CVBasePanel.activeSelf);
			// Assert.Single fails unless exactly one upgrade row exists, and returns it.
			BuildingUpItemList upgrade = Assert.Single(ui.UpdatePanel.GetComponentsInChildren<BuildingUpItemList>());
			Assert.True(upgrade.gameObject.activeInHierarchy);
			UICamera.Click(ui.CVBaseBtn);
			Assert.True(ui.CVBasePanel.activeSelf);
			Assert.False(ui.CVUpdatePanel.activeSelf);
			Assert.False(upgrade.gameObject.activeInHierarchy);
		}
	}

	[Fact]
	public void ACardTapShowsTheCarriersAttributesWithTheGradeBonus()
	{
		using (GameRun run = new GameRun())
		{
			CVBaseUI ui = OpenBase(run, CvJobs.Carrier(7, 10001, 2, 3));
			UICamera.Click(ui.CVListObj1.gameObject);
			run.RunFrames(20);

			CVDesPanel des = ui.CVDesObj;
			Assert.True(des.gameObject.activeSelf);
			// Level 3: 100 + 2 x 10 defence, and grade 2 adds 20; hp 1000 + 2 x 100.
			Assert.Equal("140", des.DefValueLabel.text);
			// Hp is formatted with a thousands separator.
			Assert.Equal("1,200", des.HealthAttLab.text);
			Assert.Equal("14 speed", des.SpeedValueLabel.text);
			Assert.Equal("0/300", des.CVDesExpLabel.text);
			// Boost 101 (hp, battle type 4) of the grade row adds 800 of the 5000 the bar holds;
			// boost 102 counts in percent and is left out.
			Assert.Equal("+ 800", des.HealthAddAttLab.text);
			Assert.Equal(string.Empty, des.DefAddValueLabel.text);
			// The bar's added share is 800 / 5000 = 0.16.
			Assert.Equal(0.16f, des.HealthSlider.addValue, 3);
		}
	}

	[Fact]
	public void TheClassWindowRaisesTheCarriersGradeAndTheTopGradeIsRefused()
	{
		// The request 14120 is answered with a 14102 carrier update that sets carrier 8 to quality
		// 3; the wait at the grade-up below reads this.
		string world = CvJobs.World("{'14120': [ {'id': 14102, 'type': 'S2CAirCraftCarrier', 'body': {'produceId': 8, 'infoId': 10001, 'colorQuality': 3, 'level': 3}} ]}");
		using (GameRun run = new GameRun(world))
		{
			// Carrier 7 rises to grade 2 first: the harbour shows it.
			run.Push(S2C_ActionEnumEnum.S2C_AIRCRAFTCARRIER_UPDATE, CvJobs.Carrier(7, 10002, 2, 1));
			// The list starts after the first push, so only prompts from the clicks below are
			// checked.
			List<int> tips = CvJobs.Tips();
			CVBaseUI ui = OpenBase(run, CvJobs.Carrier(7, 10002, 2, 1), CvJobs.Carrier(8, 10001, 2, 3));
			// Two of each needed item and 300 uranium are pushed before the window opens. The
			// window then shows 200 uranium needed and "2/2" for the first item.
			CvJobs.Item(run, 40001, 2);
			CvJobs.Item(run, 40002, 2);
			CvJobs.Item(run, 40003, 2);
			CvJobs.Resource(run, S2C_ActionEnumEnum.S2C_URANIUM_RESP, 300);
			GameObject upQuality = ui.transform.Find("UpQualityBtn").gameObject;

			// With carrier 7 on the first card, the press is refused with prompt -127049 and opens
			// no window.
			UICamera.Click(upQuality);
			Assert.Contains(-127049, tips);
			Assert.Null(CvJobs.Find<CVBaseClassUI>());

			// The right arrow puts carrier 8 on show, and the same button then opens the class
			// window for it.
			UICamera.Click(ui.RightCVBtn);
			UICamera.Click(upQuality);
			CVBaseClassUI cls = CvJobs.Find<CVBaseClassUI>();
			Assert.Equal("200", cls.NeedULabel.text);
			Assert.Equal("2/2", cls.NeedItems[0].NumDesLabel.text);
			// An update of carrier 7 leaves the window on carrier 8.
			run.Push(S2C_ActionEnumEnum.S2C_AIRCRAFTCARRIER_UPDATE, CvJobs.Carrier(7, 10002, 2, 2));
			// The press tip is read while the window is open and gone once the press is released.
			CvJobs.Press(cls.NeedItems[0].gameObject, true);
			Assert.Equal("Item 40001 description", CvJobs.PressTip());
			CvJobs.Press(cls.NeedItems[0].gameObject, false);
			Assert.Null(CvJobs.PressTip());
			UICamera.Click(cls.transform.Find("UpQuaBtn").gameObject);
			// The scripted 14120 answer changes carrier 8's quality to 3.
			run.RunUntil(() => Game.CVMgr.GetCVInfoByProduceId(8).colorQuality == 3);
			run.RunFrames(2);

			// The grade-up request carries only the produce id. The success window and prompt 222
			// follow the answer.
			Assert.Equal(8, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_AIRCRAFTCARRIER_QUALITY_UP).value);
			Assert.NotNull(CvJobs.Find<CVGetSuccessUI>());
			Assert.Contains(222, tips);
		}
	}

	[Fact]
	public void ASkillPointIsSpentOnACarrierSkillUntilNoneIsLeft()
	{
		// The 14110 request is answered by a 14110 PBArg3 (7, 1, 1) and a 14109 pair (7, 0); the
		// wait below ends when carrier 7's skill points read 0.
		string world = CvJobs.World("{'14110': [ {'id': 14110, 'type': 'PBArg3', 'body': {'arg1': 7, 'arg2': 1, 'arg3': 1}}, {'id': 14109, 'type': 'PBIntKeyValue', 'body': {'key': 7, 'value': 0}} ]}");
		using (GameRun run = new GameRun(world))
		{
			List<int> tips = CvJobs.Tips();
			CVBaseUI ui = OpenBase(run, CvJobs.Carrier(7, 10001, 2, 3));
			UICamera.Click(ui.transform.Find("StrengthenBtn").gameObject);
			CVSkillPanel panel = CvJobs.Find<CVSkillPanel>();
			CVSkillItem[] items = panel.SkillGrid.GetComponentsInChildren<CVSkillItem>();
			Assert.Equal(2, items.Length);
			Assert.Equal("0/5", items[0].LevelLabel.text);
			Assert.Equal("CV skill 2 name", items[1].NameLabel.text);

			// The first skill's up button sends the carrier and skill as key and value.
			UICamera.Click(items[0].UpBtn.gameObject);
			run.RunUntil(() => Game.CVMgr.GetCVInfoByProduceId(7).skillPoint == 0);
			PBIntKeyValue sent = run.Request<PBIntKeyValue>(C2S_ActionEnumEnum.C2S_AIRCRAFTCARRIER_SKILL);
			Assert.Equal(7, sent.key);
			Assert.Equal(1, sent.value);
			Assert.Equal("1/5", items[0].LevelLabel.text);
			Assert.Equal("Strengthen 0", panel.SkillPointLabel.text);
			// With no points left, the second skill's button is disabled.
			Assert.False(items[1].UpBtn.isEnabled);

			// The handler is called directly because the disabled button would not take a click.
			// It raises prompt -120009 and sends no second request.
			panel.ClickSkillUp(2);
			run.RunFrames(5);
			Assert.Contains(-120009, tips);
			Assert.Equal(1, CvJobs.Count(run, C2S_ActionEnumEnum.C2S_AIRCRAFTCARRIER_SKILL));
		}
	}

	[Fact]
	public void TheResearchTabListsTheCarrierKindsAndBuysOneWithGold()
	{
		// The add request (14103) is answered with carrier 9 of kind 10002 at quality 1. The
		// success window's white name colour at the end comes from this quality.
		string world = CvJobs.World("{'14103': [ {'id': 14103, 'type': 'S2CAirCraftCarrier', 'body': {'produceId': 9, 'infoId': 10002, 'colorQuality': 1, 'level': 1}} ]}");
		using (GameRun run = new GameRun(world))
		{
			List<int> tips = CvJobs.Tips();
			CVBaseUI ui = OpenBase(run, CvJobs.Carrier(7, 10001, 2, 3));
			UICamera.Click(ui.CVResearchBtn);
			run.RunFrames(10);
			CVResearchList[] rows = ui.CVResearchListParent.GetComponentsInChildren<CVResearchList>();
			// The rows are ordered 03, 02, 01.
			Assert.Equal(new[] { "03", "02", "01" }, Array.ConvertAll(rows, r => r.name));
			Assert.True(rows[1].OnlyBuyObj.activeSelf);
			Assert.True(rows[2].GetBuyObj.activeSelf);
			CvJobs.Item(run, 30002, 20);
			// The pushed count of 20 shows against the 50 needed.
			Assert.Equal("20 / 50", rows[1].CurPatchNumLabel.text);
			// A press on the carrier's head shows its description until released.
			CvJobs.Press(rows[1].CVHeadTexture.gameObject, true);
			Assert.True(rows[1].CVDesObj.gameObject.activeSelf);
			CvJobs.Press(rows[1].CVHeadTexture.gameObject, false);
			Assert.False(rows[1].CVDesObj.gameObject.activeSelf);
			// 10001 is granted once at base level 1.
			UICamera.Click(rows[2].GetBtn.gameObject);
			// The grant request is read straight after the click, without a wait.
			Assert.Equal(10001, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_AIRCRAFTCARRIER_DELIVER).value);

			// 10002 costs 2000 gold; 500 are held.
			UICamera.Click(rows[1].OnlyBuyObj.transform.Find("BuyBtn").gameObject);
			// The first buy is refused with -10100 and, as the count below shows, sends no
			// request.
			Assert.Contains(-10100, tips);
			PBRoleData confirm = new PBRoleData();
			confirm.type = 209;
			run.Push(S2C_ActionEnumEnum.S2C_DATA_COUNT_RESP, confirm);
			// With 5000 gold held, the second press goes through.
			CvJobs.Resource(run, S2C_ActionEnumEnum.S2C_GOLD_RESP, 5000);
			UICamera.Click(rows[1].OnlyBuyObj.transform.Find("BuyBtn").gameObject);
			// The second carrier comes from the scripted 14103 answer.
			run.RunUntil(() => Game.CVMgr.CVInfoList.Count == 2);
			run.RunFrames(2);

			// Exactly one add request across both presses confirms that the refused press sent
			// nothing.
			Assert.Equal(1, CvJobs.Count(run, C2S_ActionEnumEnum.C2S_ADD_AIRCRAFTCARRIER));
			Assert.Equal(10002, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_ADD_AIRCRAFTCARRIER).value);
			// The success window shows the new carrier's quality 1, not the shown carrier's 2.
			Assert.Equal(Color.white, CvJobs.Find<CVGetSuccessUI>().CVName.color);
		}
	}

	[Fact]
	public void TheGoldCarrierOfferUpgradesTheCarrier()
	{
		// The upgrade request (14122) is answered with carrier 7 turned into kind 10002, which
		// ends the wait below.
		string world = CvJobs.World("{'14122': [ {'id': 14102, 'type': 'S2CAirCraftCarrier', 'body': {'produceId': 7, 'infoId': 10002, 'colorQuality': 2, 'level': 3}} ]}");
		using (GameRun run = new GameRun(world))
		{
			// The carrier held is of kind 10007, while the offer window names 10002.
			CvJobs.Carriers(run, CvJobs.Carrier(7, 10007, 2, 3));
			S2CQualityInfo offer = new S2CQualityInfo();
			// The offer's end lies far past the server time, so the button's countdown is still
			// running.
			offer.upTime = Game.GetServerTimeSeconds() + 3600000;
			offer.buyType = 1;
			run.Push(S2C_ActionEnumEnum.S2C_BUY_UP_TIME_UPDATE, offer);
			List<int> tips = CvJobs.Tips();
			// The harbour's gold carrier counts down on the main screen's offer button.
			run.RunFrames(40);
			WorldUIMainCVBuy button = WorldUIMain.Instance.transform.Find("WorldUIMainCVBuy").GetComponent<WorldUIMainCVBuy>();
			Assert.Null(CvJobs.Find<CvGoldBuyItem>());
			Assert.True(UICamera.Click(button.Btn));
			run.RunFrames(3);
			CvGoldBuyItem item = CvJobs.Find<CvGoldBuyItem>();
			Assert.Equal("2000", item.GoldNumLa.text);
			Assert.Equal("CV 10002 name", item.CvNameTex.text);
			// With 500 gold held the buy is refused; the offer stays until its close button.
			UICamera.Click(item.BuyAndUp.gameObject);
			Assert.Contains(-10100, tips);
			Assert.True(item.gameObject.activeInHierarchy);
			// The refused buy leaves the window open; only its close button hides it.
			UICamera.Click(item.transform.Find("CloseBtn").gameObject);
			Assert.False(item.gameObject.activeInHierarchy);

			CvJobs.Resource(run, S2C_ActionEnumEnum.S2C_GOLD_RESP, 5000);
			UICamera.Click(button.Btn);
			run.RunFrames(3);
			UICamera.Click(CvJobs.Find<CvGoldBuyItem>().BuyAndUp.gameObject);
			run.RunUntil(() => Game.CVMgr.GetCVInfoByProduceId(7).infoId == 10002);
			Assert.Equal(7, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_UPGRADE_AIRCRAFTCARRIER).value);
		}
	}

	[Fact]
	public void ADamagedCarrierIsRepairedWithGold()
	{
		// The cure request (10381) is answered with carrier 7 at full hp, which ends the wait.
		string world = CvJobs.World("{'10381': [ {'id': 14102, 'type': 'S2CAirCraftCarrier', 'body': {'produceId': 7, 'infoId': 10001, 'colorQuality': 2, 'level': 3, 'maxHp': 1000, 'currentHp': 1000}} ]}");
		using (GameRun run = new GameRun(world))
		{
			List<int> tips = CvJobs.Tips();
			CVBaseUI ui = OpenBase(run, CvJobs.Carrier(7, 10001, 2, 3));
			UICamera.Click(ui.CVListObj1.transform.Find("CureBtn").gameObject);
			CVCureBox box = CvJobs.Find<CVCureBox>();
			// 400 hp lacking at the SILVER instant price of 0.01 gold.
			Assert.Equal("4", box.NeedNumLabel.text);

			UICamera.Click(box.transform.Find("OKBtn").gameObject);
			// After the answer the box is closed and prompt 223 shown.
			run.RunUntil(() => Game.CVMgr.GetCVInfoByProduceId(7).currentHp == 1000);
			run.RunFrames(2);
			Assert.Equal(7, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_CURE).value);
			Assert.Contains(223, tips);
			Assert.False(box.gameObject.activeInHierarchy);
		}
	}

	[Fact]
	public void ACarrierIsSoldAfterTwoConfirmations()
	{
		// The delete request (14104) is answered with carrier 7's data.
		string world = CvJobs.World("{'14104': [ {'id': 14104, 'type': 'S2CAirCraftCarrier', 'body': {'produceId': 7, 'infoId': 10001}} ]}");
		using (GameRun run = new GameRun(world))
		{
			List<int> tips = CvJobs.Tips();
			CVBaseUI ui = OpenBase(run, CvJobs.Carrier(7, 10001, 2, 3), CvJobs.Carrier(8, 10002, 3, 1));
			UICamera.Click(ui.CVListObj1.transform.Find("SellBtn").gameObject);
			CVSellMsgBox box = CvJobs.Find<CVSellMsgBox>();
			Assert.Equal("CV 10001 name", box.TitleLabel.text);
			Assert.Equal("+500", box.CanGetNumLabel.text);

			// The first OK only swaps in the second question. Its cancel returns to the first
			// question, and the first question's cancel closes the whole box.
			UICamera.Click(box.OKPanel.transform.Find("OKBtn").gameObject);
			Assert.True(box.AgainOKPanel.activeSelf);
			UICamera.Click(box.AgainOKPanel.transform.Find("CancelBtn").gameObject);
			Assert.True(box.OKPanel.activeSelf);
			Assert.False(box.AgainOKPanel.activeSelf);
			// The first question's cancel closes the box.
			UICamera.Click(box.OKPanel.transform.Find("CancelBtn").gameObject);
			Assert.False(box.gameObject.activeInHierarchy);
			Assert.True(ui.gameObject.activeInHierarchy);
			UICamera.Click(ui.CVListObj1.transform.Find("SellBtn").gameObject);
			box = CvJobs.Find<CVSellMsgBox>();
			UICamera.Click(box.OKPanel.transform.Find("OKBtn").gameObject);
			UICamera.Click(box.AgainOKPanel.transform.Find("OKBtn").gameObject);
			// After the sale, one carrier remains and carrier 8 moves onto the first card.
			run.RunUntil(() => Game.CVMgr.CVInfoList.Count == 1);
			run.RunFrames(2);
			Assert.Equal(7, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_DELETE_AIRCRAFTCARRIER).value);
			Assert.Contains(221, tips);
			Assert.Equal(8, ui.CVListObj1.CVProduceId);
		}
	}

	[Fact]
	public void ASaleIsRefusedForTheLastABusyOrALoadedCarrier()
	{
		using (GameRun run = new GameRun())
		{
			List<int> tips = CvJobs.Tips();
			S2CAirCraftCarrier busy = CvJobs.Carrier(7, 10001, 2, 3);
			// Carrier 7 is marked busy with state 1.
			busy.state = 1;
			S2CAirCraftCarrier loaded = CvJobs.Carrier(8, 10002, 3, 1);
			PBIntPlaneInfo deck = new PBIntPlaneInfo();
			deck.gridId = 1;
			deck.info = CvJobs.Plane(501, 2001).plane;
			// Carrier 8 holds a plane in deck grid 1.
			loaded.battlePlane.Add(deck);
			CVBaseUI ui = OpenBase(run, busy, loaded);

			// The server lists one carrier: the last one is never sold.
			CvJobs.Carriers(run, busy);
			UICamera.Click(ui.CVListObj1.transform.Find("SellBtn").gameObject);
			CVSellMsgBox box = CvJobs.Find<CVSellMsgBox>();
			UICamera.Click(box.OKPanel.transform.Find("OKBtn").gameObject);
			Assert.Contains(-120006, tips);

			// The two carriers are restored while the box stays open, so its OK now passes the
			// last-carrier check and meets the busy one (-120008).
			CvJobs.Carriers(run, busy, loaded);
			UICamera.Click(box.OKPanel.transform.Find("OKBtn").gameObject);
			UICamera.Click(box.AgainOKPanel.transform.Find("OKBtn").gameObject);
			Assert.Contains(-120008, tips);
			// The second card's carrier has a plane on deck and is refused with -120007.
			UICamera.Click(ui.RightCVBtn);
			UICamera.Click(ui.CVListObj2.transform.Find("SellBtn").gameObject);
			UICamera.Click(box.AgainOKPanel.transform.Find("OKBtn").gameObject);
			Assert.Contains(-120007, tips);
			// None of the three refusals sent a delete.
			Assert.False(CvJobs.Count(run, C2S_ActionEnumEnum.C2S_DELETE_AIRCRAFTCARRIER) > 0);
		}
	}

	[Fact]
	public void APlaneIsDeployedOnACarriersDeck()
	{
		// The arrange request (14105) is answered with plane 501 placed in grid 1 of carrier 7;
		// IsPlaneOnCV(501) waits for this.
		string world = CvJobs.World("{'14105': [ {'id': 14105, 'type': 'S2CBattlePlaneArrange', 'body': {'produceId': 7, 'battlePlane': [ {'gridId': 1, 'info': {'produce_id': 501, 'plane_id': 2001, 'level': 1}} ]}} ]}");
		using (GameRun run = new GameRun(world))
		{
			// The plane is pushed before the base opens, so the deploy list includes it.
			run.Push(S2C_ActionEnumEnum.S2C_BATTLE_PLANE_ADD, CvJobs.Plane(501, 2001));
			CVBaseUI ui = OpenBase(run, CvJobs.Carrier(7, 10001, 2, 3));
			UICamera.Click(ui.CVListObj1.transform.Find("DeployBtn").gameObject);
			CVPlaneDeployUI deploy = CVPlaneDeployUI.Instance;
			CVPlaneDeployList[] slots = deploy.PlaneGrid.GetComponentsInChildren<CVPlaneDeployList>();
			// The empty choice first, then the planes owned.
			Assert.Equal(2, slots.Length);
			Assert.True(slots[0].NullLabel.gameObject.activeSelf);
			UICamera.Click(slots[1].gameObject);
			Assert.Equal("Plane 2001 name", deploy.ChooseNameLabel.text);

			UICamera.Click(deploy.OKBtn.gameObject);
			run.RunUntil(() => Game.CVMgr.IsPlaneOnCV(501));
			run.RunFrames(2);
			PBArg3 sent = run.Request<PBArg3>(C2S_ActionEnumEnum.C2S_ARRANGE_BATTLEPLANE);
			// The request's three arguments are the carrier, the grid and the plane's produce id.
			Assert.Equal(new[] { 7, 1, 501 }, new[] { sent.arg1, sent.arg2, sent.arg3 });
			Assert.False(deploy.gameObject.activeInHierarchy);
		}
	}

	/// <summary>
	/// Single quotes are written here because World turns them into double quotes.
	/// </summary>
	static string PlaneJson(int produceId, int planeId, int level)
	{
		return "{'item_id': " + produceId + ", 'num': 1, 'plane': {'produce_id': " + produceId + ", 'plane_id': " + planeId + ", 'level': " + level + "}}";
	}

	[Fact]
	public void TheFactoryMakesAPlaneFromItsChipsOnceOnly()
	{
		// A factory (building 9) at level 3 is added. The make request (14311) is answered with
		// plane 501.
		string world = CvJobs.World("{'14311': [ {'id': 14301, 'type': 'PBItem', 'body': " + PlaneJson(501, 2001, 1) + "} ]}", 9, 3);
		using (GameRun run = new GameRun(world))
		{
			// Twelve chips are held against the 10 a plane needs, so the make button is enabled.
			CvJobs.Item(run, 60001, 12);
			CvJobs.Tap(run, 9);
			AirPlaneUI ui = AirPlaneUI.CB;
			Assert.True(ui.EmptyObj.activeSelf);
			UICamera.Click(ui.Buttons[1]);
			AirChipItemList chip = ui.ChipGrid.GetComponentInChildren<AirChipItemList>();
			Assert.Equal("12", chip.chipNum.text);
			UICamera.Click(chip.gameObject);
			AirChipMakeUI make = CvJobs.Find<AirChipMakeUI>();
			Assert.Equal("12/10", make.ChipNumLabel.text);
			Assert.Equal("Plane 2001 name", make.PlaneNameLabel.text);
			Assert.True(make.MakeBtn.isEnabled);

			UICamera.Click(make.MakeBtn.gameObject);
			run.RunUntil(() => Game.AirPlaneMgr.AirItemList.Count == 1);
			// The make request carries the chip id, not the plane's.
			Assert.Equal(60001, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_BATTLE_PLANE_MAKE).value);
			UICamera.Click(ui.Buttons[0]);
			Assert.Equal("Lv.1", ui.PlaneGrid.GetComponentInChildren<AirItemList>().Level.text);

			// A plane of that kind is owned now: the chip makes no second one.
			UICamera.Click(ui.Buttons[1]);
			UICamera.Click(ui.ChipGrid.GetComponentInChildren<AirChipItemList>().gameObject);
			make = CvJobs.Find<AirChipMakeUI>();
			// Once a plane of that kind is owned, the make button is disabled and a click on it
			// returns false; the request count stays at 1.
			Assert.False(make.MakeBtn.isEnabled);
			Assert.False(UICamera.Click(make.MakeBtn.gameObject));
			Assert.Equal(1, CvJobs.Count(run, C2S_ActionEnumEnum.C2S_BATTLE_PLANE_MAKE));
		}
	}

	/// <summary>
	/// The plane window (AirInfoUI) opened from a plane's tile.
	/// </summary>
	static AirInfoUI OpenPlane(GameRun run, AirItemList tile)
	{
		// Three frames let the window open before it is read.
		UICamera.Click(tile.gameObject);
		run.RunFrames(3);
		return CvJobs.Find<AirInfoUI>();
	}

	[Fact]
	public void APlaneIsUpgradedAndRaisedInQuality()
	{
		// The factory is at level 6. The level-up request (14306) is answered with plane 501 at
		// level 2, and the quality-up request (14307) with it turned into plane 2002.
		string world = CvJobs.World("{'14306': [ {'id': 14303, 'type': 'PBItem', 'body': " + PlaneJson(501, 2001, 2) + "} ], '14307': [ {'id': 14303, 'type': 'PBItem', 'body': " + PlaneJson(501, 2002, 2) + "} ]}", 9, 6);
		using (GameRun run = new GameRun(world))
		{
			run.Push(S2C_ActionEnumEnum.S2C_BATTLE_PLANE_ADD, CvJobs.Plane(501, 2001));
			// Materials and uranium are pushed before the window opens, so both tabs can act.
			CvJobs.Item(run, 50001, 10);
			CvJobs.Item(run, 50002, 10);
			CvJobs.Resource(run, S2C_ActionEnumEnum.S2C_URANIUM_RESP, 5000);
			CvJobs.Tap(run, 9);
			AirPlaneUI ui = AirPlaneUI.CB;
			AirInfoUI win = OpenPlane(run, ui.PlaneGrid.GetComponentInChildren<AirItemList>());
			Assert.Equal("Plane 2001 name", win.Title.text);
			CvJobs.Press(win.PlaneIcon.gameObject, true);
			Assert.Equal("Plane 2001 tip", CvJobs.PressTip());
			CvJobs.Press(win.PlaneIcon.gameObject, false);
			Assert.Null(CvJobs.PressTip());
			CvJobs.Press(win.PlaneNumLabel.gameObject, true);
			Assert.Equal("Plane count help", CvJobs.PressTip());
			CvJobs.Press(win.PlaneNumLabel.gameObject, false);
			Assert.Null(CvJobs.PressTip());
			// The window is closed and reopened, checking that a fresh open still works.
			UICamera.Click(win.transform.Find("CloseBtn").gameObject);
			run.RunFrames(3);
			Assert.False(win.gameObject.activeInHierarchy);
			win = OpenPlane(run, ui.PlaneGrid.GetComponentInChildren<AirItemList>());

			UICamera.Click(win.Buttons[1]);
			// A press on the material slot shows where the material drops.
			UICamera.Click(win.Airupgrade.MaterItem[0].gameObject);
			AirTipsUI tip = CvJobs.Find<AirTipsUI>();
			Assert.Equal("Material 50001 name", tip.Title.text);
			UICamera.Click(tip.transform.Find("CloseBtn").gameObject);
			Assert.False(tip.gameObject.activeSelf);
			Assert.True(win.gameObject.activeInHierarchy);
			UICamera.Click(win.Airupgrade.UPbtn.gameObject);
			run.RunUntil(() => Game.AirPlaneMgr.GetAirItemByProduceId(501).plane.level == 2);
			Assert.Equal(501, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_BATTLE_PLANE_LEVEL_UP).value);
			Assert.Equal("Lv.2", ui.PlaneGrid.GetComponentInChildren<AirItemList>().Level.text);
			// The count's rise floats up and hides as its fade ends.
			Assert.True(win.AddAirNums.gameObject.activeSelf);
			// Forty frames run the count's fade to its end.
			run.RunFrames(40);
			Assert.False(win.AddAirNums.gameObject.activeSelf);

			UICamera.Click(win.Buttons[2]);
			// The same tip object is read again: closing had hidden it rather than destroying it.
			UICamera.Click(win.Airquality.ItemIcon.gameObject);
			Assert.Equal("Material 50002 name", tip.Title.text);
			// Its buy button opens the item window.
			UICamera.Click(tip.transform.Find("BuyBtn").gameObject);
			Assert.False(tip.gameObject.activeSelf);
			ItemCommon items = CvJobs.Find<ItemCommon>();
			Assert.True(items.gameObject.activeInHierarchy);
			// Item box 40: the plane and carrier materials, each for sale.
			Assert.Equal("Plane and carrier materials", items.Title.text);
			// The wait ends when the item window lists five materials.
			Assert.True(run.RunUntil(() => items.ItemParents.GetComponentsInChildren<ItemInfo>().Length == 5));
			UICamera.Click(win.Airquality.QualityBtn.gameObject);
			run.RunUntil(() => Game.AirPlaneMgr.GetAirItemByProduceId(501).plane.plane_id == 2002);
			Assert.Equal(501, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_BATTLE_PLANE_QUALITY_UP).value);
		}
	}

	[Fact]
	public void AFreePlaneIsRemadeAndResolvedButNotOneOnACarrier()
	{
		// The remake request (14308) is answered with plane 501 turned into 2002. The resolve
		// request (14309) is answered with 501, which empties the plane list.
		string world = CvJobs.World("{'14308': [ {'id': 14303, 'type': 'PBItem', 'body': " + PlaneJson(501, 2002, 1) + "} ], '14309': [ {'id': 14302, 'type': 'PBInt', 'body': {'value': 501}} ]}", 9, 3);
		using (GameRun run = new GameRun(world))
		{
			run.Push(S2C_ActionEnumEnum.S2C_BATTLE_PLANE_ADD, CvJobs.Plane(501, 2001));
			CvJobs.Tap(run, 9);
			AirPlaneUI ui = AirPlaneUI.CB;
			AirInfoUI win = OpenPlane(run, ui.PlaneGrid.GetComponentInChildren<AirItemList>());
			UICamera.Click(win.Buttons[0]);
			Assert.True(win.Airinfo.ResolveBtn.isEnabled);
			// A press on a buff row shows the buff's tip until released.
			GameObject buff = win.Airinfo.BufferParent.GetComponentsInChildren<AirBufferItem>()[0].gameObject;
			CvJobs.Press(buff, true);
			Assert.Equal("Buff data 1 description", CvJobs.PressTip());
			CvJobs.Press(buff, false);
			Assert.Null(CvJobs.PressTip());
			UICamera.Click(win.Airinfo.RemakeBtn.gameObject);
			AirRemakeUI remake = CvJobs.Find<AirRemakeUI>();
			UICamera.Click(remake.transform.Find("CloseBtn").gameObject);
			run.RunFrames(3);
			Assert.False(remake.gameObject.activeInHierarchy);
			// Closing the remake window sends nothing; only its remake button does.
			Assert.False(run.Sent(C2S_ActionEnumEnum.C2S_BATTLE_PLANE_REMAKE));
			UICamera.Click(win.Airinfo.RemakeBtn.gameObject);
			UICamera.Click(remake.RemakeBtn.gameObject);
			run.RunUntil(() => Game.AirPlaneMgr.GetAirItemByProduceId(501).plane.plane_id == 2002);
			Assert.Equal(501, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_BATTLE_PLANE_REMAKE).value);

			// The resolve pop-up's cancel and close buttons leave the plane as it is.
			foreach (string name in new[] { "CancelBtn", "CloseBtn" })
			{
				UICamera.Click(win.Airinfo.ResolveBtn.gameObject);
				AirResolve resolve = CvJobs.Find<AirResolve>();
				UICamera.Click(resolve.transform.Find(name).gameObject);
				run.RunFrames(1);
				// Unity's == reports a destroyed object as null, so both buttons destroy the
				// pop-up.
				Assert.True(resolve == null);
			}
			Assert.True(win.gameObject.activeInHierarchy);
			UICamera.Click(win.Airinfo.ResolveBtn.gameObject);
			UICamera.Click(CvJobs.Find<AirResolve>().transform.Find("OKBtn").gameObject);
			run.RunUntil(() => Game.AirPlaneMgr.AirItemList.Count == 0);
			Assert.Equal(501, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_BATTLE_PLANE_RESOLVE).value);
			Assert.True(ui.EmptyObj.activeSelf);

			// A carrier is now listed with plane 502 in grid 1, and the same plane is then pushed
			// as owned.
			S2CAirCraftCarrier cv = CvJobs.Carrier(7, 10001, 2, 3);
			PBIntPlaneInfo deck = new PBIntPlaneInfo();
			deck.gridId = 1;
			deck.info = CvJobs.Plane(502, 2001).plane;
			cv.battlePlane.Add(deck);
			CvJobs.Carriers(run, cv);
			run.Push(S2C_ActionEnumEnum.S2C_BATTLE_PLANE_ADD, CvJobs.Plane(502, 2001));
			win = OpenPlane(run, ui.PlaneGrid.GetComponentInChildren<AirItemList>());
			UICamera.Click(win.Buttons[0]);
			// A plane on a carrier cannot be resolved: the button is disabled, the click returns
			// false and the request count stays at 1.
			Assert.False(win.Airinfo.ResolveBtn.isEnabled);
			Assert.False(UICamera.Click(win.Airinfo.ResolveBtn.gameObject));
			Assert.Equal(1, CvJobs.Count(run, C2S_ActionEnumEnum.C2S_BATTLE_PLANE_RESOLVE));
		}
	}

	[Fact]
	public void PlaneMaterialsAreCombinedTwoIntoOne()
	{
		// The combine request (14310) is answered with two item updates: 50001 falls to 1 and
		// 50002 rises to 2.
		string world = CvJobs.World("{'14310': [ {'id': 10370, 'type': 'S2CItemUpdate', 'body': {'item_id': 50001, 'num': 1}}, {'id': 10370, 'type': 'S2CItemUpdate', 'body': {'item_id': 50002, 'num': 2}} ]}", 9, 3);
		using (GameRun run = new GameRun(world))
		{
			CvJobs.Item(run, 50001, 5);
			CvJobs.Tap(run, 9);
			AirPlaneUI ui = AirPlaneUI.CB;
			UICamera.Click(ui.Buttons[2]);
			UICamera.Click(ui.MaterialGrid.GetComponentInChildren<AirMaterialList>().gameObject);
			AirMaterialInfo info = CvJobs.Find<AirMaterialInfo>();
			Assert.Equal("Material 50002 name", info.Quality2.text);
			UICamera.Click(info.transform.Find("CloseBtn").gameObject);
			run.RunFrames(10);
			Assert.False(info.gameObject.activeInHierarchy);
			UICamera.Click(ui.MaterialGrid.GetComponentInChildren<AirMaterialList>().gameObject);
			// At most half of the five held: two.
			GameObject add = info.transform.Find("AddBtn").gameObject;
			// The third press stays at 2.
			UICamera.Click(add);
			UICamera.Click(add);
			UICamera.Click(add);
			Assert.Equal("2", info.ChooseNumLabel.text);
			UICamera.Click(info.transform.Find("CutBtn").gameObject);
			Assert.Equal("1", info.ChooseNumLabel.text);
			// The slider at its end picks the most.
			info.ChooseSlider.value = 1f;
			Assert.Equal("2", info.ChooseNumLabel.text);
			// Two combines use 2 × 2 = 4 of the material.
			Assert.Equal("x4", info.Num1.text);

			UICamera.Click(info.OKBtn.gameObject);
			run.RunUntil(() => Game.AirPlaneMgr.GetAirMaterialNum(50002) == 2);
			// Seventy frames pass before the grid and the request are checked.
			run.RunFrames(70);
			PBIntKeyValue sent = run.Request<PBIntKeyValue>(C2S_ActionEnumEnum.C2S_PLANE_MATERIAL_COMBINE);
			Assert.Equal(50001, sent.key);
			Assert.Equal(2, sent.value);
			Assert.Equal(2, ui.MaterialGrid.GetComponentsInChildren<AirMaterialList>().Length);
			// Opened again and left without OK, an item update does not close it.
			UICamera.Click(ui.MaterialGrid.GetComponentInChildren<AirMaterialList>().gameObject);
			info = CvJobs.Find<AirMaterialInfo>();
			Assert.True(info.gameObject.activeInHierarchy);
			// The item update comes while the window is open.
			CvJobs.Item(run, 50001, 4);
			run.RunFrames(70);
			Assert.True(info.gameObject.activeInHierarchy);
		}
	}

	/// <summary>
	/// The main screen's forge button and the recipe screen's first recipe row: the recipe's
	/// material list, whose craft button opens the forge.
	/// </summary>
	static MaterialItemList PickRecipe(GameRun run)
	{
		UICamera.Click(WorldUIMain.Instance.transform.Find("ForgeBtn").gameObject);
		run.RunFrames(5);
		EquipMentMakingUI making = CvJobs.Find<EquipMentMakingUI>();
		EquipMentMakingItemListUI recipe = making.RecipeGrid.GetComponentInChildren<EquipMentMakingItemListUI>();
		Assert.Equal("Equipment 1001 name", recipe.NameLabel.text);
		UICamera.Click(recipe.gameObject);
		Assert.Equal("Equipment 1001 name", making.EquipNameLabel.text);
		// The first material row of the chosen recipe is returned; its craft button opens the
		// forge.
		return making.MaterialParent.GetComponentInChildren<MaterialItemList>();
	}

	/// <summary>
	/// The forge opened with the recipe's four materials held.
	/// </summary>
	static EquipmentComBinUI OpenForge(GameRun run)
	{
		// One of each of the materials 70001 to 70004 is pushed before the recipe is picked.
		for (int id = 70001; id <= 70004; id++)
		{
			CvJobs.Item(run, id, 1);
		}
		UICamera.Click(PickRecipe(run).CraftBtn.gameObject);
		run.RunFrames(5);
		return CvJobs.Find<EquipmentComBinUI>();
	}

	[Fact]
	public void EquipmentIsCombinedFromARecipe()
	{
		// The combine request (11110) is answered with one item holding equipment 1001.
		string world = CvJobs.World("{'11110': [ {'id': 11102, 'type': 'PBItem', 'body': {'item_id': 801, 'num': 1, 'equip': {'equip_id': 1001, 'level': 1, 'quality': 1}}} ]}");
		using (GameRun run = new GameRun(world))
		{
			// The recipe costs 1,000 silver.
			CvJobs.Resource(run, S2C_ActionEnumEnum.S2C_URANIUM_RESP, 1000);
			EquipmentComBinUI forge = OpenForge(run);
			UICamera.Click(forge.transform.Find("InfoBtn").gameObject);
			Assert.Equal("Equipment 1001 name", forge.GetComponentInChildren<EquipMentInforMation>().NameLabel.text);
			UICamera.Click(forge.transform.Find("MoreInfoBtn").gameObject);
			Assert.Equal("Forge help text", CvJobs.Find<CommonMoreInfoUI>().ContentLabel.text);
			UICamera.Click(forge.RightBtn.gameObject);
			run.RunUntil(() => Game.EquipmentMgr.EquipmentList.Count == 1);
			PBIntKeyValue sent = run.Request<PBIntKeyValue>(C2S_ActionEnumEnum.C2S_EQUIP_COMBINE);
			Assert.Equal(1001, sent.key);
			// A silver craft sends 0 as the value, while the gold craft below sends 1.
			Assert.Equal(0, sent.value);
			Assert.Equal(1001, Game.EquipmentMgr.EquipmentList[0].equip.equip_id);
		}
	}

	[Fact]
	public void TheForgeOpensOnlyWithTheRecipesFourMaterialsShowsThemAndCloses()
	{
		using (GameRun run = new GameRun())
		{
			// Only three of the four materials are held.
			for (int id = 70001; id <= 70003; id++)
			{
				CvJobs.Item(run, id, 1);
			}
			MaterialItemList list = PickRecipe(run);
			// The craft click returns false and no forge opens.
			Assert.False(UICamera.Click(list.CraftBtn.gameObject));
			run.RunFrames(5);
			Assert.Null(CvJobs.Find<EquipmentComBinUI>());

			EquipmentComBinUI forge = OpenForge(run);
			UICamera.Click(forge.texture3.gameObject);
			Assert.Equal("Material 70002 name", CvJobs.Find<GemMateralInformation>().NameLabel.text);
			UICamera.Click(CvJobs.Find<GemMateralInformation>().transform.Find("CloseBtn").gameObject);
			// The forge closes through its small title's close button, and the recipe screen stays
			// open beneath it.
			UICamera.Click(forge.GetComponentInChildren<CommonUITitleSmall>().CloseBtn);
			run.RunFrames(10);
			Assert.False(forge.gameObject.activeInHierarchy);
			Assert.True(CvJobs.Find<EquipMentMakingUI>().gameObject.activeInHierarchy);

			// Opened again after 1,800 silver came in, it shows the silver held now.
			CvJobs.Resource(run, S2C_ActionEnumEnum.S2C_URANIUM_RESP, 1800);
			Assert.True(run.RunUntil(() => Game.LocalResMgr.GetLocalSilver() == 1800));
			UICamera.Click(PickRecipe(run).CraftBtn.gameObject);
			run.RunFrames(5);
			Assert.True(forge.RightBtn.isEnabled);
			// 1800 silver is shown as "1.8K", and the craft button is enabled.
			Assert.Equal("1.8K", forge.YinBiCount.text);
		}
	}

	[Fact]
	public void EquipmentIsCraftedAtOnceForGold()
	{
		using (GameRun run = new GameRun())
		{
			// Lacking the recipe's 1,000 silver, the gold price covers it: 60 for the time, 10 for
			// the silver.
			EquipmentComBinUI forge = OpenForge(run);
			Assert.Equal("70", forge.JinBiMoneyLab.text);
			UICamera.Click(forge.LeftBtn.gameObject);
			// The request is read straight after the click, without a wait.
			PBIntKeyValue sent = run.Request<PBIntKeyValue>(C2S_ActionEnumEnum.C2S_EQUIP_COMBINE);
			Assert.Equal(1001, sent.key);
			Assert.Equal(1, sent.value);
		}
	}

	[Fact]
	public void TheEquipmentHeldAtLoginIsListedByTheForge()
	{
		using (GameRun run = new GameRun())
		{
			PBAllBags held = new PBAllBags();
			held.items.Add(new PBItem { item_id = 801, num = 1, equip = new PBEquipInfo { equip_id = 1001, level = 1, quality = 1 } });
			// One equipment item arrives in an equipment push, and the forge's list shows exactly
			// one row for it.
			run.Push(S2C_ActionEnumEnum.S2C_ROLE_EQUIP, held);
			Assert.Single(OpenForge(run).grid.GetComponentsInChildren<EquipItemList>());
		}
	}
}
