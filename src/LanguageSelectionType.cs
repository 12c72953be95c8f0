/// <summary>
/// Language settings; code compares the cast setting's name against Arabic.
/// </summary>
public enum LanguageSelectionType {
  English = 0,
  Arabic = 1,
  Kurdish = 2
}
