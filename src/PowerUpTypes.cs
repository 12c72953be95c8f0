public enum PowerUpTypes {
  DoubleCoin,
  Invincibility,
  SpeedIncrease,
  HeadStart,
  MegaHeadStart,
  Revive,
  MegaCoin,
  None
}
