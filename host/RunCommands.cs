// The run's physics commands (hit, pass, coin, megacoin, powerup, letter): what the engine's physics
// would deliver to the player's trigger.
using System;
using UnityEngine;

namespace Host
{
	public static class RunCommands
	{
		/// <summary>Time between two things the player runs into.</summary>
		public const float StepSeconds = 0.2f;

		public static void Register(GameHost host)
		{
			// hit <obstacle name> [left|right]: the obstacle ahead in the player's lane, or beside it (a side-on hit)
			host.Add("hit", arg =>
			{
				var words = arg.Split(' ');
				var side = words[words.Length - 1] == "left" ? -1f : words[words.Length - 1] == "right" ? 1f : 0f;
				var name = side == 0 ? arg : arg.Substring(0, arg.LastIndexOf(' '));
				var obstacle = Thing(name, "Untagged");
				obstacle.AddComponent<ObstacleObject>();
				if (name.ToLower().Contains("moving")) obstacle.AddComponent<MovingObstacleObject>();
				if (PlayerController.instance != null)
					obstacle.transform.position = PlayerController.instance.transform.position + (side == 0 ? Vector3.forward : new Vector3(side, 0, 0));
				Deliver(host, obstacle);
			});
			// pass <obstacle name>: the trigger past an obstacle that the player cleared (jumped, slid or strafed)
			host.Add("pass", arg => Deliver(host, Thing(arg, "ObstaclePassed")));
			host.Add("coin", arg => Deliver(host, Thing("Coin", "Coin")));
			host.Add("megacoin", arg => Deliver(host, Thing(PowerUpTypes.MegaCoin.ToString(), "PowerUp")));
			host.Add("powerup", arg => Deliver(host, Thing(Enum.Parse(typeof(PowerUpTypes), arg).ToString(), "PowerUp")));
			// letter <c>: the daily challenge's letter object for c that is still ahead in the word
			host.Add("letter", arg =>
			{
				var letters = GameManager.instance.DailyChallengeWordGO;
				var word = GameManager.instance.GetDailyChallengeWord();
				var picked = DataManager.instance.GetActiveDailyChallengePickedUpWord().Length;
				var index = letters == null || picked >= word.Length ? -1 : word.IndexOf(arg.ToUpper(), picked, StringComparison.Ordinal);
				if (index < 0)
				{
					host.output.WriteLine("no letter " + arg + " on the track");
					return;
				}
				if (letters[index].GetComponent<Collider>() == null) letters[index].AddComponent<Collider>();
				Deliver(host, letters[index]);
			});
		}

		static GameObject Thing(string name, string tag)
		{
			var go = new GameObject(name) { tag = tag };
			go.AddComponent<Collider>();
			return go;
		}

		static void Deliver(GameHost host, GameObject thing)
		{
			if (PlayerController.instance == null)
			{
				host.output.WriteLine("no player in the scene");
				return;
			}
			PlayerController.instance.SendMessage("OnTriggerEnter", thing.GetComponent<Collider>());
			host.Wait(StepSeconds);
		}
	}
}
