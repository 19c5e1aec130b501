// Stand-in for the store's billing service (Google Play billing), which the game reaches on a phone
// through its Android plugin (the ".sdk.GooglePay" class SDKManager calls: init, checkProducts, pay)
// and which answers through the plugin's Unity messages to the object init named ("Global").
// - checkProducts answers OnProductListBack with the products of the ids asked that the store was
//   given (AddProduct), as the store's JSON list; none are given by default.
// - pay answers unpaid: OnResultCode "1" (the player backed out of the store's dialog), and nothing
//   is bought. Only a test's own call, SetPaid(productId), makes the next purchase of that product
//   paid (once): the store then answers OnBuySuccessBack "productId|purchaseData|signature|payload"
//   and, once the purchase is consumed, OnConsumSuccessBack with the same. Nothing is signed (no
//   key): the signature is empty, and the game's verify server decides.
// Answers come at once, in the caller's frame.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class StoreBilling
{
	private class Product
	{
		public string ProductId;
		public string Title;
		public string Description;
		public long PriceMicros;
		public string FormattedPrice;
		public string CurrencyCode;
	}

	private static string _CallbackObject = string.Empty;
	private static readonly Dictionary<string, Product> _Products = new Dictionary<string, Product>();
	private static readonly Dictionary<string, int> _PaidCounts = new Dictionary<string, int>();
	private static int _OrderCount = 0;

	/// <summary>
	/// The plugin's static methods, as the Java bridge calls them by name.
	/// </summary>
	public static void CallStatic(string method, params object[] args)
	{
		switch (method)
		{
			case "init":
				_CallbackObject = Arg(args, 0);
				break;
			case "checkProducts":
				CheckProducts(Arg(args, 0));
				break;
			case "pay":
				Pay(Arg(args, 0), Arg(args, 1));
				break;
			default:
				Debug.Log("StoreBilling: no " + method + " in the billing plugin");
				break;
		}
	}

	/// <summary>
	/// A product the store sells (as its console lists it).
	/// </summary>
	public static void AddProduct(string productId, string title, string description, long priceMicros, string formattedPrice, string currencyCode)
	{
		Product product = new Product();
		product.ProductId = productId;
		product.Title = title;
		product.Description = description;
		product.PriceMicros = priceMicros;
		product.FormattedPrice = formattedPrice;
		product.CurrencyCode = currencyCode;
		_Products[productId] = product;
	}

	/// <summary>
	/// A test's own call: the next purchase of productId is paid.
	/// </summary>
	public static void SetPaid(string productId)
	{
		int count;
		_PaidCounts.TryGetValue(productId, out count);
		_PaidCounts[productId] = count + 1;
	}

	/// <summary>
	/// productIds as the game sends them: "id|id|...".
	/// </summary>
	private static void CheckProducts(string productIds)
	{
		StringBuilder json = new StringBuilder("[");
		bool first = true;
		foreach (string id in productIds.Split('|'))
		{
			Product product;
			if (id.Length == 0 || !_Products.TryGetValue(id, out product))
			{
				continue;
			}
			if (!first)
			{
				json.Append(',');
			}
			first = false;
			json.Append("{\"productId\":").Append(Quote(product.ProductId));
			json.Append(",\"type\":\"inapp\"");
			json.Append(",\"price\":").Append(Quote(product.FormattedPrice));
			json.Append(",\"price_amount_micros\":").Append(product.PriceMicros);
			json.Append(",\"price_currency_code\":").Append(Quote(product.CurrencyCode));
			json.Append(",\"title\":").Append(Quote(product.Title));
			json.Append(",\"description\":").Append(Quote(product.Description));
			json.Append('}');
		}
		json.Append(']');
		Send("OnProductListBack", json.ToString());
	}

	private static void Pay(string productId, string payload)
	{
		int count;
		if (!_PaidCounts.TryGetValue(productId, out count) || count <= 0)
		{
			Send("OnResultCode", "1");
			return;
		}
		if (count == 1)
		{
			_PaidCounts.Remove(productId);
		}
		else
		{
			_PaidCounts[productId] = count - 1;
		}

		_OrderCount++;
		string orderId = "GPA.0000-0000-0000-" + _OrderCount.ToString("D5");
		StringBuilder data = new StringBuilder("{");
		data.Append("\"orderId\":").Append(Quote(orderId));
		data.Append(",\"productId\":").Append(Quote(productId));
		data.Append(",\"purchaseTime\":").Append(System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
		data.Append(",\"purchaseState\":0");
		data.Append(",\"developerPayload\":").Append(Quote(payload));
		data.Append(",\"purchaseToken\":").Append(Quote("token." + _OrderCount));
		data.Append('}');

		string purchase = productId + "|" + data.ToString() + "|" + string.Empty + "|" + payload;
		Send("OnBuySuccessBack", purchase);
		Send("OnConsumSuccessBack", purchase);
	}

	private static void Send(string method, string message)
	{
		GameObject target = GameObject.Find(_CallbackObject);
		if (target == null)
		{
			Debug.Log("StoreBilling: no object \"" + _CallbackObject + "\" for " + method);
			return;
		}
		target.SendMessage(method, message, SendMessageOptions.DontRequireReceiver);
	}

	private static string Arg(object[] args, int index)
	{
		if (args == null || index >= args.Length || args[index] == null)
		{
			return string.Empty;
		}
		return args[index].ToString();
	}

	private static string Quote(string text)
	{
		StringBuilder quoted = new StringBuilder("\"");
		foreach (char c in text ?? string.Empty)
		{
			if (c == '"' || c == '\\')
			{
				quoted.Append('\\');
			}
			quoted.Append(c);
		}
		return quoted.Append('"').ToString();
	}
}
