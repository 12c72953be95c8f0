/*
 * Adds the text, mission, level-up and achievement managers to the scene and keeps the
 * MissionManager in a static field. It then builds three mission rows under the missions panel and
 * hands them to that manager.
 */
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
	public static partial class MainScene
	{
		public static MissionManager missionManager;

		/// <summary>Texts first (popups read them), then missions, level-ups and achievements.</summary>
		static void BuildData()
		{
			Add<LocalizationXML>("LocalizationXML");
			Add<PopupTexts>("PopupTexts");
			missionManager = Add<MissionManager>("MissionManager");
			Add<LevelUpManager>("LevelUpManager");
			Add<AchievementManager>("AchievementManager");
		}

		/// <summary>The three active-mission rows (easy, standard, hard) on the missions panel.</summary>
		static void WireData()
		{
			// Needs gui.missionsPanel from BuildMenus. ClickType.BuyMission1 + i relies on
			// BuyMission1 to BuyMission3 being consecutive.
			var rows = new MissionManager.AciveMissionDetails[3];
			for (int i = 0; i < 3; i++)
			{
				var row = Obj("Mission" + (i + 1), gui.missionsPanel.transform).transform;
				rows[i] = new MissionManager.AciveMissionDetails
				{
					title = Label("Title", row),
					description = Label("Description", row),
					price = Label("Price", row),
					buyButton = Button(ClickType.BuyMission1 + i, row).GetComponent<UIButton>(),
					baseImage = Add<UISprite>("Base", row),
					icon = Add<UISprite>("Icon", row),
				};
			}
			missionManager.activeMissionUI = rows;
		}
	}
}
