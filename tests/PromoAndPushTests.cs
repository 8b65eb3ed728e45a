/*
 * Tests the promotion tiles, the cached interstitials and the push registration against local
 * files and a local HTTP listener. ServePromotions writes four tiny PNG headers with distinct
 * widths and a promotions document that points at them, then sets dynamicDataLink to that
 * document. The tests then tell which tile or interstitial is shown from the width of its texture.
 * PushServer binds a free loopback port, and GAME_HOST_MAP sends the push host there, so the
 * registration request can be read back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Prime31;
using UnityEngine;
using Xunit;

public class PromoAndPushTests : GameTest
{
	// A PNG image's signature and header, as much as a texture reads its size from.
	static string WriteImage (string name, int width, int height)
	{
		var png = new byte [33];
		new byte [] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R' }.CopyTo (png, 0);
		// Each size is stored as two bytes, high byte first, so a width of 101 becomes 0 and 101.
		png [18] = (byte)(width >> 8); png [19] = (byte)width;
		png [22] = (byte)(height >> 8); png [23] = (byte)height;
		string path = Path.Combine (Application.persistentDataPath, name);
		File.WriteAllBytes (path, png);
		// A file URI is returned so the game fetches the image the same way it fetches a web
		// address.
		return new Uri (path).AbsoluteUri;
	}

	// The promotions document at dynamicDataLink, with its tiles and interstitials.
	static void ServePromotions ()
	{
		var games = new JsonObject ();
		var yoyo = new JsonObject ();
		string[] keys = { "one", "two", "three", "four" };
		for (int i = 0; i < 4; i++) {
			// Tiles get widths 100 to 103. Only the first two also become interstitials, keyed "1"
			// and "2", with widths 300 and 301.
			games [keys [i]] = new JsonObject { ["image_url"] = WriteImage ("promo" + i + ".png", 100 + i, 50), ["click_url"] = "https://games.example/" + keys [i], ["campaign"] = "c" + i };
			if (i < 2)
				yoyo [(i + 1).ToString ()] = new JsonObject { ["image_url"] = WriteImage ("yoyo" + i + ".png", 300 + i, 250), ["click_url"] = WriteImage ("click" + i + ".png", 1, 1) };
		}
		string doc = Path.Combine (Application.persistentDataPath, "promotions.json");
		File.WriteAllText (doc, new JsonObject { ["result"] = new JsonObject { ["more_games"] = games, ["ingame_multi_promo"] = yoyo } }.ToJsonString ());
		RALVENIXGameConstants.dynamicDataLink = new Uri (doc).AbsoluteUri;
	}

	[Fact]
	public void PromotionsAreFetchedShownAndOpened ()
	{
		ServePromotions ();
		Online ();
		DynamicAlsoPlay promos = SceneFiller.Create<DynamicAlsoPlay> ();
		// Polls until the fourth tile's click address is set.
		RunUntil (() => promos.clickURL04 != "");
		Assert.True (DynamicAlsoPlay.bDataLoad);
		Assert.Equal (100, promos.alsoPlayImg01.texture.width);
		Assert.Equal (103, promos.alsoPlayImg04.texture.width);
		promos.promoClick1 ();
		promos.promoClick4 ();
		Assert.Equal (new [] { "https://games.example/one", "https://games.example/four" }, Application.openedURLs);

		// Offline, a click opens no address and shows a single alert.
		Environment.SetEnvironmentVariable ("GAME_INTERNET_REACHABILITY", "NotReachable");
		promos.promoClick2 ();
		Assert.Equal (2, Application.openedURLs.Count);
		Assert.Single (EtceteraAndroid.shownAlerts);
	}

	[Fact]
	public void ADocumentThatCantBeFetchedLeavesTheTilesAsTheyAre ()
	{
		// The document does not exist, so no tile texture or click address changes and bDataLoad
		// stays false.
		RALVENIXGameConstants.dynamicDataLink = new Uri (Path.Combine (Path.GetTempPath (), "no-promotions.json")).AbsoluteUri;
		Online ();
		DynamicAlsoPlay promos = SceneFiller.Create<DynamicAlsoPlay> ();
		Texture before = promos.alsoPlayImg01.texture;
		Engine.RunFrames (30);
		Assert.Same (before, promos.alsoPlayImg01.texture);
		Assert.False (DynamicAlsoPlay.bDataLoad);
		Assert.Equal ("", promos.clickURL01);

		Environment.SetEnvironmentVariable ("GAME_INTERNET_REACHABILITY", "NotReachable");
		DynamicAlsoPlay offline = SceneFiller.Create<DynamicAlsoPlay> ();
		Engine.RunFrames (1);
		// Offline, the tile shows its default image after one frame.
		Assert.Same (offline.defaultImage01.texture, offline.alsoPlayImg01.texture);
	}

	[Fact]
	public void TheInterstitialIsCachedAndShown ()
	{
		ServePromotions ();
		Online ();
		RALVENIXYoYocaching cache = SceneFiller.Create<RALVENIXYoYocaching> ();
		// Waits until both interstitials are counted and the second entry's image file is on disk.
		RunUntil (() => PlayerPrefs.GetInt ("yoyoCount") == 2 && File.Exists (Path.Combine (Application.persistentDataPath, "yoyoImg_1.yoyo")));
		Assert.True (RALVENIXYoYocaching.yoyoLoaded);
		// Successive calls alternate between the entries: 300, then 301, then 300 again.
		cache.showYoYo ();
		Assert.Equal (300, cache.yoyoImage.texture.width);
		cache.showYoYo ();
		Assert.Equal (301, cache.yoyoImage.texture.width);
		cache.showYoYo ();
		Assert.Equal (300, cache.yoyoImage.texture.width);

		// An entry whose image never arrived is passed over.
		File.Delete (Path.Combine (Application.persistentDataPath, "yoyoImg_1.yoyo"));
		cache.showYoYo ();
		// With that file gone, the 301 entry is skipped and 300 is shown each time.
		Assert.Equal (300, cache.yoyoImage.texture.width);
		cache.showYoYo ();
		Assert.Equal (300, cache.yoyoImage.texture.width);
	}

	// A stand-in for the push server on this machine, recording the addresses asked.
	sealed class PushServer : IDisposable
	{
		readonly HttpListener listener = new HttpListener ();
		public readonly List<string> requests = new List<string> ();
		public readonly int port;

		public PushServer ()
		{
			// Binding port 0 makes the system pick a free port. The probe is released so the
			// listener can take that port.
			var probe = new System.Net.Sockets.TcpListener (IPAddress.Loopback, 0);
			probe.Start ();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop ();
			listener.Prefixes.Add ("http://127.0.0.1:" + port + "/");
			listener.Start ();
			// Each request's path and query is recorded under the lock and answered with an empty
			// response, until Dispose closes the listener.
			Task.Run (async () => {
				while (listener.IsListening) {
					HttpListenerContext context = await listener.GetContextAsync ();
					lock (requests)
						requests.Add (context.Request.Url.PathAndQuery);
					context.Response.Close ();
				}
			});
		}

		public void Dispose () { listener.Close (); }
	}

	[Fact]
	public void ARegistrationIsSentToThePushServerAndANotificationOpensItsUrlOnce ()
	{
		using (var server = new PushServer ()) {
			Environment.SetEnvironmentVariable ("GAME_HOST_MAP", "androidpns.example=127.0.0.1:" + server.port);
			StartGame ();
			Engine.RunFrames (2);
			// The player switches away twice.
			Engine.SendToAll ("OnApplicationFocus", false);
			Engine.SendToAll ("OnApplicationFocus", false);
			GoogleCloudMessagingManager.RaiseRegistration ("reg 42");
			// Waits without playing frames, so the intro does not hand over while the answer comes.
			Assert.True (System.Threading.SpinWait.SpinUntil (() => { lock (server.requests) return server.requests.Count == 1; }, 30000));
			// The pause gives any second request time to arrive before Single is checked.
			System.Threading.Thread.Sleep (500);
			Assert.Single (server.requests);
			// The space in "reg 42" is sent as "+", and PNSID is escaped the same way.
			Assert.Equal ("/android_devices/add?registration_id=reg+42&app_id=" + WWW.EscapeURL (RALVENIXGameConstants.PNSID) + "&app_version=1.3&apns_env=production", server.requests [0]);

			var notification = new Dictionary<string, object> { ["badge"] = 1, ["message"] = "New trucks!", ["open_url"] = "https://games.example/news" };
			GoogleCloudMessagingManager.RaiseNotification (notification);
			// The same notification twice opens its URL only once.
			GoogleCloudMessagingManager.RaiseNotification (notification);
			Assert.Equal (new [] { "https://games.example/news" }, Application.openedURLs);
		}
	}

	[Fact]
	public void ANotificationWithoutAUrlOpensNothing ()
	{
		StartGame ();
		Engine.RunFrames (2);
		GoogleCloudMessagingManager.RaiseNotification (new Dictionary<string, object> { ["badge"] = 0, ["message"] = "Hello", ["open_url"] = "" });
		Assert.Empty (Application.openedURLs);
		// An empty open_url opens nothing and leaves isPNSURLOpened false.
		Assert.False (RALVENIXGameConstants.isPNSURLOpened);
	}
}
