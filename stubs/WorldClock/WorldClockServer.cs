// Stands in for the public world-clock service (worldclockapi.com): a small HTTP server on 127.0.0.1 that answers
// /api/json/est/now with this machine's clock in Eastern time. Whoever needs it starts it and points the code's host
// name at it with the GAME_HOST_MAP setting ("worldclockapi.com=127.0.0.1:<port>").
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

public sealed class WorldClockServer : IDisposable
{
	readonly HttpListener listener = new HttpListener ();

	public int Port { get; }

	public WorldClockServer ()
	{
		var probe = new TcpListener (IPAddress.Loopback, 0);
		probe.Start ();
		Port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop ();
		listener.Prefixes.Add ("http://127.0.0.1:" + Port + "/");
		listener.Start ();
		Task.Run (Serve);
	}

	/// <summary>The GAME_HOST_MAP entry that points the code's host name at this server.</summary>
	public string HostMapEntry { get { return "worldclockapi.com=127.0.0.1:" + Port; } }

	async Task Serve ()
	{
		while (listener.IsListening) {
			HttpListenerContext context;
			try {
				context = await listener.GetContextAsync ();
			} catch (Exception) {
				return;
			}
			byte[] body = Encoding.UTF8.GetBytes (context.Request.Url.AbsolutePath == "/api/json/est/now" ? EasternNow () : "{}");
			context.Response.StatusCode = context.Request.Url.AbsolutePath == "/api/json/est/now" ? 200 : 404;
			context.Response.ContentType = "application/json";
			await context.Response.OutputStream.WriteAsync (body, 0, body.Length);
			context.Response.Close ();
		}
	}

	static string EasternNow ()
	{
		TimeZoneInfo zone = TimeZoneInfo.FindSystemTimeZoneById ("America/New_York");
		DateTimeOffset now = TimeZoneInfo.ConvertTime (DateTimeOffset.UtcNow, zone);
		return JsonSerializer.Serialize (new {
			currentDateTime = now.ToString ("yyyy-MM-dd'T'HH:mmzzz"),
			utcOffset = now.ToString ("zzz"),
			dayOfTheWeek = now.DayOfWeek.ToString (),
			timeZoneName = zone.IsDaylightSavingTime (now) ? "Eastern Daylight Time" : "Eastern Standard Time",
			currentFileTime = now.ToFileTime (),
			ordinalDate = now.Year + "-" + now.DayOfYear,
			serviceResponse = (string)null
		});
	}

	public void Dispose () { listener.Close (); }
}
