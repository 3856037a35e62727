/// <summary>
/// Language scenes whose entries are found by scene and index alone (ConfigLanguage ignores the
/// page for them). They follow DataLanguageDef's SCENE_* codes 1 to 5, so no lookup of those
/// scenes loses its page match.
/// </summary>
public class DataEnumLocalization
{
    public enum Language
    {
        History = 6,
        Setting = 7,
    }
}
