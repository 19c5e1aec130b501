/*
 * Drives the pay flows end to end through GameRun: server answers are scripted as a world JSON
 * built from Answer fragments, server pushes are injected with Push, and client requests are read
 * back with run.Request or run.Sent. FreshStart must run before each GameRun is built, because it
 * resets the static PayMgr state and registers the products the login asks the store for.
 * VerifyServer points GameHttpUrlConfig.PayVerifyUrl at a local HttpListener for one test and
 * records every post, so a test can see what was verified or make verification fail. The promotion
 * tests build their messages with Promotion and Progress and read the panel rows through Rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using net_pb;
using UnityEngine;
using Xunit;

/// <summary>
/// Pay: the pay screen, purchases through the store's billing stand-in and the game's
/// verify server, the pay activity panels and the main screen's timed offer.
/// </summary>
[Collection("Engine")]
public class PayTests
{
	/// <summary>
	/// A world answer: the server answers request code with the message of that type and body.
	/// </summary>
	static string Answer(int code, int id, string type, string body)
	{
		// Returns a bare "key": [ ... ] fragment, not a whole object, so callers wrap one or more
		// fragments in braces joined by commas. Answer(50201, 50201, "PBInt", "{ \"value\": 1001
		// }") gives "50201": [ { "id": 50201, "type": "PBInt", "body": { "value": 1001 } } ]. The
		// code and id may differ, as in the invest plan test.
		return "\"" + code + "\": [ { \"id\": " + id + ", \"type\": \"" + type + "\", \"body\": " + body + " } ]";
	}

	// The server lets a purchase of pay id 2 (the gold package pay.gold.102.1) through and gives
	// its through-cargo.
	static readonly string BuyGold = "{" + Answer(50206, 50206, "PBIntKeyValue", "{ \"key\": 2 }") + ","
		+ Answer(11503, 11503, "PBString", "{ \"value\": \"cargo-5001\" }") + "}";

	/// <summary>
	/// The pay statics as a new process starts them, and the products the store sells (not
	/// pay.gold.103.1, which the Pay table lists too). Before the login, which asks the store.
	/// </summary>
	internal static void FreshStart()
	{
		// A new PayMgr and an empty static payItemList drop whatever an earlier test's run left in
		// them.
		Game.PayMsg = new PayMgr();
		PayMgr.payItemList = new List<Product_Pay>();
		// Exactly four products are registered; pay.gold.103.1 is left out, so the pay screen test
		// sees only 101 and 102 as gold packages.
		StoreBilling.AddProduct("pay.gold.101.1", "Gold 1", "100 gold", 990000, "$0.99", "USD");
		StoreBilling.AddProduct("pay.gold.102.1", "Gold 2", "550 gold", 4990000, "$4.99", "USD");
		StoreBilling.AddProduct("pay.pack.201.1", "Pack", "Pack", 4990000, "$4.99", "USD");
		StoreBilling.AddProduct("pay.month.202.1", "Month card", "Month card", 4990000, "$4.99", "USD");
	}

	/// <summary>
	/// The server's charge activities (S2C_CHARGE_PAY_REWARD): a pack at half its old price and a
	/// month card; pushed, and frames until the client stored them.
	/// </summary>
	internal static void PushChargeActivities(GameRun run)
	{
		// Two activities are built from the loop index. i = 0 gives id 1001, pay.pack.201.1,
		// specialGoods 0, getgold 500, rewardOrder 0; i = 1 gives id 2001, pay.month.202.1,
		// specialGoods 3, getgold 300, rewardOrder 1. The ids 1001 and 2001 are the ones the offer
		// and month card tests name.
		S2CPayRewards list = new S2CPayRewards();
		string[] goods = { "pay.pack.201.1", "pay.month.202.1" };
		for (int i = 0; i < 2; i++)
		{
			S2CPayReward pay = new S2CPayReward();
			pay.id = 1001 + 1000 * i; pay.goodsId = goods[i]; pay.specialGoods = 3 * i; pay.getgold = 500 - 200 * i;
			pay.rewardOrder = i; pay.pay = "4.99"; pay.payShould = "2"; pay.rewardStatus = "2904"; pay.res = "1";
			pay.bornTime = "0"; pay.rewardText = "0"; pay.reward = "90001:5"; pay.startingTime = "2000/01/01 00:00:00"; pay.rewardTs = "2099/01/01 00:00:00";
			list.payReward.Add(pay);
		}
		// Returns only once the client has stored both, so the pay screen and the offer button can
		// read them straight away.
		Push(run, S2C_ActionEnumEnum.S2C_CHARGE_PAY_REWARD, list, () => Game.PayMsg.PayRewardList.Count == 2);
	}

	/// <summary>
	/// The main screen's pay button opens the pay screen.
	/// </summary>
	static PayUIS OpenPayScreen(GameRun run)
	{
		// Tap asserts the click was taken, so a missing PayBtn or a blocked button fails here
		// rather than later.
		Tap(WorldUIMain.Instance.transform.Find("PayBtn").gameObject);
		run.RunFrames(10);
		// The ten frames let the screen build; FindObjectOfType finds only active objects, so this
		// is null if the screen did not open.
		return UnityEngine.Object.FindObjectOfType<PayUIS>();
	}

	static Dictionary<string, payInfo> Packages(PayUIS pay)
	{
		Dictionary<string, payInfo> packages = new Dictionary<string, payInfo>();
		foreach (payInfo info in pay.ItemParents.GetComponentsInChildren<payInfo>())
		{
			// Keyed by product id, so a second row with the same proID replaces the first and the
			// dictionary holds one entry per product.
			packages[info.proID] = info;
		}
		return packages;
	}

	/// <summary>
	/// A server push, and frames until the client shows it handled.
	/// </summary>
	static void Push(GameRun run, int code, object message, Func<bool> handled)
	{
		run.Push(code, message);
		// Fails the test if handled never turns true within RunUntil's default limit.
		Assert.True(run.RunUntil(handled));
	}

	/// <summary>
	/// A tap on a button, which must take it.
	/// </summary>
	static void Tap(GameObject button)
	{
		// UICamera.Click reports whether anything took the tap, which other tests use in reverse:
		// Assert.False on a hidden icon shows it does not respond.
		Assert.True(UICamera.Click(button));
	}

	/// <summary>
	/// The game's verify server (outside code) on a port of this machine, where the test points
	/// PayVerifyUrl: it keeps each post and answers, from the purchase posted, the purchase
	/// verified; or, while Refuse, fails (500).
	/// </summary>
	sealed class VerifyServer : IDisposable
	{
		readonly HttpListener _Listener = new HttpListener();
		/// <summary>
		/// Field initializers run before the constructor body, so this captures the URL in force
		/// before the constructor replaces it; Dispose puts it back.
		/// </summary>
		readonly string _OldUrl = GameHttpUrlConfig.PayVerifyUrl;
		/// <summary>
		/// Written on the listener's callback thread and read on the test thread, hence the locks
		/// around every use.
		/// </summary>
		readonly List<Dictionary<string, string>> _Posts = new List<Dictionary<string, string>>();
		/// <summary>
		/// Volatile because the test thread sets it while the callback thread reads it for the next
		/// request.
		/// </summary>
		public volatile bool Refuse;

		public VerifyServer()
		{
			// Port 0 lets the system choose a free port; the probe is stopped at once so the
			// HttpListener can take that same port.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			GameHttpUrlConfig.PayVerifyUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/payverify";
			probe.Stop();
			// HttpListener prefixes must end with a slash; the posts go to PayVerifyUrl itself,
			// which the prefix covers.
			_Listener.Prefixes.Add(GameHttpUrlConfig.PayVerifyUrl + "/");
			_Listener.Start();
			// Starts accepting the first request; Answer re-arms itself for each one after.
			_Listener.BeginGetContext(Answer, null);
		}

		public List<Dictionary<string, string>> Posts
		{
			// Hands out a copy so a test can count or index it while the callback keeps adding.
			get { lock (_Posts) return new List<Dictionary<string, string>>(_Posts); }
		}

		void Answer(IAsyncResult result)
		{
			HttpListenerContext context;
			try
			{
				// EndGetContext throws once Dispose has closed the listener, which ends the
				// callback chain quietly through the catch.
				context = _Listener.EndGetContext(result);
				// Re-armed before the body is handled, so a second post can be accepted while this
				// one is answered.
				_Listener.BeginGetContext(Answer, null);
			}
			catch (Exception)
			{
				return;
			}
			Dictionary<string, string> form = new Dictionary<string, string>();
			// Reads the form-encoded body: each pair splits at its first '=', and both sides are
			// unescaped. A repeated key keeps its last value.
			foreach (string pair in new StreamReader(context.Request.InputStream).ReadToEnd().Split('&'))
			{
				int i = pair.IndexOf('=');
				form[Uri.UnescapeDataString(pair.Substring(0, i))] = Uri.UnescapeDataString(pair.Substring(i + 1));
			}
			// The status is set before anything is written, since the response headers go out with
			// the first write.
			context.Response.StatusCode = Refuse ? 500 : 200;
			if (!Refuse)
			{
				// The verified answer echoes productId and orderId from the posted signedData JSON
				// and sends through_cargo back as developerPayload, with result OK. A refused post
				// gets a 500 with no body.
				JsonNode purchase = JsonNode.Parse(form["signedData"]);
				JsonObject verified = new JsonObject();
				verified["result"] = "OK";
				verified["productId"] = purchase["productId"].GetValue<string>();
				verified["developerPayload"] = form["through_cargo"];
				verified["orderId"] = purchase["orderId"].GetValue<string>();
				byte[] body = Encoding.UTF8.GetBytes(verified.ToJsonString());
				context.Response.OutputStream.Write(body, 0, body.Length);
			}
			// Recorded whether refused or not, so the retry test counts the refused post as the
			// first of three.
			lock (_Posts) _Posts.Add(form);
			context.Response.Close();
		}

		public void Dispose()
		{
			GameHttpUrlConfig.PayVerifyUrl = _OldUrl;
			// Closing the listener ends the pending accept, which the callback's catch absorbs.
			_Listener.Close();
		}
	}

	[Fact]
	public void ThePayScreenListsTheStoresPackagesAndTheChargeActivitiesLeftToBuy()
	{
		FreshStart();
		using (GameRun run = new GameRun())
		{
			Engine.Exceptions.Clear();
			PushChargeActivities(run);
			PayUIS pay = OpenPayScreen(run);

			Dictionary<string, payInfo> packages = Packages(pay);
			// Only the two gold products show as packages; the pack and the month card show
			// instead as the two activity pages checked below.
			Assert.Equal(new[] { "pay.gold.101.1", "pay.gold.102.1" }, new List<string>(packages.Keys).ToArray());
			Assert.Equal("$4.99", packages["pay.gold.102.1"].payForMoney.text);
			Assert.Equal("550 G", packages["pay.gold.102.1"].moneyCount_Label.text);
			Assert.Equal("+100", packages["pay.gold.101.1"].moreMoney.text);

			PayActivity[] pages = pay.pal.actPranet.GetComponentsInChildren<PayActivity>();
			Assert.Equal(2, pages.Length);
			Assert.Equal("$4.99", pages[0].CurPriceLabel.text);
			// The old price is twice the current $4.99, matching the half price the pushed
			// activity stands for.
			Assert.Equal("$9.98", pages[0].oldPriceTxt.text);
			Assert.Equal("500", pages[0].TotalGetGoldLab.text);
			Assert.Equal("300", pages[1].DayGetGoldLab.text);
			Assert.Equal("9,300", pages[1].TotalGetGoldLab.text);
			// The activities' pages turn by themselves after 12 s; the left button goes back.
			Assert.True(run.RunUntil(() => pay.pal.uiCenterOnChild.centeredObject == pages[1].gameObject, 400));
			Tap(pay.pal.transform.Find("LeftBtn").gameObject);
			Assert.Equal(pages[0].gameObject, pay.pal.uiCenterOnChild.centeredObject);
			// Closed by its title bar and opened again, it builds the pages anew and turns them.
			Tap(pay.GetComponentInChildren<CommonUITitleSmall>().CloseBtn);
			// Assert.Same shows the screen object is reused on reopening; only its activity pages
			// are rebuilt.
			Assert.Same(pay, OpenPayScreen(run));
			pages = pay.pal.actPranet.GetComponentsInChildren<PayActivity>();
			Assert.True(run.RunUntil(() => pay.pal.uiCenterOnChild.centeredObject == pages[0].gameObject, 400));
			Assert.Empty(Engine.Exceptions);

			// The info button opens the pay info window, which its close button closes; a page's
			// pop-up button opens the pay pop-up on its offer, which its close button closes.
			Tap(pay.transform.Find("InfoBtn").gameObject);
			Pay_Information info = UnityEngine.Object.FindObjectOfType<Pay_Information>();
			Assert.Same(info, WorldUIMain.Instance.winObj.MyComp);
			Tap(info.transform.Find("CloseBtn").gameObject);
			Assert.False(info.gameObject.activeSelf);
			Tap(pages[0].transform.Find("PopupBtn").gameObject);
			Pay_ToPopup popup = UnityEngine.Object.FindObjectOfType<Pay_ToPopup>();
			Assert.Equal("$4.99", popup.PriceTxt.text);
			Assert.Equal("500", popup.GoldLabel.text);
			Tap(popup.transform.Find("CloseBtn").gameObject);
			Assert.False(popup.gameObject.activeSelf);

			// The month card bought (S2C_BUYED_MONTHCARDS) leaves the screen.
			PBInts bought = new PBInts();
			bought.ids.Add(2001);
			// Buying id 2001 empties the month card list, and the screen keeps only activity 1001.
			Push(run, S2C_ActionEnumEnum.S2C_BUYED_MONTHCARDS, bought, () => Game.PayMsg.PayMonthRewardList.Count == 0);
			Assert.Equal(1001, Assert.Single(pay.pal.Activity_exl_List).id);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void AnUnpaidPurchaseReachesTheStoreAndGrantsNothing()
	{
		FreshStart();
		using (VerifyServer verify = new VerifyServer())
		using (GameRun run = new GameRun(BuyGold))
		{
			Engine.Exceptions.Clear();
			// The check records and the total charge are taken first so the test can show the
			// unpaid purchase changed neither.
			int records = Pay.PayCheckGoogleMgr.PayCheckList.Count;
			float charged = Singleton<Game>.Instance.ClientRoleInfo.total_charge;
			payInfo gold = Packages(OpenPayScreen(run))["pay.gold.102.1"];
			Tap(gold.button.gameObject);
			Assert.True(run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_CHARGE_THROUGH_CARGO)));
			// Assert.False on RunUntil shows the verify server got no post within 200 frames:
			// nothing paid, nothing sent for verification.
			Assert.False(run.RunUntil(() => verify.Posts.Count > 0, 200));

			Assert.Equal(2, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_CHARGE_CHECK).value);
			// GoodsID shows the purchase reached the store with the product of pay id 2, the one
			// the world's answer let through.
			Assert.Equal("pay.gold.102.1", SdkforWin.GoodsID);
			Assert.Equal(records, Pay.PayCheckGoogleMgr.PayCheckList.Count);
			Assert.Equal(charged, Singleton<Game>.Instance.ClientRoleInfo.total_charge);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void APurchaseTheServerRefusesNeverReachesTheStore()
	{
		FreshStart();
		// This answer carries value 1 next to key 2, and the client shows prompt -10017 instead of
		// going on to the store.
		using (GameRun run = new GameRun("{" + Answer(50206, 50206, "PBIntKeyValue", "{ \"key\": 2, \"value\": 1 }") + "}"))
		{
			Engine.Exceptions.Clear();
			List<int> prompts = new List<int>();
			Game.DisplayPromptCenterDelegate onPrompt = delegate (int id, string text, int color) { prompts.Add(id); };
			// The handler goes on the Game singleton, so it is removed again once the prompt is
			// seen.
			Singleton<Game>.Instance.DisplayPromptCenterEvt += onPrompt;
			payInfo gold = Packages(OpenPayScreen(run))["pay.gold.102.1"];
			Tap(gold.button.gameObject);
			Assert.True(run.RunUntil(() => prompts.Contains(-10017)));
			Singleton<Game>.Instance.DisplayPromptCenterEvt -= onPrompt;

			Assert.False(run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_CHARGE_THROUGH_CARGO), 100));
			// The button stays disabled after the tap even though the server refused the purchase.
			Assert.False(gold.button.isEnabled);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void APaidPurchaseIsVerifiedAndItsRewardsShown()
	{
		FreshStart();
		// The server lets through pay id 1001, the pack activity, and gives cargo-5001 as its
		// through-cargo.
		string buyPack = "{" + Answer(50206, 50206, "PBIntKeyValue", "{ \"key\": 1001 }") + ","
			+ Answer(11503, 11503, "PBString", "{ \"value\": \"cargo-5001\" }") + "}";
		using (VerifyServer verify = new VerifyServer())
		using (GameRun run = new GameRun(buyPack))
		{
			Engine.Exceptions.Clear();
			PushChargeActivities(run);
			PayActivity pack = OpenPayScreen(run).pal.actPranet.GetComponentsInChildren<PayActivity>()[0];
			float charged = Singleton<Game>.Instance.ClientRoleInfo.total_charge;
			// Marks the pack paid before the tap, so the store reports a paid purchase and the
			// client posts it for verification.
			StoreBilling.SetPaid("pay.pack.201.1");
			Tap(pack.PayBtn.gameObject);
			// The total charge moving is the sign the verified purchase was counted.
			Assert.True(run.RunUntil(() => Singleton<Game>.Instance.ClientRoleInfo.total_charge != charged));

			Assert.Equal(1001, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_CHARGE_CHECK).value);
			Dictionary<string, string> post = Assert.Single(verify.Posts);
			Assert.Equal("cargo-5001", post["through_cargo"]);
			Assert.Equal("pay.pack.201.1", JsonNode.Parse(post["signedData"])["productId"].GetValue<string>());
			Assert.Equal(charged + 4.99f, Singleton<Game>.Instance.ClientRoleInfo.total_charge);
			// A verified purchase leaves no check record with its cargo behind.
			Assert.DoesNotContain(Pay.PayCheckGoogleMgr.PayCheckList, r => r.Payload == "cargo-5001");

			// The server grants: a gold package's grant opens no panel, a charge activity's shows
			// its gold and items.
			S2CGotChargeReward grant = new S2CGotChargeReward();
			grant.goodsid = "pay.gold.101.1";
			grant.gold = 100;
			run.Push(S2C_ActionEnumEnum.S2C_CHARGE_REWARD_RESP, grant);
			grant = new S2CGotChargeReward();
			grant.goodsid = "pay.pack.201.1"; grant.gold = 500; grant.mailId = 77;
			PBReward item = new PBReward(); item.type = 1; item.arg1 = 90001; item.arg2 = 5;
			grant.rewards.Add(item);
			List<S2CGotChargeReward> shownGrants = new List<S2CGotChargeReward>();
			Action<S2CGotChargeReward> onGrant = delegate (S2CGotChargeReward g) { shownGrants.Add(g); };
			Singleton<Game>.Instance.PayRewardRespEvt += onGrant;
			// The pack's grant is pushed with the listener attached, and the test waits until that
			// event fires.
			Push(run, S2C_ActionEnumEnum.S2C_CHARGE_REWARD_RESP, grant, () => shownGrants.Count > 0);
			Singleton<Game>.Instance.PayRewardRespEvt -= onGrant;
			Assert.Equal("pay.pack.201.1", Assert.Single(shownGrants).goodsid);
			PayRewardUI shown = UnityEngine.Object.FindObjectOfType<PayRewardUI>();
			Assert.Equal("500", shown.Get_GoldLabel.text);
			// The panel keeps the grant's mail id, which its claim button then asks for.
			Assert.Equal(77, shown.mailID);
			Assert.Single(shown.ItemParents.GetComponentsInChildren<Paypackage_info>());

			// Its claim button asks for the grant's mail and closes it.
			Tap(shown.transform.Find("GetBtn").gameObject);
			// The claim sends the mail id 77 from the grant, and the panel closes.
			Assert.Equal(77, run.Request<PBLong>(C2S_ActionEnumEnum.C2S_MAIL_DELIVER_REWARD).value);
			Assert.False(shown.gameObject.activeSelf);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void AFailedVerificationIsKeptAndRetriedAfterTheNextVerifiedPurchase()
	{
		FreshStart();
		using (VerifyServer verify = new VerifyServer())
		using (GameRun run = new GameRun("{" + Answer(50206, 50206, "PBIntKeyValue", "{ \"key\": 2 }") + "}"))
		{
			Engine.Exceptions.Clear();
			float charged = Singleton<Game>.Instance.ClientRoleInfo.total_charge;
			payInfo gold = Packages(OpenPayScreen(run))["pay.gold.102.1"];
			// Refuse is set before the tap so the first verification gets a 500.
			verify.Refuse = true;
			StoreBilling.SetPaid("pay.gold.102.1");
			Tap(gold.button.gameObject);
			Assert.True(run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_CHARGE_THROUGH_CARGO)));
			PBString cargo = new PBString();
			cargo.value = "cargo-5001-1";
			// The world here answers only the charge check, so the through-cargo comes as a push;
			// the wait ends once the refused post is recorded.
			Push(run, S2C_ActionEnumEnum.S2C_CHARGE_THROUGH_CARGO, cargo, () => verify.Posts.Count == 1);
			Pay.PayCheckInfo kept = Assert.Single(Pay.PayCheckGoogleMgr.PayCheckList);
			// The refused purchase stays as one check record with state "2", and nothing is
			// charged.
			Assert.Equal("2", kept.ProductState);
			Assert.Equal(charged, Singleton<Game>.Instance.ClientRoleInfo.total_charge);

			// The next purchase (the button is back after its 40 s) is verified, and the kept one
			// is posted again and verified too.
			run.RunFrames(1250);
			verify.Refuse = false;
			StoreBilling.SetPaid("pay.gold.102.1");
			Tap(gold.button.gameObject);
			Assert.True(run.RunUntil(() => run.Server.Received.FindAll(r => r.Code == C2S_ActionEnumEnum.C2S_CHARGE_THROUGH_CARGO).Count == 2));
			cargo.value = "cargo-5001-2";
			// Three posts by the end: the refused one, the new purchase, and the kept record sent
			// again; the wait also needs the check list to be empty.
			Push(run, S2C_ActionEnumEnum.S2C_CHARGE_THROUGH_CARGO, cargo, () => verify.Posts.Count == 3 && Pay.PayCheckGoogleMgr.PayCheckList.Count == 0);
			// The third post carries the kept record's purchase data, so the retry comes after the
			// new purchase is verified.
			Assert.Equal(kept.PurchaseData, verify.Posts[2]["signedData"]);
			// Both purchases count once verified: two charges of $4.99 each.
			Assert.Equal(charged + 4.99f + 4.99f, Singleton<Game>.Instance.ClientRoleInfo.total_charge);
			Assert.Empty(Engine.Exceptions);
		}
	}

	/// <summary>
	/// The server names payId as the main screen's timed offer (FullScreenReward asks when the
	/// charge activities come).
	/// </summary>
	static string Offer(int payId)
	{
		// The world answers 50201 with payId, which the main screen's offer then shows.
		return "{" + Answer(50201, 50201, "PBInt", "{ \"value\": " + payId + " }") + "}";
	}

	/// <summary>
	/// The charge activities come, the main screen's offer button shows the offer payId, and a
	/// tap on it opens the offer.
	/// </summary>
	static void TapOffer(GameRun run, int payId)
	{
		PushChargeActivities(run);
		FullScreenReward offer = UnityEngine.Object.FindObjectOfType<FullScreenReward>();
		// Waits until the offer button names payId and is shown, since the charge activities
		// arrive first.
		Assert.True(run.RunUntil(() => offer.payID == payId && offer.rewardBtn.activeSelf));
		Tap(offer.rewardBtn);
	}

	[Fact]
	public void TheMainScreensOfferOpensFullScreenAndItsPayButtonAsksTheServer()
	{
		FreshStart();
		using (GameRun run = new GameRun(Offer(1001)))
		{
			Engine.Exceptions.Clear();
			TapOffer(run, 1001);
			FullScreenPop offer = UnityEngine.Object.FindObjectOfType<FullScreenPop>();
			Assert.Equal("$4.99", offer.PriceText.text);
			// The prices come from activity 1001, the half-price pack.
			Assert.Equal("$9.98", offer.oldPriceText.text);

			Tap(offer.PayBtn.gameObject);
			Assert.Equal(1001, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_CHARGE_CHECK).value);
			// The pay button is disabled once the server has been asked.
			Assert.False(offer.PayBtn.isEnabled);

			// Its pop-up button opens the pay pop-up on the offer, whose pay button buys it.
			Tap(offer.transform.Find("PopupBtn").gameObject);
			Pay_ToPopup popup = UnityEngine.Object.FindObjectOfType<Pay_ToPopup>();
			Assert.Equal("$4.99", popup.PriceTxt.text);
			Assert.Equal("500", popup.GoldLabel.text);
			Tap(popup.transform.Find("PayBtn").gameObject);
			Assert.True(run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_CHARGE_THROUGH_CARGO)));
			Assert.Equal("pay.pack.201.1", SdkforWin.GoodsID);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void TheMainScreensMonthCardOfferBuysTheCardFromTheStore()
	{
		FreshStart();
		using (GameRun run = new GameRun(Offer(2001)))
		{
			Engine.Exceptions.Clear();
			TapOffer(run, 2001);
			PayMonthRewardUI card = UnityEngine.Object.FindObjectOfType<PayMonthRewardUI>();
			// The month card's total gold shows as 9,300, the same as on its pay screen page.
			Assert.Equal("9,300", card.TotalGoldLabel.text);

			Tap(card.transform.Find("PayBtn").gameObject);
			Assert.True(run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_CHARGE_THROUGH_CARGO)));
			Assert.Equal("pay.month.202.1", SdkforWin.GoodsID);
			Tap(card.transform.Find("CloseBtn").gameObject);
			Assert.False(card.gameObject.activeSelf);
			Assert.Empty(Engine.Exceptions);
		}
	}

	/// <summary>
	/// A promotion (S2C_PROMOTE_PAY) begun today, with its rewards' states as id, state pairs.
	/// </summary>
	static S2CPromotePay Promotion(int id, float condValue, params int[] rewardStates)
	{
		S2CPromotePay promotion = new S2CPromotePay();
		promotion.promotePayId = id;
		promotion.condValue = condValue;
		// The start date is today at midnight by the server's clock, so the promotion is running
		// when pushed.
		promotion.beginDate = Game.FormatTime(Game.GetServerTimeSeconds(), "yyyy/MM/dd") + " 00:00:00";
		// Values are taken in pairs: (10101, 0, 10102, 0) gives reward 10101 state 0 and reward
		// 10102 state 0. An odd last value has no partner and is skipped.
		for (int i = 0; i + 1 < rewardStates.Length; i += 2)
		{
			S2CPromotePayReward reward = new S2CPromotePayReward();
			reward.rewardId = rewardStates[i];
			reward.state = rewardStates[i + 1];
			promotion.rewards.Add(reward);
		}
		return promotion;
	}

	/// <summary>
	/// The tests use type 1 with a goodsId for a purchase, type 2 with a cost for a spend, and type
	/// 3 for the plan bought.
	/// </summary>
	static S2CPromotePayCond Progress(int type, string goodsId, float cost)
	{
		S2CPromotePayCond progress = new S2CPromotePayCond();
		progress.type = type;
		progress.goodsId = goodsId;
		progress.cost = cost;
		return progress;
	}

	/// <summary>
	/// The main screen's promotion button opens the pay activity panel.
	/// </summary>
	static PayActivityPanel OpenPromotions()
	{
		Tap(PromotePay.Instance.Btn);
		// Read straight after the tap with no frames run, so the panel must be set by the click
		// itself.
		return PayActivityPanel.Instance;
	}

	static PayActivityPanelEntry[] Rows(MonoBehaviour panel)
	{
		List<PayActivityPanelEntry> rows = new List<PayActivityPanelEntry>(panel.GetComponentsInChildren<PayActivityPanelEntry>());
		// Sorted by GameObject name with ordinal comparison, so the order does not depend on the
		// hierarchy; ordinally "10" sorts before "2".
		rows.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		return rows.ToArray();
	}

	[Fact]
	public void ContinuousPayShowsTodaysProgressAndClaimsTheDay()
	{
		FreshStart();
		using (GameRun run = new GameRun("{" + Answer(50301, 50301, "PBIntKeyValue", "{ \"key\": 101, \"value\": 10101 }") + "}"))
		{
			Engine.Exceptions.Clear();
			// 106 runs on server 2 only: the client keeps 101 alone.
			run.Push(S2C_ActionEnumEnum.S2C_PROMOTE_PAY, Promotion(106, 0));
			Push(run, S2C_ActionEnumEnum.S2C_PROMOTE_PAY, Promotion(101, 0, 10101, 0, 10102, 0, 10103, 0, 10104, 0), () => Game.PayMsg.PromotePayNew.Count > 0);
			Assert.Equal(101, Assert.Single(Game.PayMsg.PromotePayNew).promotePayId);
			PayActivityPanel panel = OpenPromotions();
			Assert.Equal("Continuous pay", panel.ActivityTiltleLab.text);
			Assert.True(run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_PROMOTE_PAY_READ)));
			// Opening the panel sends a read request naming the promotion shown.
			Assert.Equal(101, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_PROMOTE_PAY_READ).value);
			PayActivityPanelEntry[] days = Rows(panel.continuousPanel);
			Assert.Equal(3, days.Length);
			Assert.Equal("$0.00/[9BFF7C]4.99", days[0].NeedLabel.text);
			Assert.Equal("Not started", days[1].FunBtnLabel.text);
			// The rewards are items: the plane and carrier icons are hidden.
			Assert.False(UICamera.Click(panel.continuousPanel.Continuous_RewardPlaneIcon.gameObject));
			Assert.False(UICamera.Click(panel.continuousPanel.Continuous_RewardCVIcon.gameObject));

			// A purchase of pay.gold.102.1 fills the first day: $0.00 becomes $4.99 of 4.99, and
			// its button turns to Claim.
			Push(run, S2C_ActionEnumEnum.S2C_PROMOTE_PAY_COND_CHANGE, Progress(1, "pay.gold.102.1", 0), () => days[0].NeedLabel.text == "[9BFF7C]$4.99/[9BFF7C]4.99");
			Assert.Equal("Claim", days[0].FunBtnLabel.text);

			Tap(days[0].FunBtn.gameObject);
			Assert.True(run.RunUntil(() => days[0].FinishLabel.gameObject.activeSelf));
			PBIntKeyValue asked = run.Request<PBIntKeyValue>(C2S_ActionEnumEnum.C2S_GET_PROMOTE_PAY_REWARD);
			Assert.Equal(101, asked.key);
			Assert.Equal(10101, asked.value);
			// After the claim, the first reward's state is 2 and the row shows Claimed.
			Assert.Equal(2, Game.PayMsg.PromotePayNew[0].rewards[0].state);
			Assert.Equal("Claimed", days[0].FinishLabel.text);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void ConsumeAndTotalPayRowsFollowTheServersProgress()
	{
		FreshStart();
		using (GameRun run = new GameRun())
		{
			Engine.Exceptions.Clear();
			run.Push(S2C_ActionEnumEnum.S2C_PROMOTE_PAY, Promotion(104, 0, 10401, 0, 10402, 0));
			// Pushed after 104, the consume promotion 102 starts at 150 and is the one the panel
			// opens on.
			Push(run, S2C_ActionEnumEnum.S2C_PROMOTE_PAY, Promotion(102, 150, 10201, 0, 10202, 0), () => Game.PayMsg.PromotePayNew.Count == 2);
			PayActivityPanel panel = OpenPromotions();
			Assert.Equal("Consume", panel.ActivityTiltleLab.text);
			PayActivityPanelEntry[] costs = Rows(panel.consumePanel);
			// 150 against 100 is reached and claimable; 150 against 500 is not, so the button
			// leads to the store.
			Assert.Equal("[9BFF7C]150/[9BFF7C]100", costs[0].NeedLabel.text);
			Assert.Equal("Claim", costs[0].FunBtnLabel.text);
			Assert.Equal("150/[9BFF7C]500", costs[1].NeedLabel.text);
			Assert.Equal("Go to store", costs[1].FunBtnLabel.text);
			// A spend of 400 raises 150 to 550, past 500, so the second row turns to Claim too.
			Push(run, S2C_ActionEnumEnum.S2C_PROMOTE_PAY_COND_CHANGE, Progress(2, null, 400), () => costs[1].NeedLabel.text == "[9BFF7C]550/[9BFF7C]500");
			Assert.Equal("Claim", costs[1].FunBtnLabel.text);

			Tap(panel.Btn2);
			Assert.Equal("Total pay", panel.ActivityTiltleLab.text);
			PayActivityPanelEntry[] totals = Rows(panel.totalPayPanel);
			Assert.Equal("$0.00/[9BFF7C]4.99", totals[0].NeedLabel.text);
			Push(run, S2C_ActionEnumEnum.S2C_PROMOTE_PAY_COND_CHANGE, Progress(1, "pay.gold.102.1", 0), () => totals[0].NeedLabel.text == "[9BFF7C]$4.99/[9BFF7C]4.99");
			// The second total pay row shows the same $4.99 against its 14.97 target.
			Assert.Equal("$4.99/[9BFF7C]14.97", totals[1].NeedLabel.text);
			// A spend on the consume promotion leaves the total pay rows as they are.
			Push(run, S2C_ActionEnumEnum.S2C_PROMOTE_PAY_COND_CHANGE, Progress(2, null, 50), () => Game.PayMsg.PromotePayNew.Find(p => p.promotePayId == 102).condValue == 600);
			Assert.Equal("[9BFF7C]$4.99/[9BFF7C]4.99", totals[0].NeedLabel.text);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void CostRankShowsMyRankAndTheRanking()
	{
		FreshStart();
		// The world answers 50305 with 3 and 50306 with a ranking of three players, the player
		// third with 250.
		string rank = "{" + Answer(50305, 50305, "PBInt", "{ \"value\": 3 }") + "," + Answer(50306, 50306, "S2CCommonRanking",
			"{ \"selfRank\": 3, \"selfData\": { \"value\": 250 }, \"ranking\": [ { \"role_name\": \"Ann\", \"aliance_tag\": \"AA\", \"value\": 900 },"
			+ " { \"role_name\": \"Bob\", \"value\": 600 }, { \"role_name\": \"Harbour\", \"value\": 250 } ] }") + "}";
		using (GameRun run = new GameRun(rank))
		{
			Engine.Exceptions.Clear();
			Push(run, S2C_ActionEnumEnum.S2C_PROMOTE_PAY, Promotion(105, 250, 10501, 1, 10502, 0), () => Game.PayMsg.PromotePayNew.Count > 0);
			PayActivityPanel panel = OpenPromotions();
			Assert.Equal("Cost rank", panel.ActivityTiltleLab.text);
			// The label must match exactly, including the full-width colon.
			Assert.True(run.RunUntil(() => panel.consumePanel_2.Consume_2_MyRankLab.text == "My rank：3"));
			Assert.Equal(105, run.Request<PBInt>(C2S_ActionEnumEnum.C2S_COST_PROMOTE_PAY_RANK).value);

			Tap(panel.consumePanel_2.ClickRankLab.gameObject);
			PayActivityCostRankPanel ranking = UnityEngine.Object.FindObjectOfType<PayActivityCostRankPanel>();
			Assert.True(run.RunUntil(() => ranking.MyRankLabel.text == "3"));
			Assert.Equal("250", ranking.MyCostLabel.text);
			PayActivityCostRankItem[] rows = ranking.ListTable.GetComponentsInChildren<PayActivityCostRankItem>();
			Assert.Equal(3, rows.Length);
			Assert.Equal("(AA)Ann", rows[0].NameLabel.text);
			Assert.Equal("2", rows[1].RankLabel.text);
			Assert.Equal("250", rows[2].CostLabel.text);
			Tap(ranking.transform.Find("CloseBtn").gameObject);
			Assert.False(ranking.gameObject.activeSelf);

			// The rewards are items, so both icons are hidden and take no tap.
			Assert.False(UICamera.Click(panel.consumePanel_2.Consume_2_RewardPlaneIcon.gameObject));
			Assert.False(UICamera.Click(panel.consumePanel_2.Consume_2_RewardCVIcon.gameObject));
			// The page's claim button asks for its claim row's reward.
			Tap(panel.consumePanel_2.Consume_2_RewardItemBtn.gameObject);
			PBIntKeyValue claim = run.Request<PBIntKeyValue>(C2S_ActionEnumEnum.C2S_GET_PROMOTE_PAY_REWARD);
			Assert.Equal(105, claim.key);
			// The claim asks for reward 10504 of promotion 105.
			Assert.Equal(10504, claim.value);

			// With the store built (role data 126), the go-to-store button opens the store.
			PBRoleData store = new PBRoleData();
			// Role data 126 with value 1 is pushed, and the wait ends once the client holds that
			// key.
			store.type = 126;
			store.value = 1;
			Push(run, S2C_ActionEnumEnum.S2C_DATA_COUNT_RESP, store, () => Singleton<Game>.Instance.RoleData.ContainsKey(126));
			Tap(panel.consumePanel_2.transform.Find("GoToStoreBtn").gameObject);
			// The go-to-store button puts the store on top of the panel stack.
			Assert.IsType<StoreUI>(WorldUIMain.Instance.uiPanelStack.Peek().MyComp);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void CostRankWithOnlyItsFirstTierReportedShowsThatTierReached()
	{
		FreshStart();
		using (GameRun run = new GameRun())
		{
			Engine.Exceptions.Clear();
			// Only reward 10501, with state 1, is reported.
			Push(run, S2C_ActionEnumEnum.S2C_PROMOTE_PAY, Promotion(105, 250, 10501, 1), () => Game.PayMsg.PromotePayNew.Count > 0);
			PayActivityPanel panel = OpenPromotions();
			Assert.Equal("Cost rank", panel.ActivityTiltleLab.text);
			// A slider value of 1 is the panel's full mark for that tier.
			Assert.Equal(1f, panel.consumePanel_2.ConsumeSlider.value);
			Assert.Empty(Engine.Exceptions);
		}
	}

	[Fact]
	public void TheInvestPlanNeedsItsGoldThenUnlocksTheFundByCityLevel()
	{
		FreshStart();
		// The server marks the plan bought (condition type 3) when it sells it.
		using (GameRun run = new GameRun("{" + Answer(50309, 50302, "S2CPromotePayCond", "{ \"type\": 3 }") + "}"))
		{
			Engine.Exceptions.Clear();
			Push(run, S2C_ActionEnumEnum.S2C_PROMOTE_PAY, Promotion(103, 0, 10301, 0, 10302, 0), () => Game.PayMsg.PromotePayNew.Count > 0);
			PayAcitivityInvestPlanPanel invest = OpenPromotions().investPlanPanel;
			Assert.Equal("1000", invest.FunBtnMontyLab.text);
			PayActivityPanelEntry[] funds = Rows(invest);
			Assert.Equal("500", funds[0].GoldNumLab.text);
			// The second fund's finish label shows before the plan is bought.
			Assert.True(funds[1].FinishLabel.gameObject.activeSelf);

			// 500 gold is not enough: nothing is bought.
			Tap(invest.FunBtn);
			// Assert.False on RunUntil shows no buy request went out within 100 frames.
			Assert.False(run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_BUY_INVEST_PROMOTE), 100));

			// With 1500 gold, and no confirmation asked (role data 209 is 0), the plan is bought.
			PBLongKeyValue gold = new PBLongKeyValue();
			gold.value = 1500;
			Push(run, S2C_ActionEnumEnum.S2C_GOLD_RESP, gold, () => Singleton<Game>.Instance.ClientRoleInfo.gold == 1500);
			PBRoleData noConfirm = new PBRoleData();
			// Type 209 is pushed with its value left at 0, and the wait is on the key existing,
			// not on a value.
			noConfirm.type = 209;
			Push(run, S2C_ActionEnumEnum.S2C_DATA_COUNT_RESP, noConfirm, () => Singleton<Game>.Instance.RoleData.ContainsKey(209));
			Tap(invest.FunBtn);
			// The buy button hides once the plan is bought, and both funds then show Claim.
			Assert.True(run.RunUntil(() => !invest.FunBtn.activeSelf));
			Assert.True(run.RunUntil(() => run.Sent(C2S_ActionEnumEnum.C2S_BUY_INVEST_PROMOTE)));
			Assert.Equal("Claim", funds[0].FunBtnLabel.text);
			Assert.Equal("Claim", funds[1].FunBtnLabel.text);

			// The plan's pay button opens the pay screen over the promotions.
			Tap(invest.transform.Find("ToPayBtn").gameObject);
			// The pay screen goes on top of the panel stack, over the promotions.
			Assert.IsType<PayUIS>(WorldUIMain.Instance.uiPanelStack.Peek().MyComp);
			Assert.Empty(Engine.Exceptions);
		}
	}
}
