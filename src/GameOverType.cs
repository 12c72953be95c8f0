/// <summary>
/// How a run ended, as passed to PlayerController.gameOver.
/// </summary>
public enum GameOverType {
  Collision,
  Trip,
  Quit
}
