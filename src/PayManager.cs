/*
 * Bridges the game to a native Android billing object. Initail creates it with the list of product
 * SKUs, UnityToAndroid asks it to buy one, and string callbacks report purchase results and
 * localized prices. A successful purchase is forwarded to the server as a GoogleBuyItem, and when
 * the server confirms a consume message the purchase token is passed back to the native object to
 * consume it. Store price strings replace the default tables, keyed by pack id, through
 * SetPriceInfo.
 */
using UnityEngine;
using System.Collections.Generic;
using Pk2Proto;



public class PayManager : MonoBehaviour ,IGameMessageReceiver{

	/// <summary>
	/// Default display prices used until GetSkuDetails replaces them; keys 1 to 6 are gem packs and
	/// 7 to 9 coin packs, matching SetPriceInfo.
	/// </summary>
	public Dictionary <uint,string> GemPackPriceInfo = new Dictionary<uint, string>
	{
		{1,"$1.99" },
		{2,"$4.99"},
		{3,"$9.99"},
		{4,"$19.99"},
		{5,"$49.99"},
		{6,"$99.99"},
		{7,"$1.99" },
		{8,"$4.99"},
		{9,"$19.99"}
	};

	/// <summary>
	/// Gift pack ids here are the same ones GetPackageSku maps back to SKUs.
	/// </summary>
	public Dictionary<uint,string> GiftPackPriceInfo = new Dictionary<uint, string>
	{
		{10001,"US$6.99"},
		{20001,"US$6.99"},
		{20002,"US$6.99"},
		{30001,"US$6.99"},
		{30002,"US$6.99"},
		{30003,"US$6.99"},
		{30004,"US$6.99"}
	};


	AndroidJavaObject payObject;

	static PayManager instance;

	/// <summary>
	/// Semicolon-separated SKU list handed to the native object; each name here has a case in
	/// SetPriceInfo.
	/// </summary>
	string skus= "gempack_1;gempack_2;gempack_3;gempack_4;gempack_5;gempack_6;coinpack_1;coinpack_2;coinpack_3;package_1;package_daily;package_daily2;package_cycle;package_cycle1;package_cycle2;package_cycle3";

	public static PayManager Instance{
		get{ 
			if(instance==null)
			{
				GameObject go = new GameObject ("GoogleBillingSDK");
				DontDestroyOnLoad (go);
				instance = go.AddComponent<PayManager> ();
			}
			return instance;
		}
	}

	public void Initail()
	{
		// In the editor payObject stays null, so UnityToAndroid does nothing.
		if (Application.isEditor) {
			return;
		}

		
		AndroidJavaClass jo=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity= jo.GetStatic<AndroidJavaObject>("currentActivity");
		if(currentActivity==null){
			Debug.LogError("获得不到JAVA对象");
			return;
		}

		payObject=new AndroidJavaObject("com.evlano.perfectkick2.Pk2Pay");

		if(payObject==null){
			Debug.LogError("获得不到JAVA对象Payd对象");
			return;
		}
		Debug.LogError("intail    paymanager::::");
		payObject.Call("Intail",currentActivity,skus,string.Empty);
		Debug.LogError("intail    calll end::::");
	}

	public void UnityToAndroid(string buykey) {
		Debug.LogError ("faqizhifu2");
		if (payObject != null) {
			payObject.Call ("Pay", buykey);
		}
	}

	/// <summary>
	/// Expects fields separated by semicolons: a status, then on success the SKU, signature and
	/// signed data at indexes 1 to 3; a failure status is ignored here.
	/// </summary>
	public void GooglePayResultMessgae(string message)
	{
		Debug.LogError ("shoudao    "+message);
		var info = message.Split (';');
		if (info [0] == "Faild") {
		} else if (info [0] == "Success") {
			var item = new GoogleBuyItem ();
			item.Sku = info [1];
			item.Signture = info [2];
			item.SigntureData = info [3];
			Game.Instance.SendExternalMsg (item);
		}
	}

