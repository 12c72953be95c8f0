public enum PowerUpTypes {
  // upgrade item 0, before the items 1-3 that follow
  CoinMagnet = -1,
  DoubleCoin,
  Invincibility,
  SpeedIncrease,
  HeadStart,
  MegaHeadStart,
  Revive,
  MegaCoin,
  None
}
