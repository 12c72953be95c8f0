/// <summary>
/// Sound effect names, numbered 0 (ButtonPress) to 9 (ButtonBack).
/// </summary>
public enum SoundEffects {
  ButtonPress,
  BirdStealSound,
  Stumble,
  CarCrash,
  TruckCrash,
  BarrigadeCrash,
  ObstacleCollisionSoundEffect,
  NanCollected,
  DoubleNan,
  ButtonBack
}
