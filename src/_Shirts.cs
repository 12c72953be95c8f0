/// <summary>
/// Six shirt kinds numbered 0 to 5, Default_Shirt first.
/// </summary>
public enum _Shirts {
  Default_Shirt,
  Half_Shirt,
  T_Shirt,
  Jacket,
  Banyan,
  Tradtional_Shirt
}
