/// <summary>
/// Thirteen shirt colour names, numbered 0 to 12 in order.
/// </summary>
public enum _ShirtColor {
  Default_Shirt_1,
  Default_Shirt_2,
  Default_Shirt_3,
  Half_Shirt_1,
  Half_Shirt_3,
  T_Shirt_2,
  T_Shirt_3,
  Jacket_1,
  Jacket_2,
  Jacket_3,
  Banyan_3,
  Shirt_1,
  Shirt_2
}
