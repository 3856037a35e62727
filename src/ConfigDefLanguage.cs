using System;

public class ConfigDefLanguage
{
    /// <summary>
    /// Serialized by field name; renaming a field leaves it at its default.
    /// </summary>
    [Serializable]
    public class LanguageInfo
    {
        public int scene;
        public int page;
        public int index;
        public string language;
    }
}
