using System;
using System.Collections.Generic;
using net_pb;
using UnityEngine;
using Xunit;

/// <summary>
/// The store and its black market, the bag's item window and the marketplace, run from
/// the program's start (GameRun) with the server's answers given by the world or pushed.
/// </summary>
[Collection("Engine")]
public class StoreTests
{
	/// <summary>
	/// A tap on the store's plot, once the server has unlocked the store (role data 126).
	/// </summary>
	static StoreUI OpenStore(GameRun run)
	{
		CityTests.SetRoleData(run, 126, 1);
		CityTests.Tap(run, 17);
		run.RunFrames(3);
		return WorldUIMain.Instance.CenterCityUI.GetComponentInChildren<StoreUI>();
	}

	/// <summary>
	/// A tap on one of the store's resource buttons: the item window (the oil button's on box 12).
	/// </summary>
	static ItemCommon OpenItemWindow(GameRun run, StoreUI store, string button = "OilBtn")
	{
		UICamera.Click(store.transform.Find(button).gameObject);
		run.RunFrames(3);
		return WorldUIMain.Instance.CenterCityUI.GetComponentInChildren<ItemCommon>();
	}

	static List<int> RowIds(GameObject parent)
	{
		List<int> ids = new List<int>();
		foreach (ItemInfo row in parent.GetComponentsInChildren<ItemInfo>())
		{
			if (row.ItemId > 0) ids.Add(row.ItemId);
		}
		return ids;
	}

	static ItemInfo Row(GameObject parent, int itemId)
	{
		return Array.Find(parent.GetComponentsInChildren<ItemInfo>(), r => r.ItemId == itemId);
	}

	static S2CBlackMarket Goods(int refNum, int secondsLeft, params int[] goods)
	{
		S2CBlackMarket msg = new S2CBlackMarket();
		msg.goodId.AddRange(goods);
		msg.refNum = refNum;
		msg.refTime = (int)(Game.GetServerTimeSeconds() / 1000) + secondsLeft;
		return msg;
	}

	static void PushGoods(GameRun run, S2CBlackMarket goods)
	{
		run.Push(S2C_ActionEnumEnum.S2C_BLACK_MARKET_GOODS, goods);
		run.RunUntil(() => Game.StoreMgr.GetRefreshCount() == goods.refNum && Game.StoreMgr.BlackMarketItemList.Count == goods.goodId.Count);
	}

	static int Count(GameRun run, int code)
	{
		return run.Server.Received.FindAll(r => r.Code == code).Count;
	}

