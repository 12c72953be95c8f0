// Stand-in for the game engine (UnityEngine): WWW and WWWForm, a real HTTP GET/POST.
// The setting GAME_SERVER (e.g. http://127.0.0.1:8085) replaces the scheme, host and port of every
// request, so the game's fixed server names reach the server stand-in on this machine.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int value) { AddField(fieldName, value.ToString()); }
	}

	public class WWW : YieldInstruction
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
		/// <summary>Where requests go (GAME_SERVER); null sends them to the URL as written.</summary>
		public static string server = Environment.GetEnvironmentVariable("GAME_SERVER");
		static readonly List<WWW> inFlight = new List<WWW>();
		readonly Task task;
		bool settled;
		byte[] body;
		public string url { get; private set; }
		public string error { get; private set; }

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			task = Send(Target(url), form);
			inFlight.Add(this);
		}

		/// <summary>At the next frame every request started before it has its answer (or its error).</summary>
		internal static void Settle()
		{
			foreach (var www in inFlight)
			{
				www.task.Wait();
				www.settled = true;
			}
			inFlight.Clear();
		}

		static string Target(string url)
		{
			if (string.IsNullOrEmpty(server)) return url;
			var u = new Uri(url);
			return server.TrimEnd('/') + u.PathAndQuery;
		}

		async Task Send(string target, WWWForm form)
		{
			try
			{
				if (!Application.online) throw new HttpRequestException("Cannot resolve destination host");
				HttpResponseMessage response = form == null
					? await client.GetAsync(target)
					: await client.PostAsync(target, new FormUrlEncodedContent(form.fields));
				body = await response.Content.ReadAsByteArrayAsync();
				if (!response.IsSuccessStatusCode) error = (int) response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
				body = new byte[0];
			}
		}

		public bool isDone { get { return settled; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public string text { get { return isDone ? System.Text.Encoding.UTF8.GetString(body) : null; } }

		public Texture2D texture { get { return isDone ? new Texture2D(1, 1) { name = url } : null; } }
	}
}
