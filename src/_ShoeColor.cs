/// <summary>
/// Four shoe colours, 0 to 3, with Default_Shoes as 0.
/// </summary>
public enum _ShoeColor {
  Default_Shoes,
  Shoes_1,
  Shoes_2,
  Shoes_3
}
