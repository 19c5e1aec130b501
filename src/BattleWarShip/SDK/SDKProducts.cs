/*
 * Turns store product-catalog messages into lists of SDKProducts, with prices kept in millionths
 * of the currency unit. FromGoogleIabMessage expects one JSON array whose elements carry all five
 * keys, while FromAppleIapMessage expects '|'-separated JSON objects whose keys are each optional.
 * Both parsers catch any exception and return whatever items were built before it, possibly an
 * empty list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace BattleWarShip.SDK
{
	public class SDKProducts
	{
		public string ProductId { get; set; }

		public string Title { get; set; }

		public string Description { get; set; }

		public string PriceCurrencyCode { get; set; }

		public long Price_Micros { get; set; }

		public string FormattedPrice { get; set; }

		public static List<SDKProducts> FromGoogleIabMessage(string message)
		{
			// The literal title text is rewritten before parsing, so any Title containing it
			// reaches callers with '*' where the ':' was.
			string text = message.Replace("Warships: Naval Empires", "Warships* Naval Empires");
			// Encoding to UTF-8 and back gives an equal string, except that unpaired surrogates
			// become U+FFFD.
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
			string text2 = System.Text.Encoding.UTF8.GetString(bytes);
			List<SDKProducts> list = new List<SDKProducts>();
			try
			{
				// An exception at any element, such as a missing key or wrong type, stops the
				// loop; items added earlier are still returned.
				JsonData jsonData = JsonMapper.ToObject(text2);
				GameDebug.Log("------------ FromGoogleIabMessage------jsonArray to string==" + jsonData.ToString(), "MyDebug=");
				GameDebug.Log("------------ FromGoogleIabMessage------jsonArray.Count==" + jsonData.Count, "MyDebug=");
				for (int i = 0; i < jsonData.Count; i++)
				{
					GameDebug.Log("------------ FromGoogleIabMessage------jsonArray[i]==" + jsonData[i].ToString(), "MyDebug=");
					SDKProducts item = new SDKProducts
					{
						ProductId = (string)jsonData[i]["productId"],
						Title = (string)jsonData[i]["title"],
						Description = (string)jsonData[i]["description"],
						PriceCurrencyCode = (string)jsonData[i]["price_currency_code"]
					};
					// Google already sends micros, so they are stored unscaled; if the value is
					// neither long nor int, Price_Micros stays 0.
					if (jsonData[i]["price_amount_micros"].IsLong)
					{
						item.Price_Micros = (long)jsonData[i]["price_amount_micros"];
					}
					else if (jsonData[i]["price_amount_micros"].IsInt)
					{
						item.Price_Micros = (int)jsonData[i]["price_amount_micros"];
					}
					item.FormattedPrice = (string)jsonData[i]["price"];
					list.Add(item);
				}
			}
			catch (Exception ex)
			{
				GameDebug.Log("------------ Failed to parse products info==" + ex.Message, "MyDebug=");
				// The failure is also sent to logPayState with code "-999", but only when the SDK
				// instance exists.
				if ((bool)SpecialWarShips_SDK.Instance)
				{
					SpecialWarShips_SDK.Instance.logPayState(Singleton<Game>.Instance.ClientRoleInfo.role_id + string.Empty, "-999", "SkusDetail Failed", string.Empty, ex.Message);
				}
			}
			return list;
		}

		public static List<SDKProducts> FromAppleIapMessage(string message)
		{
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(message);
			string text = System.Text.Encoding.UTF8.GetString(bytes);
			List<SDKProducts> list = new List<SDKProducts>();
			try
			{
				// Empty segments from leading, trailing or doubled '|' separators are skipped
				// rather than parsed.
				string[] array = text.Split('|');
				for (int i = 0; i < array.Length; i++)
				{
					if (string.IsNullOrEmpty(array[i]))
					{
						continue;
					}
					JsonData jsonData = JsonMapper.ToObject(array[i]);
					SDKProducts sDKProducts = new SDKProducts();
					// Each absent key leaves its property null or 0, and PriceCurrencyCode is
					// never set by this parser.
					if (((IDictionary)jsonData).Contains("productIdentifier"))
					{
						sDKProducts.ProductId = (string)jsonData["productIdentifier"];
					}
					if (((IDictionary)jsonData).Contains("localizedTitle"))
					{
						sDKProducts.Title = (string)jsonData["localizedTitle"];
					}
					if (((IDictionary)jsonData).Contains("localizedDescription"))
					{
						sDKProducts.Description = (string)jsonData["localizedDescription"];
					}
					if (((IDictionary)jsonData).Contains("price"))
					{
						if (jsonData["price"].IsLong)
						{
							sDKProducts.Price_Micros = (long)jsonData["price"];
						}
						else if (jsonData["price"].IsInt)
						{
							// A whole-unit int is scaled to micros, e.g. 5 becomes 5000000.
							sDKProducts.Price_Micros = (int)jsonData["price"] * 1000000L;
						}
						else
						{
							// Fractional prices are rounded to two decimals, scaled and truncated
							// toward zero, e.g. 1.5 becomes 1500000.
							sDKProducts.Price_Micros = (long)(Math.Round((double)jsonData["price"], 2) * 1000000.0);
						}
					}
					if (((IDictionary)jsonData).Contains("formattedPrice"))
					{
						sDKProducts.FormattedPrice = (string)jsonData["formattedPrice"];
					}
					GameDebug.Log("newPro.ProductId==" + sDKProducts.ProductId + ", newPro.title==" + sDKProducts.Title + ", Description=" + sDKProducts.Description + ", PriceCurrencyCode=" + sDKProducts.PriceCurrencyCode + ", Price_Micros==" + sDKProducts.Price_Micros + ", FormattedPrice=" + sDKProducts.FormattedPrice, "MyDebug=");
					list.Add(sDKProducts);
				}
			}
			catch (Exception ex)
			{
				// Unlike the Google parser, failures here are only logged, not reported through
				// logPayState.
				Debug.LogError("------------ Failed to parse products info: " + ex.Message);
			}
			return list;
		}

		public string GetProductId()
		{
			return ProductId;
		}

		public string GetTitle()
		{
			return Title;
		}

		public string GetDescription()
		{
			return Description;
		}

		public string GetPriceCurrencyCode()
		{
			return PriceCurrencyCode;
		}

		public string GetFormattedPrice()
		{
			return FormattedPrice;
		}

		public long GetPrice_Micros()
		{
			return Price_Micros;
		}
	}
}
