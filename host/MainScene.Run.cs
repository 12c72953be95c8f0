/*
 * Puts the run's managers, the start-up scene objects and the fonts into the scene, and builds the
 * player and chaser prefabs, keeping them in static fields. WireRun later hands those prefabs to
 * data and adds the countdown and revive labels to panels made by BuildMenus. For that reason,
 * BuildRun and BuildMenus must both run before WireRun.
 */
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
	public static partial class MainScene
	{
		/// <summary>
		/// Filled by BuildRun and read by WireRun.
		/// </summary>
		static GameObject characterPrefab, chasePrefab;

		static void BuildRun()
		{
			// AudioManager sits on the object named Game, with three named, empty clips for the
			// menu, the run and the pause.
			var audio = Add<AudioManager>("Game");
			audio.backgroundMusic_Menu = new AudioClip { name = "Menu" };
			audio.backgroundMusic_InGame = new AudioClip { name = "InGame" };
			audio.Pause = new AudioClip { name = "Pause" };
			Add<PowerUpManager>("PowerUpManager");
			Add<InputController>("InputController");
			Add<InfiniteObjectManager>("InfiniteObjectManager");
			Add<CoinGUICollection>("CoinGUICollection", ui);
			var generator = Add<InfiniteObjectGenerator>("InfiniteObjectGenerator");
			generator.startupObjects = Obj("StartupObjects", generator.transform, false);
			generator.tutorialObjects = Obj("TutorialObjects", generator.transform, false);
			// GameObject.Find needs a Main Camera already in the scene; if none is found,
			// AddComponent is called on null and throws.
			GameObject.Find("Main Camera").AddComponent<CameraController>();

			// The start-up scene: the boy who peeps in, and the pigeon.
			var start = Obj("GameStart", null, false);
			start.AddComponent<Animation>();
			Costumed(start);
			game.gameStartObj = start;
			// The boy's three parts are created hidden under GameStart.
			game.startupBoyBody = Obj("StartupBoyBody", start.transform, false);
			game.startupBoyCloth = Obj("StartupBoyCloth", start.transform, false);
			game.startupBoyHead = Obj("StartupBoyHead", start.transform, false);
			game.movingPigeon = Obj("MovingPigeon");

			var fonts = Obj("Fonts").transform;
			game.font_GearedSlab = Add<UIFont>("GearedSlab", fonts);
			game.font_KirvyBold = Add<UIFont>("KirvyBold", fonts);
			game.font_KirvyLight = Add<UIFont>("KirvyLight", fonts);
			game.referenceFont_GearedSlab = Add<UIFont>("Ref_GearedSlab", fonts);
			game.referenceFont_KirvyBold = Add<UIFont>("Ref_KirvyBold", fonts);
			game.referenceFont_KirvyLight = Add<UIFont>("Ref_KirvyLight", fonts);
			game.arabicFont = Add<UIFont>("Arabic", fonts);
			game.FeedbackMesssage = Label("FeedbackMesssage", ui);

			// The player prefab carries two colliders: one on Player itself and one on its
			// CoinMagnetTrigger child.
			characterPrefab = Engine.Asset(() =>
			{
				var player = Obj("Player");
				player.AddComponent<Collider>();
				player.AddComponent<Animation>();
				var controller = player.AddComponent<PlayerController>();
				controller.playerAnimation = player.AddComponent<PlayerAnimation>();
				Obj("CoinMagnetTrigger", player.transform).AddComponent<Collider>();
				return player;
			});
			chasePrefab = Engine.Asset(() =>
			{
				var chaser = Obj("Chaser");
				chaser.AddComponent<Animation>();
				chaser.AddComponent<ChaseController>();
				return chaser;
			});
		}

		static void WireRun()
		{
			// This is a one-element array holding the single character prefab.
			data.characterPrefabs = new[] { characterPrefab };
			data.chaseObjectPrefab = chasePrefab;
			var countdown = gui.countdownPanel.transform;
			// Each countdown digit is a label that shows its own number and is hidden by
			// Countdown.
			game.countdown1 = Countdown("1", countdown);
			game.countdown2 = Countdown("2", countdown);
			game.countdown3 = Countdown("3", countdown);
			var revive = gui.revivePanel.transform;
			game.ReviveHave = Label("ReviveHave", revive);
			game.ReviveNeed = Label("ReviveNeed", revive);
			Add<UISlider>("ReviveBg", revive);
		}

		static GameObject Countdown(string number, Transform panel)
		{
			var go = Label("Countdown" + number, panel, number).gameObject;
			go.SetActive(false);
			return go;
		}
	}
}
