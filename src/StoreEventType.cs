/// <summary>
/// Store event kinds numbered 0 to 13; None, 0, is the default.
/// </summary>
public enum StoreEventType {
  None,
  BuyFortumoCoins,
  BuyMegaHeadStart,
  BuyHeadStart,
  BuyRevive,
  VideoAd,
  FacebookInvite,
  FacebookLike,
  PopupCoinPack1,
  PopupCoinPack2,
  PopupCoinPack3,
  PopupCoinPack4,
  BuyIAP,
  RealMoney_Panel
}