	[Fact]
	public void TheStoreOpensOnItsTabsAndListsGoodsWithPrices()
	{
		using (GameRun run = new GameRun())
		{
			Engine.Exceptions.Clear();
			StoreUI store = OpenStore(run);
			Assert.Equal("Black market", store.LabName[0].text);
			Assert.Equal("Chests", store.LabName[9].text);
			Assert.True(store.BlackMarketObj.activeSelf);

			// Resource items: the rows of item group 2 on sale (IFSell 1), by rank, at their gold price.
			UICamera.Click(store.radioBtn[6].gameObject);
			run.RunFrames(2);
			Assert.True(store.ItemsObj.activeSelf);
			Assert.False(store.BlackMarketObj.activeSelf);
			Assert.Equal(new List<int> { 2002, 2003, 2004 }, RowIds(store.ItemParents));
			ItemInfo row = Row(store.ItemParents, 2002);
			Assert.Equal("Item 2002 name", row.NameLab.text);
			Assert.Equal("50", row.PriceLab.text);
			Assert.True(row.PriceObj.activeSelf);

			// The resource buttons open the item window on their resource's items: electricity
			// (box 13), uranium (box 16).
			Assert.Equal(new List<int> { 2003 }, RowIds(OpenItemWindow(run, store, "EleBtn").ItemParents));
			ItemCommon window = OpenItemWindow(run, store, "UBtn");
			Assert.Equal(new List<int> { 2004 }, RowIds(window.ItemParents));

			// The item window's close button closes it, the store's closes the store.
			UICamera.Click(window.transform.Find("CloseBtn").gameObject);
			Assert.True(run.RunUntil(() => window == null || !window.gameObject.activeInHierarchy, 60));
			Assert.Single(WorldUIMain.Instance.uiPanelStack);
			UICamera.Click(store.transform.Find("CloseBtn").gameObject);
			Assert.True(run.RunUntil(() => store == null || !store.gameObject.activeInHierarchy, 60));
			Assert.Empty(WorldUIMain.Instance.uiPanelStack);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void AnItemIsBoughtAndTheBagUpdates()
	{
		string world = @"{ ""10371"": [
			{ ""id"": 10371, ""type"": ""PBIntKeyValue"", ""body"": { ""key"": 1001, ""value"": 1001 } },
			{ ""id"": 10370, ""type"": ""S2CItemUpdate"", ""body"": { ""item_id"": 1001, ""num"": 1 } } ] }";
		Game.StoreMgr = new StoreMgr();
		PayTests.FreshStart();
		using (GameRun run = new GameRun(world))
		{
			Engine.Exceptions.Clear();
			PushGoods(run, Goods(0, 3600, 1));
			StoreUI store = OpenStore(run);
			UICamera.Click(store.radioBtn[5].gameObject);
			run.RunFrames(2);
			ItemInfo row = Row(store.ItemParents, 1001);
			Assert.Equal("100", row.PriceLab.text);

			UICamera.Click(row.ActionBtn);
			Assert.True(run.RunUntil(() => Game.ItemsMgr.ItemOwnCount(1001) == 1));
			PBIntKeyValue buy = run.Request<PBIntKeyValue>(C2S_ActionEnumEnum.C2S_BUY_MALL);
			Assert.Equal(1001, buy.key);
			Assert.Equal(1, buy.value);
			// The row now offers the owned item for use.
			Assert.Equal("1", row.OwnNumLab.text);
			Assert.Equal("ClickUseItem", row.FunctionName);
			Assert.True(row.UseObj.activeSelf);
			Assert.False(row.PriceObj.activeSelf);

			// The day's promotion (S2C_SHOP_PROMOTION) heads the tab: 5 of item 1001 for 80 gold,
			// not 100; its buy button sends the purchase.
			run.Push(S2C_ActionEnumEnum.S2C_SHOP_PROMOTION, new PBInt { value = 1 });
			Assert.True(run.RunUntil(() => store.ItemParents.GetComponentsInChildren<StoreItem>().Length == 1));
			StoreItem sale = store.ItemParents.GetComponentsInChildren<StoreItem>()[0];
			Assert.Equal("80", sale.Cost.text);
			Assert.Equal("100", sale.OriginalCost.text);
			UICamera.Click(sale.BuyBtn.gameObject);
			Assert.Equal(1, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_SHOP_PROMOTION).value);
			// The icon's press shows the item's description; its release closes it.
			CvJobs.Press(sale.ItemIcon.gameObject, true);
			Assert.Equal("Item 1001 description", CvJobs.PressTip());
			CvJobs.Press(sale.ItemIcon.gameObject, false);
			Assert.Null(CvJobs.PressTip());
			// A real-money pack's buy button opens the pay pop-up at the row's price; the pop-up's
			// close button closes it.
			PayTests.PushChargeActivities(run);
			run.Push(S2C_ActionEnumEnum.S2C_SHOP_PROMOTION, new PBInt { value = 2 });
			Assert.True(run.RunUntil(() => sale.Price.text == "$4.99"));
			UICamera.Click(sale.BuyBtn.gameObject);
			Pay_ToPopup popup = CvJobs.Find<Pay_ToPopup>();
			Assert.Equal("$4.99", popup.OnePriceLabel.text);
			Assert.Equal("500", popup.GoldLabel.text);
			UICamera.Click(popup.transform.Find("CloseBtn").gameObject);
			Assert.False(popup.gameObject.activeSelf);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void TheBlackMarketShowsItsGoodsAndRefreshesForGoldAndByTime()
	{
		string world = @"{ ""28702"": [ { ""id"": 28700, ""type"": ""S2CBlackMarket"", ""body"": { ""goodId"": [ 5, 6 ], ""refNum"": 2, ""refTime"": 1790000000 } } ] }";
		// A fresh program's store manager: the static one keeps an earlier run's countdown.
		Game.StoreMgr = new StoreMgr();
		using (GameRun run = new GameRun(world))
		{
			Engine.Exceptions.Clear();
			// Once in the game, StoreMgr.Update asks for the goods.
			Assert.True(run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_BLACK_MARKET_GOODS)));
			PushGoods(run, Goods(1, 3600, 1, 2, 3, 4));
			StoreUI store = OpenStore(run);
			BlackMarketItem[] rows = store.BlackMarketParent.GetComponentsInChildren<BlackMarketItem>();
			Assert.Equal(4, rows.Length);
			Assert.Equal("Item 1001 name", rows[0].ItemName.text);
			Assert.Equal("100", rows[0].OrialPrice.text);
			Assert.Equal("80", rows[0].DiscountPrice.text);
			Assert.Equal("5,000", rows[1].Price.text);
			CvJobs.Press(rows[0].Icon.gameObject, true);
			Assert.Equal("Item 1001 description", CvJobs.PressTip());
			CvJobs.Press(rows[0].Icon.gameObject, false);
			Assert.Null(CvJobs.PressTip());
			Assert.EndsWith("00:59:59", store.BlackMarketCountDownLabel.text);
			// One refresh used: the next costs the second price of config 141.
			Assert.Equal("20", store.GoldBtnLabel.text);

			// A back panel over the screen (a window's opening puts one) goes when the rows' slide ends.
			BackPanel.Open();
			GameObject back = CvJobs.Find<BackPanel>().gameObject;
			UICamera.Click(store.RefreshBlackMarketBtn.gameObject);
			Assert.True(run.RunUntil(() => Game.StoreMgr.GetRefreshCount() == 2));
			Assert.True(back.activeSelf);
			run.RunFrames(30);
			Assert.False(back.activeSelf);
			Assert.Equal(new List<int> { 5, 6 }, Game.StoreMgr.BlackMarketItemList);
			Assert.Equal("Item 1002 name", rows[0].ItemName.text);
			Assert.Equal("Item 5001 name", rows[1].ItemName.text);
			Assert.False(rows[2].gameObject.activeSelf);
			Assert.Equal("50", store.GoldBtnLabel.text);

			// By time: when the countdown ends the goods are asked for again.
			int asked = Count(run, C2S_ActionEnumEnum.C2S_BLACK_MARKET_GOODS);
			PushGoods(run, Goods(0, 2, 1));
			Assert.True(run.RunUntil(() => Count(run, C2S_ActionEnumEnum.C2S_BLACK_MARKET_GOODS) == asked + 1, 150));
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void TheBlackMarketRefreshIsFreeThenPricedAndRefusedWithoutGoldOrRefreshes()
	{
		using (GameRun run = new GameRun())
		{
			Engine.Exceptions.Clear();
			// Once the store is unlocked (role data 126), the storehouse shows a box while the
			// refresh is free; a tap on it opens the store.
			CityTests.SetRoleData(run, 126, 1);
			PushGoods(run, Goods(0, 3600, 1));
			GameObject box = CityMainManager.Instance.GetBuildingById(7).GetComponentInChildren<CityBuildingText>().RewardBoxObj;
			Assert.True(box.activeSelf);
			UICamera.Click(box);
			run.RunFrames(3);
			StoreUI store = WorldUIMain.Instance.CenterCityUI.GetComponentInChildren<StoreUI>();
			Assert.True(store.FreeBtnLabel.gameObject.activeSelf);
			Assert.False(store.GoldBtnLabel.gameObject.activeSelf);

			PBLongKeyValue gold = new PBLongKeyValue();
			gold.value = 10;
			run.Push(S2C_ActionEnumEnum.S2C_GOLD_RESP, gold);
			PushGoods(run, Goods(1, 3600, 1));
			Assert.Equal("20", store.GoldBtnLabel.text);
			Assert.False(box.activeSelf);
			GameRun.WithMessages(shown =>
			{
				UICamera.Click(store.RefreshBlackMarketBtn.gameObject);
				Assert.Equal(new List<int> { -10100 }, shown);
			});

			// Past the last price of config 141 the button is off.
			PushGoods(run, Goods(4, 3600, 1));
			Assert.False(store.RefreshBlackMarketBtn.isEnabled);
			Assert.False(UICamera.Click(store.RefreshBlackMarketBtn.gameObject));
			run.RunFrames(5);
			Assert.False(run.Sent(C2S_ActionEnumEnum.C2S_BLACK_MARKET_REFRESH));
		}
	}

	[Fact]
	public void ABlackMarketSlotIsBoughtByItsNumberAndRefusedWithoutTheResource()
	{
		string world = @"{ ""28701"": [ { ""id"": 28701, ""type"": ""PBIntKeyValue"", ""body"": { ""key"": 1, ""value"": 6 } } ] }";
		using (GameRun run = new GameRun(world))
		{
			Engine.Exceptions.Clear();
			PushGoods(run, Goods(0, 3600, 1, 2));
			StoreUI store = OpenStore(run);
			BlackMarketItem[] rows = store.BlackMarketParent.GetComponentsInChildren<BlackMarketItem>();

			UICamera.Click(rows[0].BuyBtn.gameObject);
			Assert.True(run.RunUntil(() => Game.StoreMgr.BlackMarketItemList[0] == 6));
			Assert.Equal(1, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_BUY_BLACK_MARKET_GOOD).value);
			// The slot shows its new goods a second after the answer.
			run.RunFrames(35);
			Assert.Equal("Item 5001 name", rows[0].ItemName.text);
			Assert.Equal(new List<int> { 6, 2 }, Game.StoreMgr.BlackMarketItemList);

			// Goods 2 cost 5000 uranium (cost type 2), which the player lacks.
			GameRun.WithMessages(shown =>
			{
				UICamera.Click(rows[1].BuyBtn.gameObject);
				Assert.Equal(new List<int> { -10101 }, shown);
			});
			run.RunFrames(5);
			Assert.Equal(1, Count(run, C2S_ActionEnumEnum.C2S_BUY_BLACK_MARKET_GOOD));
		}
	}

