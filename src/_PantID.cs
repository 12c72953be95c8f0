/// <summary>
/// Pant ids 1 to 8; the default value, 0, names no member.
/// </summary>
public enum _PantID {
  ID1 = 1,
  ID2 = 2,
  ID3 = 3,
  ID4 = 4,
  ID5 = 5,
  ID6 = 6,
  ID7 = 7,
  ID8 = 8
}
