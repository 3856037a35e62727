/*
 * Gives named access to scene 4 of the YKQ table, using the same page numbers as LanguageYJ. Each
 * method fetches page N at the given index, formats it through MyGirl.language.GetString, and
 * returns an empty string when no entry exists; it does not check the story ID. Ten methods let
 * the list default to null, in which case the entry comes back with any <?> markers left in place.
 * Gallery, Loading, Memorandum, PhoneWeiXinRecord, Settlement, Activity and Wardrobe require the
 * list argument.
 */
using UnityEngine;
using System.Collections.Generic;

public class LanguageYKQ
{
    public void Init()
    {
        
    }

    /// <summary>
    /// Page 1 of scene 4; Bag(2) returns entry 2 of that page unformatted.
    /// </summary>
    public string Bag(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo languageInfo = MyGirl.configMgr.language.GetYKQLanguage(4, 1, _index);
        if (languageInfo != null)
        {
            return MyGirl.language.GetString(languageInfo.language, _stringList);
        }
        return "";
    }

    /// <summary>
    /// Page 2; a missing index yields an empty string rather than null.
    /// </summary>
    public string Equip(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo languageInfo = MyGirl.configMgr.language.GetYKQLanguage(4, 2, _index);
        if (languageInfo != null)
        {
            return MyGirl.language.GetString(languageInfo.language, _stringList);
        }
        return "";
    }

    /// <summary>
    /// Page 3; Error(5, list) fills entry 5's markers from list in order.
    /// </summary>
    public string Error(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo languageInfo = MyGirl.configMgr.language.GetYKQLanguage(4, 3, _index);
        if (languageInfo != null)
        {
            return MyGirl.language.GetString(languageInfo.language, _stringList);
        }
        return "";
    }

    /// <summary>
    /// Page 4; unlike most lookups here, the list argument must be given.
    /// </summary>
    public string Gallery(int _index, List<string> _stringList)
    {
        ConfigDefLanguage.LanguageInfo languageInfo = MyGirl.configMgr.language.GetYKQLanguage(4, 4, _index);
        if (languageInfo != null)
        {
            return MyGirl.language.GetString(languageInfo.language, _stringList);
        }
        return "";
    }

    /// <summary>
    /// Page 5 of scene 4 in the YKQ table.
    /// </summary>
    public string GameSet(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo languageInfo = MyGirl.configMgr.language.GetYKQLanguage(4, 5, _index);
        if (languageInfo != null)
        {
            return MyGirl.language.GetString(languageInfo.language, _stringList);
        }
        return "";
    }

    /// <summary>
    /// Page 6 of scene 4.
    /// </summary>
    public string Index(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo languageInfo = MyGirl.configMgr.language.GetYKQLanguage(4, 6, _index);
        if (languageInfo != null)
        {
            return MyGirl.language.GetString(languageInfo.language, _stringList);
        }
        return "";
    }

    /// <summary>
    /// Page 7 of scene 4, not the scene 3 table that LanguageMgr.Loading reads.
    /// </summary>
    public string Loading(int _index, List<string> _stringList)
    {
        ConfigDefLanguage.LanguageInfo languageInfo = MyGirl.configMgr.language.GetYKQLanguage(4, 7, _index);
        if (languageInfo != null)
        {
            return MyGirl.language.GetString(languageInfo.language, _stringList);
        }
        return "";
    }

    /// <summary>
    /// Page 8; the entry's text and the list are handed to GetString in that order.
    /// </summary>
    public string Memorandum(int _index, List<string> _stringList)
    {
        ConfigDefLanguage.LanguageInfo languageInfo = MyGirl.configMgr.language.GetYKQLanguage(4, 8, _index);
        if (languageInfo != null)
        {
            return MyGirl.language.GetString(languageInfo.language, _stringList);
        }
        return "";
    }

    /// <summary>
    /// Page 9 of scene 4.
    /// </summary>
    public string PhoneWeiXinRecord(int _index, List<string> _stringList)
    {
        ConfigDefLanguage.LanguageInfo languageInfo = MyGirl.configMgr.language.GetYKQLanguage(4, 9, _index);
        if (languageInfo != null)
        {
            return MyGirl.language.GetString(languageInfo.language, _stringList);
        }
        return "";
    }

    /// <summary>
    /// Page 10; if the list is longer than the number of markers, its extra items are ignored.
    /// </summary>
    public string Settlement(int _index, List<string> _stringList)
    {
        ConfigDefLanguage.LanguageInfo languageInfo = MyGirl.configMgr.language.GetYKQLanguage(4, 10, _index);
        if (languageInfo != null)
        {
            return MyGirl.language.GetString(languageInfo.language, _stringList);
        }
        return "";
    }

    /// <summary>
    /// Page 11 of scene 4.
    /// </summary>
    public string Calendar(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo languageInfo = MyGirl.configMgr.language.GetYKQLanguage(4, 11, _index);
        if (languageInfo != null)
        {
            return MyGirl.language.GetString(languageInfo.language, _stringList);
        }
        return "";
    }

    /// <summary>
    /// Page 12 of scene 4.
    /// </summary>
    public string StroyLine(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo languageInfo = MyGirl.configMgr.language.GetYKQLanguage(4, 12, _index);
        if (languageInfo != null)
        {
            return MyGirl.language.GetString(languageInfo.language, _stringList);
        }
        return "";
    }

    /// <summary>
    /// Page 13; a list shorter than the marker count leaves the remaining markers in the text.
    /// </summary>
    public string BuyPower(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo languageInfo = MyGirl.configMgr.language.GetYKQLanguage(4, 13, _index);
        if (languageInfo != null)
        {
            return MyGirl.language.GetString(languageInfo.language, _stringList);
        }
        return "";
    }

    /// <summary>
    /// Page 14 of scene 4.
    /// </summary>
    public string Event(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo languageInfo = MyGirl.configMgr.language.GetYKQLanguage(4, 14, _index);
        if (languageInfo != null)
        {
            return MyGirl.language.GetString(languageInfo.language, _stringList);
        }
        return "";
    }

    /// <summary>
    /// Page 15; the list argument is required.
    /// </summary>
    public string Activity(int _index, List<string> _stringList)
    {
        ConfigDefLanguage.LanguageInfo languageInfo = MyGirl.configMgr.language.GetYKQLanguage(4, 15, _index);
        if (languageInfo != null)
        {
            return MyGirl.language.GetString(languageInfo.language, _stringList);
        }
        return "";
    }

    /// <summary>
    /// Page 16 of scene 4.
    /// </summary>
    public string Shop(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo languageInfo = MyGirl.configMgr.language.GetYKQLanguage(4, 16, _index);
        if (languageInfo != null)
        {
            return MyGirl.language.GetString(languageInfo.language, _stringList);
        }
        return "";
    }

    /// <summary>
    /// Page 17, the highest page this class reads.
    /// </summary>
    public string Wardrobe(int _index, List<string> _stringList)
    {
        ConfigDefLanguage.LanguageInfo languageInfo = MyGirl.configMgr.language.GetYKQLanguage(4, 17, _index);
        if (languageInfo != null)
        {
            return MyGirl.language.GetString(languageInfo.language, _stringList);
        }
        return "";
    }
}
