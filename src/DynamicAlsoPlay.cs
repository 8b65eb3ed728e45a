/*
 * Fills four cross-promotion image tiles. If the network is reachable at start, it downloads a
 * JSON feed, then fetches each tile's image in turn and records that tile's click link and
 * campaign; if not, it shows the default sprites. The tap handlers open a tile's stored link and
 * log an analytics event, or show an alert when offline. A static flag reports whether the fetch
 * finished with a first image present.
 */
using UnityEngine;
using System.Collections;
using Prime31;
using UnityEngine.UI;

public class DynamicAlsoPlay : MonoBehaviour
{
	public RawImage alsoPlayImg01;
	public RawImage alsoPlayImg02;
	public RawImage alsoPlayImg03;
	public RawImage alsoPlayImg04;
	
	public string clickURL01, clickURL02, clickURL03, clickURL04;
	
	public string promo01, promo02, promo03, promo04;

	WWW imgLink01, imgLink02, imgLink03, imgLink04;
	
	/// <summary>
	/// Static, so every instance shares it; each Start resets it to false, and only a fetch that
	/// finishes with a first texture sets it true.
	/// </summary>
	public static bool bDataLoad;
	
	public Sprite defaultImage01;
	public Sprite defaultImage02;
	public Sprite defaultImage03;
	public Sprite defaultImage04;
	// Use this for initialization
	void Start ()
	{
		bDataLoad = false;
		// Reachability only says a network route exists, not that the request will succeed.
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			StartCoroutine(FetchPromoData_alsoplay());
		}	
		else
		{
			alsoPlayImg01.texture = defaultImage01.texture;
			alsoPlayImg02.texture = defaultImage02.texture;
			alsoPlayImg03.texture = defaultImage03.texture;
			alsoPlayImg04.texture = defaultImage04.texture;			
		}
	}

	public IEnumerator FetchPromoData_alsoplay()
	{
		WWW req = new WWW(RALVENIXGameConstants.dynamicDataLink);
		
		yield return req;
		
		// On a feed error nothing is assigned and the default sprites are not applied, so the
		// tiles keep the textures they already had.
		if (req.error == null)
		{
			// Expects result.more_games.one/two/three/four, each with image_url, click_url and
			// campaign. A missing key throws and ends the coroutine there.
			Hashtable reqData = (Hashtable) MiniJSON.jsonDecode(req.text);
			Hashtable result = reqData["result"] as Hashtable;

			Hashtable promo = result["more_games"] as Hashtable;
			
			Hashtable promoNo_1 = promo["one"] as Hashtable;
			
			// Each image download is awaited before the next tile starts, so the tiles fill one
			// after another. If an image fails, that tile keeps its current texture, but its click
			// URL and campaign are still stored.
			imgLink01 = new WWW (promoNo_1["image_url"].ToString());
			
			yield return imgLink01;
			
			if (imgLink01.error == null && imgLink01.texture != null)
			{
				alsoPlayImg01.texture = imgLink01.texture;
			}
		
			clickURL01 = promoNo_1["click_url"].ToString();		
			promo01 = promoNo_1["campaign"].ToString();
			
			Hashtable promoNo_2 = promo["two"] as Hashtable;
			
			imgLink02 = new WWW (promoNo_2["image_url"].ToString());

			yield return imgLink02;
			
			if (imgLink02.error == null && imgLink02.texture != null)
			{
				alsoPlayImg02.texture = imgLink02.texture;
			}
			
			clickURL02 = promoNo_2["click_url"].ToString();		
			promo02 = promoNo_2["campaign"].ToString();

			
			Hashtable promoNo_3 = promo["three"] as Hashtable;
			
			imgLink03 = new WWW (promoNo_3["image_url"].ToString());
			
			yield return imgLink03;
			
			if (imgLink03.error == null && imgLink03.texture != null)
			{
				alsoPlayImg03.texture = imgLink03.texture;
			}

			clickURL03 = promoNo_3["click_url"].ToString();		
			promo03 = promoNo_3["campaign"].ToString();

			Hashtable promoNo_4 = promo["four"] as Hashtable;
			
			imgLink04 = new WWW (promoNo_4["image_url"].ToString());
			
			yield return imgLink04;
			
			if (imgLink04.error == null && imgLink04.texture != null)
			{
				alsoPlayImg04.texture = imgLink04.texture;
			}

			clickURL04 = promoNo_4["click_url"].ToString();		
			promo04 = promoNo_4["campaign"].ToString();

			// Reached only after all four tiles are processed, and it checks the first tile
			// alone.
			if (alsoPlayImg01.texture != null )
			{
				bDataLoad = true;
			}

		}

		else
		{
			Debug.Log ("Error! Error!");
		}	
	}
	
	public void promoClick1()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable )
		{
			// Opens whatever clickURL01 holds: the inspector value, unless the feed has already
			// replaced it.
			Application.OpenURL(clickURL01);
			
			// The label is empty when no image request was created, for example when the device
			// was offline at start.
			GAHelper.LogEvent ("Cross promotion - 1", "Image URL", imgLink01 != null ? imgLink01.url : "", 1);
		}
		
		else
		{
			EtceteraAndroid.showAlert ("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK"); 
		}
	}
	
	/// <summary>
	/// The other three handlers repeat this pattern with their own tile's link and image request.
	/// </summary>
	public void promoClick2()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			Application.OpenURL(clickURL02);
			
			GAHelper.LogEvent ("Cross promotion - 2", "Image URL", imgLink02 != null ? imgLink02.url : "", 1);
		}
		
		else
		{
			EtceteraAndroid.showAlert ("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK"); 
		}		
	}

	public void promoClick3()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			Application.OpenURL(clickURL03);
			
			GAHelper.LogEvent ("Cross promotion - 3", "Image URL", imgLink03 != null ? imgLink03.url : "", 1);
		}
		
		else
		{
			EtceteraAndroid.showAlert ("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK"); 
		}		
	}

	public void promoClick4()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			Application.OpenURL(clickURL04);
			
			GAHelper.LogEvent ("Cross promotion - 4", "Image URL", imgLink04 != null ? imgLink04.url : "", 1);
		}
		
		else
		{
			EtceteraAndroid.showAlert ("NO INTERNET CONNECTION.", "YOU ARE NOT CONNECTED TO INTERNET. TRY AGAIN LATER.", "OK"); 
		}		
	}
}
