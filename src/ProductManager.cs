/*
 * Maps purchase and redeem data to owned products and sends register and redeem requests.
 * CheckRestoreIAP passes each restored item id to AddProductByGoogleData. That method saves every
 * product named in the item's slots, persists the save once and reports whether the full game was
 * among them. SendRegister and SendRedeemCode build URLs from the escaped device id. Their
 * response handlers require status 200, valid JSON and a matching device id before calling
 * onSuccess.
 */
using SolvoVik.Utilities;
using Newtonsoft.Json;
using System;
using UnityEngine;
using Prime31;

public class ProductManager
{
	public static string DeviceId
	{
		get
		{
			return Singleton<SaveInfoManager>.Instance.DeviceId;
		}
	}

	/// <summary>
	/// On failure product stays FULL_GAME, so callers must check the return value. Enum.Parse also
	/// accepts numeric strings and comma-joined names.
	/// </summary>
	public static bool GetEnumProductByString(string productName, out EnumProduct product)
	{
		product = EnumProduct.FULL_GAME;
		try
		{
			product = (EnumProduct)Enum.Parse(typeof(EnumProduct), productName);
			return true;
		}
		catch
		{
			Debug.LogError("GetEnumProductByString productName ERROR: " + productName);
			return false;
		}
	}

	/// <summary>
	/// Returns true only when the name parses to FULL_GAME. Other valid products are still added
	/// but return false, and nothing is persisted here.
	/// </summary>
	public static bool SaveProductByProductName(string productName)
	{
		EnumProduct product;
		if (GetEnumProductByString(productName, out product))
		{
			Singleton<SaveInfoManager>.Instance.AddProduct(product, true);
			if (EnumProduct.FULL_GAME == product)
			{
				return true;
			}
		}

		return false;
	}

	public static void CheckRestoreIAP()
	{
		// The full-game result of each add is discarded, and each item triggers its own SaveGame.
		for (int ix = 0; ix < IAP.androidPurchasedItems.Count; ++ix)
		{
			Debug.Log("ANDROID Restore: " + IAP.androidPurchasedItems[ix].productId);
			AddProductByGoogleData(IAP.androidPurchasedItems[ix].productId);
		}
	}

	/// <summary>
	/// Each non-empty slot is saved on its own, so the result is true if any slot names FULL_GAME.
	/// SaveGame runs even when no slot was valid.
	/// </summary>
	public static bool AddProductByGoogleData(string IAPID)
	{
		bool hadFullGameProduct = false;
		IAPData iapData = Singleton<GoogleDataLinker>.Instance.IAPDataView.GetIAPData(IAPID);
		if (null == iapData)
		{
			Debug.LogError("AddProductByGoogleData IAPID ERROR: " + IAPID);
			return hadFullGameProduct;
		}

		if (!iapData.product_0.Equals(string.Empty))
		{
			if (SaveProductByProductName(iapData.product_0))
				hadFullGameProduct = true;
		}
		if (!iapData.product_1.Equals(string.Empty))
		{
			if (SaveProductByProductName(iapData.product_1))
				hadFullGameProduct = true;
		}
		if (!iapData.product_2.Equals(string.Empty))
		{
			if (SaveProductByProductName(iapData.product_2))
				hadFullGameProduct = true;
		}
		if (!iapData.product_3.Equals(string.Empty))
		{
			if (SaveProductByProductName(iapData.product_3))
				hadFullGameProduct = true;
		}
		if (!iapData.product_4.Equals(string.Empty))
		{
			if (SaveProductByProductName(iapData.product_4))
				hadFullGameProduct = true;
		}
		if (!iapData.product_5.Equals(string.Empty))
		{
			if (SaveProductByProductName(iapData.product_5))
				hadFullGameProduct = true;
		}
		if (!iapData.product_6.Equals(string.Empty))
		{
			if (SaveProductByProductName(iapData.product_6))
				hadFullGameProduct = true;
		}
		if (!iapData.product_7.Equals(string.Empty))
		{
			if (SaveProductByProductName(iapData.product_7))
				hadFullGameProduct = true;
		}
		if (!iapData.product_8.Equals(string.Empty))
		{
			if (SaveProductByProductName(iapData.product_8))
				hadFullGameProduct = true;
		}
		Singleton<SaveInfoManager>.Instance.SaveGame();

		return hadFullGameProduct;
	}

	public static void SendRegister(Action onSuccess, Action onFail)
	{
		var escapedDevice = DeviceId;
		var url = string.Format(ConstValue.REGISTER_LINK, WWW.EscapeURL(escapedDevice));
		Singleton<HttpManager>.Instance.SendRequest(
			new WWW(url),
			(statusCode, text) => { OnRegisterResponse(statusCode, text, onSuccess, onFail); });
	}

	public static void SendRedeemCode(string code, Action<RedeemResult> onSuccess, Action onFail)
	{
		var escapedDevice = DeviceId;
		var url = string.Format(ConstValue.REDEEM_EXCHANGE_LINK,
			WWW.EscapeURL(escapedDevice),
			WWW.EscapeURL(code));
		Singleton<HttpManager>.Instance.SendRequest(
			new WWW(url),
			(statusCode, text) => { OnRedeemResponse(statusCode, text, onSuccess, onFail); });
	}

	static void OnRedeemResponse(
		int statusCode, string text, Action<RedeemResult> onSuccess, Action onFail)
	{
		Debug.Log(string.Format("OnRedeemResponse: statusCude[{0}], {1}", statusCode, text));
		if (statusCode != 200)
		{
			onFail();
		}
		else
		{
			// Bad JSON or a null result throws into the catch. The try also covers onSuccess, so
			// an exception from that callback also calls onFail.
			try
			{
				var data = JsonConvert.DeserializeObject<RedeemResult>(text);

				var device = DeviceId;
				Debug.Log(string.Format(
					"OnRedeemResponse: Device[{0}], Result[{1}] [{2}]",
					device, data.Device, data.Items));

				// A response for a different device counts as a failure.
				if (device != data.Device)
				{
					onFail();
				}
				else
				{
					onSuccess(data);
				}
			}
			catch
			{
				onFail();
			}
		}
	}

	static void OnRegisterResponse(
		int statusCode, string text, Action onSuccess, Action onFail)
	{
		Debug.Log(string.Format("OnRegisterResponse: statusCude[{0}]", statusCode));
		if (statusCode != 200)
		{
			onFail();
		}
		else
		{
			try
			{
				var data = JsonConvert.DeserializeObject<RegisterResult>(text);

				var device = DeviceId;
				Debug.Log(string.Format(
					"OnRegisterResponse: Device[{0}], Result[{1}]",
					device, data.Device));

				if (device != data.Device)
				{
					onFail();
				}
				else
				{
					// The device and the returned token are escaped into the claim link, which
					// opens in the system browser before onSuccess runs.
					var escapedDevice = WWW.EscapeURL(data.Device);
					var escapedToken = WWW.EscapeURL(data.Token);
					var url = string.Format(
						ConstValue.REDEEM_CLAIM_LINK,
						escapedDevice, escapedToken);
					Application.OpenURL(url);
					onSuccess();
				}
			}
			catch
			{
				onFail();
			}
		}
	}
}

/// <summary>
/// Json.NET fills these properties by matching JSON field names, ignoring case by default.
/// </summary>
public class RegisterResult
{
	public string Device { get; set; }

	public string Token { get; set; }
}

public class RedeemResult
{
	public string Device { get; set; }

	public System.Collections.Generic.IList<string> Items { get; set; }
}
