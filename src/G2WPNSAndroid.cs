/*
 * Registers the device for push messages through Google Cloud Messaging and reports the
 * registration to a server. Start checks for pending notifications and asks for registration. When
 * registration succeeds, onRegistrationReceived builds a query string into regURL and then starts
 * RegDeviceForPush, which sends it, so regURL is always set before the coroutine reads it.
 * Notifications are read for a badge, a message and a URL. The URL is opened only while
 * RALVENIXGameConstants.isPNSURLOpened is false, and this code then sets that flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class G2WPNSAndroid : MonoBehaviour 
{
	/// <summary>
	/// Holds a query string that begins with "?". onRegistrationReceived writes it and
	/// RegDeviceForPush reads it.
	/// </summary>
	string regURL;
	const string host = "androidpns.example/android_devices/add";
	const string pnsEnvironment = "production";
	const string pnsAppVersion = RALVENIXGameConstants.APPVersion;
	string pnsID = RALVENIXGameConstants.PNSID;
	string message = string.Empty;

	void Start () 
	{
		Prime31.GoogleCloudMessaging.checkForNotifications();
		Prime31.GoogleCloudMessaging.register("YOUR_GCM_SENDER_ID");
	}

	/// <summary>
	/// The same three handlers are also re-attached in OnApplicationFocus each time focus is lost.
	/// </summary>
	void OnEnable() 
	{
		Prime31.GoogleCloudMessagingManager.registrationSucceededEvent += onRegistrationReceived;
		Prime31.GoogleCloudMessagingManager.notificationReceivedEvent += onNotificationReceived;
		Prime31.GoogleCloudMessagingManager.registrationFailedEvent += onRegFailed;
	}


	
	void OnDisable() 
	{
		// Remove all event handlers
		Prime31.GoogleCloudMessagingManager.notificationReceivedEvent -= onNotificationReceived;
		Prime31.GoogleCloudMessagingManager.registrationSucceededEvent -= onRegistrationReceived;
		Prime31.GoogleCloudMessagingManager.registrationFailedEvent -= onRegFailed;
	}

	void OnApplicationFocus(bool focus)
	{
		if(!focus)
		{
			// Removed first, so a handler stays subscribed once however often focus is lost.
			 Prime31.GoogleCloudMessagingManager.registrationSucceededEvent -= onRegistrationReceived;
			 Prime31.GoogleCloudMessagingManager.notificationReceivedEvent -= onNotificationReceived;
			 Prime31.GoogleCloudMessagingManager.registrationFailedEvent -= onRegFailed;
			 Prime31.GoogleCloudMessagingManager.registrationSucceededEvent += onRegistrationReceived;
			 Prime31.GoogleCloudMessagingManager.notificationReceivedEvent += onNotificationReceived;
			 Prime31.GoogleCloudMessagingManager.registrationFailedEvent += onRegFailed;

			Debug.Log ("On App Focus PNS");
		}
	}
	
	void onNotificationReceived( Dictionary<string,object> jsonDict )
	{
		Debug.Log("JSONDict: " + jsonDict.ToString());
		// The lookups throw when badge, message or open_url is missing, or when badge is not an
		// integer, so the URL step below is never reached for such a payload.
		int badge = int.Parse(jsonDict["badge"].ToString());
		message = jsonDict["message"].ToString();
		string URLString = jsonDict["open_url"].ToString();
		Debug.Log("Badge: " + badge+" URL: "+URLString);
		// An empty open_url opens nothing. Otherwise the flag is set before opening, so later
		// notifications with URLs open nothing until other code clears the flag.
		if(!string.IsNullOrEmpty(URLString) && (!RALVENIXGameConstants.isPNSURLOpened))
		{
			RALVENIXGameConstants.isPNSURLOpened = true;
			Application.OpenURL(URLString);
		}
	}
	
	void onRegistrationReceived( string regID )
	{
		Debug.Log("Registration Recieved");
		StringBuilder regData = new StringBuilder();
		// Each value is URL-escaped. For example, a regID of "a b" is sent as registration_id=a+b.
		regData.AppendFormat("?registration_id={0}", WWW.EscapeURL(regID));
		regData.AppendFormat("&app_id={0}", WWW.EscapeURL(pnsID));
		regData.AppendFormat("&app_version={0}", WWW.EscapeURL(pnsAppVersion));
		regData.AppendFormat("&apns_env={0}", WWW.EscapeURL(pnsEnvironment));
		regURL = regData.ToString();
		StartCoroutine(RegDeviceForPush());
	}
	
	void onRegFailed(string error)
	{
		Debug.Log ("Register Failed: " + error);
	}
	
	// Send the Device details to the server so that it can be registered for PNS
	IEnumerator RegDeviceForPush()
	{
		// The query string is used twice: it is appended to the host to form the URL, and its
		// UTF-8 bytes are the request body. Giving WWW a body makes the request a POST.
		WWW w = new WWW ("http://"+host+regURL, System.Text.Encoding.UTF8.GetBytes (regURL));
		yield return w;
		// Logged once the request finishes, whether it succeeded or failed, because no error is
		// checked.
		Debug.Log ("Credentials sent");		
	}
}
