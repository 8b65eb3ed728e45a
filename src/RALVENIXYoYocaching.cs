/*
 * Caches promotional images from the same remote configuration on disk and shows them in turn in
 * yoyoImage. FetchDynamicyoyo runs at start and on every level load. For each numbered entry of
 * ingame_multi_promo whose image URL differs from the one saved for that index, it downloads the
 * image and stores it as a PNG under persistentDataPath, saving its URLs in PlayerPrefs. showYoYo
 * then loads the file for a rotation index kept in PlayerPrefs, so the rotation resumes across
 * runs. yoyoLoaded holds showing back until a fetch has processed an entry.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class RALVENIXYoYocaching : MonoBehaviour 
{
	public static RALVENIXYoYocaching yoyo;
	public RawImage yoyoImage;
	public static bool yoyoLoaded = false;
	public static string yoyoClickURL; 
	/// <summary>
	/// Holds only the latest image, because it is cleared before each add. It serves as a buffer
	/// for the file write.
	/// </summary>
	Dictionary<int,byte[]> savedYoYos = new Dictionary<int, byte[]>();
	Texture2D yoyoTexture;
	
	void Awake()
	{
		if(yoyo==null)
		{
			DontDestroyOnLoad(this.gameObject);
			yoyo = this;
		}
		else if(yoyo!=this)
		{
			Destroy(this.gameObject);
		}
	}
	
	void Start()
	{
		StartCoroutine("FetchDynamicyoyo");
	}
	
	void OnLevelWasLoaded(int level)
	{
		CheckForYoYo();
	}
	
	public void CheckForYoYo()
	{
		StartCoroutine("FetchDynamicyoyo");
	}
	
	IEnumerator FetchDynamicyoyo ()
	{
		
		while (!Caching.ready){yield return null;}
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			WWW req = new WWW(RALVENIXGameConstants.dynamicDataLink);
			yield return req;
			if(req.error == null)
			{
				Hashtable reqData = MiniJSON.jsonDecode(req.text) as Hashtable;
				Hashtable result = reqData != null ? reqData["result"] as Hashtable : null;
				if(result != null)
				{
					Hashtable yoyo = result["ingame_multi_promo"] as Hashtable;
					if(yoyo!=null)
					{
						// Entries are keyed "1" to "n", while files and PlayerPrefs use the
						// 0-based i, so entry "1" becomes yoyoImg_0.yoyo.
						for(int i=0;i<yoyo.Count;i++)
						{
							Hashtable yoyo_ = yoyo[(i+1).ToString()] as Hashtable;
							// An entry is fetched again only when its image URL has changed. An
							// unchanged entry still sets yoyoLoaded in the else branch.
							if(yoyo_!=null && PlayerPrefs.GetString("yoyo_image_url"+i.ToString()) != yoyo_["image_url"].ToString())
							{
								Debug.Log ("No error "+i);
								Debug.Log("Image URL: "+yoyo_["image_url"].ToString());
								PlayerPrefs.SetString("yoyoimageurl",yoyo_["image_url"].ToString());
								Debug.Log ("Click URL : "+yoyo_["click_url"].ToString());
								
								WWW www_yoyoImage = new WWW(yoyo_["image_url"].ToString());
								yield return www_yoyoImage;
								// The click URL is requested too, but only its address is saved
								// below.
								WWW www_yoyoClickurl = new WWW(yoyo_["click_url"].ToString());
								yield return www_yoyoClickurl;
								if(!string.IsNullOrEmpty(www_yoyoImage.error))
								{
									Debug.Log ("www_yoyoImage error: "+www_yoyoImage.error);
									yield return null;
								}
								else
								{
									yoyoLoaded = true;
									// Saves the server's total entry count, which showYoYo uses as
									// the rotation length.
									PlayerPrefs.SetInt("yoyoCount",yoyo.Count);
									PlayerPrefs.SetString("yoyo_image_url"+i.ToString(),yoyo_["image_url"].ToString());
									PlayerPrefs.SetString("yoyo_click_url"+i.ToString(),yoyo_["click_url"].ToString());
									savedYoYos.Clear();
									savedYoYos.Add(i,www_yoyoImage.texture.EncodeToPNG());	
									File.WriteAllBytes(Application.persistentDataPath+"/yoyoImg_"+i.ToString()+".yoyo", savedYoYos[i]);
								}
							}
							else
							{
								yoyoLoaded = true;
								Debug.Log ("No new YOYO available");
							}
						}
					}
				}
			}
			else
			{
				Debug.Log (req.error);
			}
		}
	}
	
	public void showYoYo()
	{
		if(yoyoLoaded)
		{
			int count = PlayerPrefs.GetInt("currentyoyocount",0);
			// Wraps the index. With yoyoCount 3, the stored values 0, 1 and 2 are used and 3
			// resets to 0. With yoyoCount 0, every value resets to 0.
			if(count>(PlayerPrefs.GetInt("yoyoCount",0)-1))
			{
				count = 0;
			}
			
			string yoyoPath = Application.persistentDataPath+"/yoyoImg_"+count.ToString()+".yoyo";
			// An entry whose image never downloaded has no file: its turn leaves the image as it is.
			if(File.Exists(yoyoPath))
			{
				byte[] bytes = File.ReadAllBytes(yoyoPath);
				if(yoyoTexture!=null)
				{
					// Frees the previous texture before making a new one, so repeated calls do not
					// pile up textures.
					Destroy(yoyoTexture);
				}
				// LoadImage replaces the 1x1 size with the size of the decoded image.
				yoyoTexture = new Texture2D(1,1);
				yoyoTexture.LoadImage(bytes);
				yoyoImage.texture = yoyoTexture;
			}
			count++;
			PlayerPrefs.SetInt("currentyoyocount",count);
		}
	}
}
