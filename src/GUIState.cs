/// <summary>
/// Screens for showGUI, whose panel array follows this member order.
/// </summary>
public enum GUIState {
  MainMenu,
  InGame,
  Pause,
  EndGame,
  MissionComplete,
  Missions,
  Store,
  Upgrade,
  Settings,
  LevelUp,
  LevelNext,
  BadgeUnlock
}
