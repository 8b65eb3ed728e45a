// Stands in for the Unity engine: WWW over the real network for http(s), file:// read from disk, POST of bytes,
// error set on failure; after Dispose its results can't be read. Setting GAME_HOST_MAP ("name=host:port,name2=host:port")
// points a host name that the code fixes at another address, such as a server on this machine.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		/// <summary>
		/// Every request gives up after 30 seconds and reports an error; Unity's WWW sets no such
		/// limit.
		/// </summary>
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (30) };

		readonly Task<byte[]> request;
		string errorText;
		bool disposed;

		public WWW (string url) : this (url, (byte[])null) { }

		public WWW (string url, byte[] postData)
		{
			this.url = url;
			request = Fetch (Redirect (url), postData);
		}

		public string url { get; private set; }
		public bool isDone { get { return request.IsCompleted; } }
		public override bool keepWaiting { get { return !isDone; } }

		public string error {
			get {
				if (!isDone)
					return null;
				return request.IsFaulted ? errorText ?? request.Exception.InnerException.Message : null;
			}
		}

		public byte[] bytes { get { if (disposed) throw new ObjectDisposedException ("WWW"); return isDone && !request.IsFaulted ? request.Result : new byte [0]; } }
		public string text { get { return Encoding.UTF8.GetString (bytes); } }
		public string data { get { return text; } }

		public Texture2D texture {
			get {
				var t = new Texture2D (8, 8);
				t.LoadImage (bytes);
				return t;
			}
		}

		public void Dispose () { disposed = true; }

		public static string EscapeURL (string s) { return Uri.EscapeDataString (s).Replace ("%20", "+"); }

		internal static string Redirect (string url)
		{
			string map = Environment.GetEnvironmentVariable ("GAME_HOST_MAP");
			if (string.IsNullOrEmpty (map) || !Uri.TryCreate (url, UriKind.Absolute, out Uri uri))
				return url;
			foreach (string entry in map.Split (',', StringSplitOptions.RemoveEmptyEntries)) {
				string[] pair = entry.Split ('=');
				if (pair.Length == 2 && string.Equals (pair [0].Trim (), uri.Host, StringComparison.OrdinalIgnoreCase))
					return uri.Scheme + "://" + pair [1].Trim () + uri.PathAndQuery;
			}
			return url;
		}

		async Task<byte[]> Fetch (string address, byte[] postData)
		{
			await Task.Yield ();
			if (address.StartsWith ("file://", StringComparison.OrdinalIgnoreCase))
				return File.ReadAllBytes (new Uri (address).LocalPath);
			using (HttpResponseMessage response = postData == null
				? await client.GetAsync (address)
				: await client.PostAsync (address, new ByteArrayContent (postData))) {
				if (!response.IsSuccessStatusCode) {
					errorText = (int)response.StatusCode + " " + response.ReasonPhrase;
					throw new HttpRequestException (errorText);
				}
				return await response.Content.ReadAsByteArrayAsync ();
			}
		}
	}

	public static class Caching
	{
		public static bool ready { get { return true; } }
	}

	public static class JsonUtility
	{
		static readonly System.Text.Json.JsonSerializerOptions options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true };

		/// <summary>
		/// Public fields and properties are filled, matched by exact name; Unity's JsonUtility also
		/// fills fields marked SerializeField and never fills properties.
		/// </summary>
		public static T FromJson<T> (string json) { return System.Text.Json.JsonSerializer.Deserialize<T> (json, options); }
	}
}
