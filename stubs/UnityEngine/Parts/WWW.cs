// Stand-in for Unity's old WWW class (not its code): a real HTTP GET with HttpClient, started in the
// constructor. HttpClient's default proxy follows the http_proxy environment variable, which is how the
// game's URLs reach the share-server stand-in on this machine. The game's clock is simulated here (frames
// run as fast as they can), so asking whether the request is done waits for its answer (a request that
// gets none fails after 10 s): a request takes no game time, and the game's 5-second timeouts hold.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace UnityEngine
{
	[Obsolete("WWW is obsolete since Unity 2018.3; use UnityWebRequest")]
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		readonly Task request;
		string body = "";
		string failure;

		public WWW(string url)
		{
			request = Task.Run(() => Fetch(url));
		}

		async Task Fetch(string url)
		{
			try
			{
				using (HttpResponseMessage response = await client.GetAsync(url))
				{
					byte[] bytes = await response.Content.ReadAsByteArrayAsync();
					body = Encoding.UTF8.GetString(bytes);
					if (!response.IsSuccessStatusCode)
						failure = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				failure = e.Message;
			}
		}

		public bool isDone
		{
			get
			{
				request.Wait();
				return true;
			}
		}

		public string text
		{
			get { return isDone ? body : ""; }
		}

		// null unless the request failed.
		public string error
		{
			get { return isDone ? failure : null; }
		}

		public static string EscapeURL(string s)
		{
			return HttpUtility.UrlEncode(s, Encoding.UTF8);
		}
	}
}