	public void GetSkuDetails(string details)
	{
		// Both tables are emptied first because Dictionary.Add throws on a key already present; a
		// SKU missing from the reply leaves its pack without a price.
		GemPackPriceInfo.Clear();
        GiftPackPriceInfo.Clear();

		Debug.LogError ("价格返回 ：  " + details);
		var dd=details.Split (';');
		if(dd[0]=="Successed"){
			Debug.LogError ("请求成功价格信息");
			// Reads entries after the status until the first empty one, such as the one after a
			// trailing semicolon.
			for(int i=1;i<dd.Length;i++){
				if (string.IsNullOrEmpty (dd [i])) {
					break;
				}
				// Splits each entry into SKU and price and rejoins the remaining parts without
				// commas, so the entry gempack_1,US$1.99 yields sku gempack_1 and price US$1.99.
				var d=dd[i].Split(',');
				var ss=string.Empty;
				for(int m=1;m<d.Length;m++){
                    ss = ss + d[m];
                   
				}
				SetPriceInfo(d[0],ss);
			}
		}
	}

	public void SetPriceInfo (string sku, string price1)
	{
        string price = GetCurrentPriceFormat(price1);

        switch (sku)
		{
			case "gempack_1":
				GemPackPriceInfo.Add (1,price);
				break;
			case "gempack_2":
				GemPackPriceInfo.Add (2,price);
				break;
			case "gempack_3":
				GemPackPriceInfo.Add (3,price);
				break;
			case "gempack_4":
				GemPackPriceInfo.Add (4,price);
				break;
			case "gempack_5":
				GemPackPriceInfo.Add (5,price);
				break;
			case "gempack_6":
				GemPackPriceInfo.Add (6,price);
				break;
			case "coinpack_1":
				GemPackPriceInfo.Add (7,price);
				break;
			case "coinpack_2":
				GemPackPriceInfo.Add (8,price);
				break;
			case "coinpack_3":
				GemPackPriceInfo.Add (9,price);
				break;
			case "package_1":
				GiftPackPriceInfo.Add (10001,price);
				break;
			case "package_daily":
				GiftPackPriceInfo.Add (20001,price);
				break;
			case "package_daily2":
				GiftPackPriceInfo.Add (20002,price);
				break;
			case "package_cycle":
				GiftPackPriceInfo.Add (30001,price);
				break;
			case "package_cycle1":
				GiftPackPriceInfo.Add (30002,price);
				break;
			case "package_cycle2":
				GiftPackPriceInfo.Add (30003,price);
				break;
			case "package_cycle3":
				GiftPackPriceInfo.Add (30004,price);
				break;
		}
	}

	public string GetPackageSku(uint packid)
	{
		switch (packid) {
			case 10001:
				return "package_1";
				
			case 20001:
				return "package_daily";

			case 20002:
				return "package_daily2";

			case 30001:
				return "package_cycle";

			case 30002:
				return "package_cycle1";

			case 30003:
				return "package_cycle2";

			case 30004:
				return "package_cycle3";

			default:
				return null;
		}
	}

    //获取完整货币符号+价格
    private string GetCurrentPriceFormat(string pack_price)
    {
        // Keeps only the one character before the first digit plus everything from that digit on:
        // for US$1.99 the first digit is at index 3, giving $1.99. A price that starts with a
        // digit or has no digit comes back unchanged.
        char[] pack_price_temp = pack_price.ToCharArray();
        int numIndex = 0;
        for (int i = 0; i < pack_price_temp.Length; i++)
        {
            bool Char = char.IsNumber(pack_price_temp[i]);
            if (Char)
            {
                numIndex = i;
                break;
            }
        }
        if (numIndex == 0)
        {
            return pack_price;
        }
        char item00 = pack_price_temp[numIndex - 1];
        string price2 = pack_price.Substring(numIndex);

        string price = item00 + price2;

        return price;
    }

	#region

	public void ReciveMessage (Google.Protobuf.IMessage message)
	{
		switch (message.OpCode()) {
		case OPCODE_GAME.OpGoogleConsumePurchase:
			Pk2Proto.GoogleConsumePurchase consumeRes = message as Pk2Proto.GoogleConsumePurchase;
			if (consumeRes.Succeeded) {
				Debug.LogError ("消耗物品： " + consumeRes.Token);
				payObject.Call ("ConsumeInAppPurchase", consumeRes.Token);
			}
			break;
		}
	}
	#endregion
  
}
