/// <summary>
/// An enum with the single value NONE, which is also its default.
/// </summary>
public enum CARRIER_TYPE {
  NONE
}
