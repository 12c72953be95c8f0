/// <summary>
/// Shirt ids 1 to 13; the default value, 0, names no member.
/// </summary>
public enum _ShirtID {
  ID1 = 1,
  ID2 = 2,
  ID3 = 3,
  ID4 = 4,
  ID5 = 5,
  ID6 = 6,
  ID7 = 7,
  ID8 = 8,
  ID9 = 9,
  ID10 = 10,
  ID11 = 11,
  ID12 = 12,
  ID13 = 13
}
