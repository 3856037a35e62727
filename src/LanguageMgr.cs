/*
 * Builds display text from language tables. Each lookup method picks the YKQ or YJ table from the
 * current story ID, fetches an entry by scene, page and index, and passes its text to GetString.
 * GetString fills each <?> marker with the next list item. Init must run before ykq or yj are
 * used. Any lookup returns an empty string when the story ID is neither 1 nor 2 or the entry is
 * missing.
 */
using UnityEngine;
using System.Collections.Generic;

public class LanguageMgr
{
    public LanguageYKQ ykq;
    public LanguageYJ yj;

    private const string replaceFlag = "<?>";

    public void Init()
    {
        ykq = new LanguageYKQ();
        ykq.Init();

        yj = new LanguageYJ();
        yj.Init();
    }

    /// <summary>
    /// Markers are replaced left to right, one list item each, until no marker is left or the list
    /// runs out; extra markers stay and extra items are ignored. Example: "Lv &lt;?&gt; of
    /// &lt;?&gt;" with ["3","10"] gives "Lv 3 of 10", and with ["3"] gives "Lv 3 of &lt;?&gt;". A
    /// null or empty list returns the text unchanged, and a null or empty text returns "".
    /// </summary>
    public string GetString(string _language, List<string> _stringList)
    {
        if (!string.IsNullOrEmpty(_language))
        {
            if (_stringList != null && _stringList.Count > 0)
            {
                int num = 0;
                while (true)
                {
                    int index = _language.IndexOf(replaceFlag);
                    if (index == -1)
                    {
                        break;
                    }
                    string str1 = _language.Substring(0, index);
                    // Takes everything after the marker; the start and length skip the three
                    // marker characters so the marker itself is dropped.
                    string str2 = _language.Substring(index + replaceFlag.Length, _language.Length - (index + replaceFlag.Length));
                    _language = str1 + _stringList[num] + str2;
                    num++;

                    // Stopping here keeps num inside the list, so _stringList[num] never goes out
                    // of range.
                    if (num == _stringList.Count)
                    {
                        break;
                    }
                }
            }

            return _language;
        }
        return "";
    }

    public string Language(int _scene, int _page, int _index, List<string> _stringList)
    {
        ConfigDefLanguage.LanguageInfo languageInfo = null;
        if (MyGirl.dataMgr.stroy.IsYKQ())
        {
            languageInfo = MyGirl.configMgr.language.GetYKQLanguage(_scene, _page, _index);
        }
        else if (MyGirl.dataMgr.stroy.IsYJ())
        {
            languageInfo = MyGirl.configMgr.language.GetYJLanguage(_scene, _page, _index);
        }

        if (languageInfo != null)
        {
            return GetString(languageInfo.language, _stringList);
        }
        return "";
    }

    /// <summary>
    /// General, Login, Loading and SDK use page 0 of scenes 1, 2, 3 and 5; scene 4 is reached
    /// through LanguageYKQ and LanguageYJ.
    /// </summary>
    public string General(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo languageInfo = null;
        if (MyGirl.dataMgr.stroy.IsYKQ())
        {
            languageInfo = MyGirl.configMgr.language.GetYKQLanguage(1, 0, _index);
        }
        else if (MyGirl.dataMgr.stroy.IsYJ())
        {
            languageInfo = MyGirl.configMgr.language.GetYJLanguage(1, 0, _index);
        }

        if (languageInfo != null)
        {
            return GetString(languageInfo.language, _stringList);
        }
        return "";
    }

    public string SDK(int _index, List<string> _stringList)
    {
        ConfigDefLanguage.LanguageInfo languageInfo = null;
        if (MyGirl.dataMgr.stroy.IsYKQ())
        {
            languageInfo = MyGirl.configMgr.language.GetYKQLanguage(5, 0, _index);
        }
        else if (MyGirl.dataMgr.stroy.IsYJ())
        {
            languageInfo = MyGirl.configMgr.language.GetYJLanguage(5, 0, _index);
        }

        if (languageInfo != null)
        {
            return GetString(languageInfo.language, _stringList);
        }
        return "";
    }

    public string Login(int _index, List<string> _stringList)
    {
        ConfigDefLanguage.LanguageInfo languageInfo = null;
        if (MyGirl.dataMgr.stroy.IsYKQ())
        {
            languageInfo = MyGirl.configMgr.language.GetYKQLanguage(2, 0, _index);
        }
        else if (MyGirl.dataMgr.stroy.IsYJ())
        {
            languageInfo = MyGirl.configMgr.language.GetYJLanguage(2, 0, _index);
        }

        if (languageInfo != null)
        {
            return GetString(languageInfo.language, _stringList);
        }
        return "";
    }

    public string Loading(int _index, List<string> _stringList)
    {
        ConfigDefLanguage.LanguageInfo languageInfo = null;
        if (MyGirl.dataMgr.stroy.IsYKQ())
        {
            languageInfo = MyGirl.configMgr.language.GetYKQLanguage(3, 0, _index);
        }
        else if (MyGirl.dataMgr.stroy.IsYJ())
        {
            languageInfo = MyGirl.configMgr.language.GetYJLanguage(3, 0, _index);
        }

        if (languageInfo != null)
        {
            return GetString(languageInfo.language, _stringList);
        }
        return "";
    }
}