	[Fact]
	public void AnItemIsUsedFromTheBag()
	{
		string world = @"{ ""10372"": [
			{ ""id"": 10372, ""type"": ""PBIntKeyValue"", ""body"": { ""key"": 2001, ""value"": 1 } },
			{ ""id"": 10370, ""type"": ""S2CItemUpdate"", ""body"": { ""item_id"": 2001, ""num"": 0 } } ] }";
		using (GameRun run = new GameRun(world))
		{
			Engine.Exceptions.Clear();
			S2CItemUpdate got = new S2CItemUpdate();
			got.item_id = 2001;
			got.num = 1;
			run.Push(S2C_ActionEnumEnum.S2C_ITEM_UPDATE_RESP, got);
			Assert.True(run.RunUntil(() => Game.ItemsMgr.ItemOwnCount(2001) == 1));
			// The store's oil button opens the item window on box 12: the owned 2001 to use, then
			// 2002 on sale.
			ItemCommon window = OpenItemWindow(run, OpenStore(run));
			Assert.Equal(new List<int> { 2001, 2002 }, RowIds(window.ItemParents));
			ItemInfo owned = Row(window.ItemParents, 2001);
			Assert.Equal("ClickUseItem", owned.FunctionName);
			Assert.Equal("ClickBuyItem", Row(window.ItemParents, 2002).FunctionName);

			UICamera.Click(owned.ActionBtn);
			Assert.True(run.RunUntil(() => Game.ItemsMgr.ItemOwnCount(2001) == 0));
			PBIntKeyValue use = run.Request<PBIntKeyValue>(C2S_ActionEnumEnum.C2S_ITEM_USE);
			Assert.Equal(2001, use.key);
			Assert.Equal(1, use.value);
			Assert.Equal("0", owned.OwnNumLab.text);
			Assert.DoesNotContain(Game.ItemsMgr.ItemAllList, i => i.item_id == 2001);

			// The window's second tab lists the electricity items (box 13).
			UICamera.Click(window.RadionBtn[1].gameObject);
			run.RunFrames(2);
			Assert.Equal(new List<int> { 2003 }, RowIds(window.ItemParents));
			Assert.Equal(Color.gray, window.NumBg[0].color);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void SeveralOfAnItemAreUsedAtTheCountChosen()
	{
		using (GameRun run = new GameRun())
		{
			Engine.Exceptions.Clear();
			CvJobs.Item(run, 2001, 3);
			Assert.True(run.RunUntil(() => Game.ItemsMgr.ItemOwnCount(2001) == 3));
			// More than one owned of a quick-use item: the count window opens at all of them.
			UICamera.Click(Row(OpenItemWindow(run, OpenStore(run)).ItemParents, 2001).ActionBtn);
			run.RunFrames(2);
			ItemUseMoreUI more = CvJobs.Find<ItemUseMoreUI>();
			Assert.Equal("3/3", more.CountLab.text);
			UICamera.Click(more.transform.Find("SubBtn").gameObject);
			UICamera.Click(more.transform.Find("SubBtn").gameObject);
			Assert.Equal("1/3", more.CountLab.text);
			UICamera.Click(more.transform.Find("AddBtn").gameObject);
			Assert.Equal("2/3", more.CountLab.text);

			UICamera.Click(more.transform.Find("OKBtn").gameObject);
			Assert.True(run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_ITEM_USE)));
			PBIntKeyValue use = run.Request<PBIntKeyValue>(C2S_ActionEnumEnum.C2S_ITEM_USE);
			Assert.Equal(2001, use.key);
			Assert.Equal(2, use.value);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void APlaneChipIsBoughtInTheStoreForGold()
	{
		using (GameRun run = new GameRun())
		{
			Engine.Exceptions.Clear();
			StoreUI store = OpenStore(run);
			UICamera.Click(store.radioBtn[3].gameObject);
			run.RunFrames(2);
			UICamera.Click(store.AirsParent.GetComponentInChildren<AirChipItemBigList>().gameObject);
			run.RunFrames(2);
			AirChipMakeUI make = CvJobs.Find<AirChipMakeUI>();
			Assert.False(make.MakeBtn.gameObject.activeSelf);
			Assert.Equal("50", make.PriceLabel.text);

			// 10 gold held: refused.
			CvJobs.Resource(run, S2C_ActionEnumEnum.S2C_GOLD_RESP, 10);
			GameRun.WithMessages(shown =>
			{
				UICamera.Click(make.BuyBtn.gameObject);
				Assert.Equal(new List<int> { -10100 }, shown);
			});
			CvJobs.Resource(run, S2C_ActionEnumEnum.S2C_GOLD_RESP, 500);
			UICamera.Click(make.BuyBtn.gameObject);
			Assert.True(run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_BUY_MALL)));
			PBIntKeyValue buy = run.Request<PBIntKeyValue>(C2S_ActionEnumEnum.C2S_BUY_MALL);
			Assert.Equal(60001, buy.key);
			Assert.Equal(1, buy.value);
			Assert.Equal(1, Count(run, C2S_ActionEnumEnum.C2S_BUY_MALL));
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void TheMarketplaceSendsResourcesToAnAlly()
	{
		string world = @"{ ""25013"": [ { ""id"": 25013, ""type"": ""PBInt"", ""body"": { ""value"": 125 } } ] }";
		try
		{
			using (GameRun run = new GameRun(world))
			{
				Engine.Exceptions.Clear();
				S2CResourceChange oil = new S2CResourceChange();
				oil.value = 8000;
				run.Push(S2C_ActionEnumEnum.S2C_OIL_RESP, oil);
				// A help capacity boost (50) of 5,000.
				S2CBoosts capacity = new S2CBoosts();
				capacity.type = (int)ExlField_Boosts_tType.COMMON;
				capacity.boosts_count.Add(new PBBoostsCount { id = 50, count = 5000 });
				run.Push(S2C_ActionEnumEnum.S2C_TYPE_BOOSTS_RESP, capacity);
				PBAlliance alliance = new PBAlliance();
				alliance.id = 9;
				alliance.tag = "ABC";
				alliance.name = "Fleet";
				PBAllianceMember me = new PBAllianceMember();
				me.role_id = 5001;
				me.user_id = 1001;
				me.role_name = "Harbour";
				PBAllianceMember ally = new PBAllianceMember();
				ally.role_id = 6001;
				ally.user_id = 1601;
				ally.role_name = "Ally";
				alliance.members.Add(me);
				alliance.members.Add(ally);
				run.Push(S2C_ActionEnumEnum.S2C_ALLIANCE_INIT_RESP, alliance);
				Assert.True(run.RunUntil(() => Game.AlliancesMgr.AllianceState && Singleton<Game>.Instance.ClientRoleInfo.oil == 8000));

				CityTests.Tap(run, 30);
				MarketplaceUI market = WorldUIMain.Instance.CenterCityUI.GetComponentInChildren<MarketplaceUI>();
				MarketplaceList[] rows = market.MarketListParents.GetComponentsInChildren<MarketplaceList>();
				Assert.Single(rows);
				Assert.Equal("(ABC)Ally", rows[0].Name.text);

				// The information button lists the marketplace's levels, its own (2) highlighted.
				UICamera.Click(market.InformationBtn);
				run.RunFrames(3);
				InformationUI info = WorldUIMain.Instance.CenterCityUI.GetComponentInChildren<InformationUI>();
				Assert.Equal("Information", info.HeadingLabel.text);
				Assert.Equal(new[] { "Level", "Help capacity", "Tax rate" }, info.Rows[1]);
				Assert.Equal(new[] { "2", "200,000", "9%" }, info.Rows[3]);
				Assert.Equal(5, info.Rows.Count);
				Assert.Equal(new Color(1f, 215f / 255f, 76f / 255f), info.Table.transform.Find("004_0/cell0").GetComponent<UILabel>().color);

				UICamera.Click(rows[0].transform.Find("HelpBtn").gameObject);
				MarketplaceHelp help = WorldUIMain.Instance.CenterCityUI.GetComponentInChildren<TrafficResouHelp>().MarketHelp;
				Assert.True(run.RunUntil(() => help.TimeLab.text == "00:02:05"));
				PBLongKeyValue asked = run.Request<PBLongKeyValue>(C2S_ActionEnumEnum.C2S_RSSHELP_TIME);
				Assert.Equal(1601, asked.key);
				Assert.Equal(6001, asked.value);

				// The player drags the stone slider to its end and sends.
				CvJobs.Press(help.StoneSlider.gameObject, true);
				help.StoneSlider.value = 1f;
				CvJobs.Press(help.StoneSlider.gameObject, false);
				Assert.Equal("5,000", help.SelectStoneNum.text);
				// The marketplace's level 2 takes a 9% tax.
				Assert.Equal("9%", help.TaxRateNum.text);
				Assert.Equal("-450", help.TaxRateResNum.text);
				// Opened again on the ally, the help starts with nothing chosen.
				UICamera.Click(rows[0].transform.Find("HelpBtn").gameObject);
				Assert.Equal("0", help.SelectStoneNum.text);
				CvJobs.Press(help.StoneSlider.gameObject, true);
				help.StoneSlider.value = 1f;
				CvJobs.Press(help.StoneSlider.gameObject, false);
				// A press on the ore or the food slider takes the drag: the stone slider moved
				// meanwhile changes no amount.
				foreach (string other in new[] { "OreSlider", "FoodSlider" })
				{
					CvJobs.Press(help.StoneSlider.gameObject, true);
					UICamera.Click(help.transform.Find(other).gameObject);
					help.StoneSlider.value = 0.5f;
					CvJobs.Press(help.StoneSlider.gameObject, false);
					Assert.Equal("5,000", help.SelectStoneNum.text);
				}
				UICamera.Click(help.HelpBtn.gameObject);
				Assert.True(run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_MARCH)));
				C2SMarchInfo march = run.Request<C2SMarchInfo>(C2S_ActionEnumEnum.C2S_MARCH);
				Assert.Equal((int)WorldMarchEnum.ResourceHelp, march.marchType);
				Assert.Equal(6001, march.targetRoleId);
				Assert.Equal(1601, march.targetUserId);
				PBNeedResource sent = Assert.Single(march.resources);
				Assert.Equal(4, sent.resource_id);
				Assert.Equal(5000, sent.value);
				Assert.Empty(Engine.Exceptions);
			}
		}
		finally
		{
			// Later runs in this process start outside the alliance, as the world has it.
			Game.AlliancesMgr = new AlliancesMgr();
		}
	}

	[Fact]
	public void InTheItemWindowAResourceItemIsBoughtAndUsedAtOnceAfterTheGoldConfirmationIfSet()
	{
		using (GameRun run = new GameRun())
		{
			Engine.Exceptions.Clear();
			ItemCommon window = OpenItemWindow(run, OpenStore(run));
			ItemInfo onSale = Row(window.ItemParents, 2002);
			// Role data 209 is 0: no confirmation.
			UICamera.Click(onSale.ActionBtn);
			Assert.True(run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_BUY_AND_USE_ITEM)));
			PBIntKeyValue bought = run.Request<PBIntKeyValue>(C2S_ActionEnumEnum.C2S_BUY_AND_USE_ITEM);
			Assert.Equal(2002, bought.key);
			Assert.Equal(0, bought.value);

			PBRoleData confirm = new PBRoleData();
			confirm.type = 209;
			confirm.value = 1;
			run.Push(S2C_ActionEnumEnum.S2C_DATA_COUNT_RESP, confirm);
			Assert.True(run.RunUntil(() => Singleton<Game>.Instance.RoleData[209] == 1));
			UICamera.Click(onSale.ActionBtn);
			run.RunFrames(5);
			Assert.Single(run.Server.Received.FindAll(r => r.Code == C2S_ActionEnumEnum.C2S_BUY_AND_USE_ITEM));
			UILabel text = Array.Find(WorldUIMain.Instance.CenterCityUI.GetComponentsInChildren<UILabel>(), l => l.name == "ContentLabel");
			Assert.Equal("Spend 50 gold?", text.text);
			UICamera.Click(text.transform.parent.Find("OKBtn").gameObject);
			Assert.True(run.RunUntil(() => run.Server.Received.FindAll(r => r.Code == C2S_ActionEnumEnum.C2S_BUY_AND_USE_ITEM).Count == 2));
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void TheGetMoreButtonOfAShortUpgradeResourceOpensThatResourcesItemWindow()
	{
		using (GameRun run = new GameRun())
		{
			Engine.Exceptions.Clear();
			// DockUP level 4 needs 3,000 electricity: 1,000 is held.
			PBRoleInfo role = Singleton<Game>.Instance.ClientRoleInfo;
			role.electric = 1000;
			role.oil = 1500;
			role.uranium = 600;
			UICamera.Click(CityMainManager.Instance.GetBuildingById(2).GetComponentInChildren<UIButtonMessage>().gameObject);
			run.RunFrames(3);
			BuildingUpItemList list = WorldUIMain.Instance.CenterCityUI.GetComponentInChildren<BuildingUpItemList>();
			CityBUildingRequireItemMgr electricity = Array.Find(list.TopRequireGrid.GetComponentsInChildren<CityBUildingRequireItemMgr>(), r => r.GetMoreBtn.activeSelf);
			Assert.Equal("1,000/3,000", electricity.NumLabel.text);
			UICamera.Click(electricity.GetMoreBtn);
			run.RunFrames(3);
			ItemCommon window = WorldUIMain.Instance.CenterCityUI.GetComponentInChildren<ItemCommon>();
			Assert.Equal(new List<int> { 2003 }, RowIds(window.ItemParents));
			Assert.Empty(Engine.Exceptions);
		}
	}
}
