/*
 * Keeps one billing helper alive across scenes and fills the shared DynamicPrices table with store
 * prices. Start only begins Google billing setup. Once the manager raises billingSupportedEvent,
 * QueryProducts asks for six product ids and writes each returned price, prefixed by currencycode,
 * into a fixed slot. Until that callback runs, other code reading DynamicPrices sees the defaults.
 * Handlers are attached in OnEnable and removed in OnDisable, so a disabled helper ignores billing
 * results.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Prime31;

public class G2WIAPHelper : MonoBehaviour 
{
	#region Variables
	/// <summary>
	/// Set by the first helper to wake. Any later copy destroys itself in Awake, so only one helper
	/// keeps the reference.
	/// </summary>
	static G2WIAPHelper instance;
	/// <summary>
	/// These defaults stay until the store answers. QueryProducts overwrites slots 0 to 5 by
	/// product id, so a slot keeps its default when its product is absent from the reply.
	/// </summary>
	public static string[] DynamicPrices = {"$0.99","$0.99","$1.99","$5.99","$14.99","$11.99"};
	/// <summary>
	/// Put in front of every fetched price. For example, an empty code with "1.99" gives "1.99".
	/// </summary>
	public static string currencycode = string.Empty;
	#endregion

	public static string[] IAP_ProductID = 
	{
				"car1",
				"car2",
				"car3",
				"car4",
				"car5",
				"car6",
				"car7",
				"car8",
				"car9",
				"car10",
				"car11",
				"car12",
				"car13",
				"car14",
				"car15",
				"car16",
				"car17",
				"car18",
				"car19",
				"car20",
				"car21"
	};

	#region Unity Methods
	void Awake() 
	{
		// A second helper arriving with a later scene removes its whole object and returns before
		// claiming the instance.
		if(instance!=null)
		{
			Destroy(this.gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(this.gameObject);
	}
	
	void OnEnable()
	{
			GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
			GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
	}
	void OnDisable()
	{
			GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
			GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
	}
	void Start () 
	{
			GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
	}

	private void billingSupportedEvent()
	{
			Debug.Log("billingSupportedEvent");
			QueryProducts();
	}

	private void QueryProducts()
	{
			string[] skus = new string[6] {"com.ralnovan.ft.coinpack1","com.ralnovan.ft.coinpack2","com.ralnovan.ft.coinpack3","com.ralnovan.ft.coinpack4","com.ralnovan.ft.noads","com.ralnovan.unloackalltruckcoinpack1"};

			// The same id array is passed for both product lists. The callback gets the returned
			// products, or null.
			IAP.requestProductData(skus, skus, delegate(List<IAPProduct> productList)
			                       {
				Utils.logObject(productList);
				if (productList != null)
				{
					Debug.Log("Products List Count: " + productList.Count);

					for (int i = 0; i < productList.Count; i++)
					{
						// Ids are matched exactly. An id not listed falls to default and changes
						// no slot. A repeated id overwrites its slot with the later price.
						switch (productList[i].productId) 
						{
						case "com.ralnovan.ft.noads":
							DynamicPrices[0] = currencycode+productList[i].price;
							break;
						case "com.ralnovan.ft.coinpack1":
							DynamicPrices[1] = currencycode+productList[i].price;
							break;
						case "com.ralnovan.ft.coinpack2":
							DynamicPrices[2] = currencycode+productList[i].price;
							break;
						case "com.ralnovan.ft.coinpack3":
							DynamicPrices[3] = currencycode+productList[i].price;
							break;
						case "com.ralnovan.ft.coinpack4":
							DynamicPrices[4] = currencycode+productList[i].price;
							break;
						case "com.ralnovan.unloackalltruckcoinpack1":
							DynamicPrices[5] = currencycode+productList[i].price;
							break;
						default :
							break;
						}

						Debug.Log("Product name :  " + productList[i].title + " Product ID : "+ productList[i].productId + " Product price : "+ productList[i].price + i);
					}
				}
				else
				{
			    	Debug.Log("Product List Null!");                        
				}
			});
	}

	private void billingNotSupportedEvent(string error)
	{
			Debug.Log("billingNotSupportedEvent: " + error);
	}

	void Update () 
	{
		
	}

	#endregion

	#region Helper Methods

	#endregion
}
