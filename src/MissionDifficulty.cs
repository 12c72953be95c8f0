/// <summary>
/// Mission difficulty levels; None is the default value of zero.
/// </summary>
public enum MissionDifficulty {
  None,
  Easy,
  Standard,
  Hard
}
