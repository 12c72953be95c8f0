// Stand-in for the game's server (api.game-backend.example, api.dailyword.example): a small HTTP
// program on 127.0.0.1 answering the URLs the scripts post to, in the JSON shapes their parsers read.
// It keeps what is posted (points, this week's points, feedback) and answers the leaderboards and
// weekly lists from that, ranked. A sign-in token names its user ("id|name|session", see
// stubs/Sdk/Facebook.cs); there is no social graph, so every player it holds counts as everyone's friend. Pictures are a
// blank image served by the stand-in itself. Port: the first argument or the setting
// GAME_SERVER_PORT (default 8085); the setting GAME_SERVER_DATA names a file that keeps the players.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

public class GameServer
{
	public class Player
	{
		public long id { get; set; }
		public string userId { get; set; }
		public string name { get; set; }
		public long points { get; set; }
		/// <summary>Best points of each week, by the week's Monday (yyyy-MM-dd).</summary>
		public Dictionary<string, long> weeks { get; set; } = new Dictionary<string, long>();
	}

	/// <summary>The daily challenge words, English and Arabic, one pair a day in turn.</summary>
	static readonly string[][] words = { new[] { "RUN", "ركض" }, new[] { "CITY", "مدينة" }, new[] { "COIN", "عملة" },
		new[] { "JUMP", "قفز" }, new[] { "STREET", "شارع" }, new[] { "FAST", "سريع" }, new[] { "BREAD", "خبز" } };
	/// <summary>A blank 1x1 GIF.</summary>
	static readonly byte[] blank = { 71, 73, 70, 56, 57, 97, 1, 0, 1, 0, 128, 0, 0, 0, 0, 0, 255, 255, 255, 33, 249, 4, 1, 0, 0, 0, 0,
		44, 0, 0, 0, 0, 1, 0, 1, 0, 0, 2, 2, 68, 1, 0, 59 };
	public readonly List<Player> players = new List<Player>();
	/// <summary>The feedback messages players sent.</summary>
	public readonly List<string> feedback = new List<string>();
	public Func<DateTime> today = () => DateTime.Today;
	public readonly string url;
	readonly string file;
	readonly HttpListener listener = new HttpListener();

	public static void Main(string[] args)
	{
		var port = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SERVER_PORT") ?? "8085";
		var server = new GameServer(int.Parse(port), Environment.GetEnvironmentVariable("GAME_SERVER_DATA"));
		Console.WriteLine("game server stand-in on " + server.url);
		Thread.Sleep(Timeout.Infinite);
	}

	public GameServer(int port, string file = null)
	{
		this.file = file;
		if (file != null && File.Exists(file)) players = JsonSerializer.Deserialize<List<Player>>(File.ReadAllText(file));
		url = "http://127.0.0.1:" + port + "/";
		listener.Prefixes.Add(url);
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public void Stop() { listener.Close(); }

	/// <summary>One request at a time, so concurrent posts of one player never race.</summary>
	void Serve()
	{
		while (true)
		{
			HttpListenerContext context;
			try { context = listener.GetContext(); }
			catch (Exception) { return; }
			var response = context.Response;
			try
			{
				byte[] body;
				if (context.Request.HttpMethod == "GET")
				{
					response.ContentType = "image/gif";
					body = blank;
				}
				else
				{
					var reply = Answer(context.Request);
					if (reply == null) response.StatusCode = 404;
					response.ContentType = "application/json; charset=utf-8";
					body = Encoding.UTF8.GetBytes(reply ?? "{}");
				}
				response.OutputStream.Write(body, 0, body.Length);
			}
			catch (Exception e) { Console.Error.WriteLine(e); response.StatusCode = 500; }
			response.Close();
		}
	}

	string Answer(HttpListenerRequest request)
	{
		var form = System.Web.HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
		var data = JsonNode.Parse(form["data"] ?? "{}");
		var pictures = "http://" + request.Url.Authority + "/picture/";
		var week = Day(Monday());
		Player player;
		switch (request.Url.Segments.Last())
		{
			case "TodayChallenge":
				var date = (string) data["date"];
				if (string.IsNullOrEmpty(date)) date = Day(today());
				var word = words[DateTime.ParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture).Ticks / TimeSpan.TicksPerDay % words.Length];
				return Json(new { status = true, ChallengeDate = date, EnString = word[0], ArString = word[1], ArChars = word[1].Select(c => c.ToString()) });
			case "Feedback":
				feedback.Add((string) data["message"]);
				return Json(new { status = true });
			case "Purchase":
				return Json(new { status = "not charged" });
			case "UpdatePoints":
			case "WCPointsUpdate":
				player = players.Find(p => p.id.ToString() == (string) data["id"]);
				if (player == null) return Json(new { status = false });
				var point = long.Parse((string) data["point"]);
				if (request.Url.Segments.Last() == "UpdatePoints") player.points = Math.Max(player.points, point);
				else player.weeks[week] = Math.Max(player.weeks.GetValueOrDefault(week), point);
				Save();
				return Leaderboard(player, pictures);
			case "Facebook":
			case "Friends":
			case "WeeklyChallengeStats":
				player = SignedIn((string) data["accessToken"]);
				if (player == null) return Json(new { status = false });
				if (request.Url.Segments.Last() != "WeeklyChallengeStats") return Leaderboard(player, pictures);
				var lastWeek = Day(Monday().AddDays(-7));
				return Json(new
				{
					status = true, id = player.id, name = player.name, picture = pictures + player.id, points = player.points,
					Players = Ranked(week).Select((p, i) => new { name = p.name, picture = pictures + p.id, rank = i + 1, points = p.weeks[week] }),
					LastWeeksWinner = Ranked(lastWeek).Take(3).Select((p, i) => new { name = p.name, picture = pictures + p.id, rank = i + 1,
						StartDate = lastWeek, EndDate = Day(Monday().AddDays(-1)), points = p.weeks[lastWeek] })
				});
		}
		return null;
	}

	/// <summary>The player with the friends' and the global list (keys before lists: the parsers read them in order).</summary>
	string Leaderboard(Player player, string pictures)
	{
		var ranked = players.OrderByDescending(p => p.points)
			.Select((p, i) => new { id = p.id, name = p.name, picture = pictures + p.id, rank = i + 1, points = p.points }).ToList();
		return Json(new { status = true, id = player.id, name = player.name, picture = pictures + player.id, points = player.points,
			friendsPoints = ranked, gamePoints = ranked });
	}

	/// <summary>The player the token names; a new one gets the next id.</summary>
	Player SignedIn(string token)
	{
		var parts = (token ?? "").Split('|');
		if (parts.Length < 3) return null;
		var player = players.Find(p => p.userId == parts[0]);
		if (player != null) return player;
		player = new Player { id = players.Count == 0 ? 1 : players.Max(p => p.id) + 1, userId = parts[0], name = parts[1] };
		players.Add(player);
		Save();
		return player;
	}

	IEnumerable<Player> Ranked(string week) { return players.Where(p => p.weeks.ContainsKey(week)).OrderByDescending(p => p.weeks[week]); }

	DateTime Monday() { return today().AddDays(-(((int) today().DayOfWeek + 6) % 7)); }

	static string Day(DateTime day) { return day.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); }

	static string Json(object value) { return JsonSerializer.Serialize(value); }

	void Save() { if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(players)); }
}
