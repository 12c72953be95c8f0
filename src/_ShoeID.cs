/// <summary>
/// Shoe ids 1 to 4; the default value, 0, names no member.
/// </summary>
public enum _ShoeID {
  ID1 = 1,
  ID2 = 2,
  ID3 = 3,
  ID4 = 4
}
