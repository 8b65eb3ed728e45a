/*
 * Loads the food order JSON into orderData, kept by the first instance, which persists across
 * scenes as dynamicData. LoadValues downloads the JSON when a connection is reported. With no
 * connection, or on a download error, it reads the bundled OrderedFoodData text instead. Both
 * paths end in Parse, which sets GameplayConstants.isDynamicOrderDataLoaded; since the download
 * finishes frames later, that flag shows when the data is ready.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;

public class FoodOrdersLoader : MonoBehaviour
{
	public static FoodOrdersLoader dynamicData;

	public JSONNode orderData;

	void Awake ()
	{
		if (dynamicData == null) {
			DontDestroyOnLoad (gameObject);
			dynamicData = this;
		} else if (dynamicData != this) {
			Destroy (gameObject);
		}
	}

	public void LoadValues ()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
			StartCoroutine (LoadValuesOnline ());
		else
			LoadOffline ();
	}

	IEnumerator LoadValuesOnline ()
	{
		WWW www = new WWW (RALVENIXGameConstants.FT_OrderData);
		yield return www;

		if (www.error == null) {
			Debug.Log ("Food orders GOING ONLINE!!!");
			Parse (www.text);
		} else {
			Debug.Log ("ERROR: " + www.error);
			LoadOffline ();
		}
	}

	public void LoadOffline ()
	{
		TextAsset res = (TextAsset)Resources.Load ("OrderedFoodData", typeof(TextAsset));
		Parse (res.text);
	}

	void Parse (string json)
	{
		orderData = JSON.Parse (json);
		GameplayConstants.isDynamicOrderDataLoaded = true;
	}
}
