/*
 * Keeps two lists of localized text entries, one for the YKQ story and one for the YJ story, and
 * looks an entry up by scene, page and index. Analytical branches on which story the data manager
 * reports, and the two getters share one matching rule, differing only in which list they search.
 */
using UnityEngine;

public class ConfigLanguage
{
    /// <summary>
    /// Both lists start as empty wrappers created here, and each lookup scans Data linearly from
    /// the start.
    /// </summary>
    private ConfigDef.ConfigList<ConfigDefLanguage.LanguageInfo> ykqLanguageInfo = new ConfigDef.ConfigList<ConfigDefLanguage.LanguageInfo>();
    private ConfigDef.ConfigList<ConfigDefLanguage.LanguageInfo> yjLanguageInfo = new ConfigDef.ConfigList<ConfigDefLanguage.LanguageInfo>();

    public void Init()
    {
    }

    public void Clear()
    {
    }
    public void Analytical()
    {
        if ( MyGirl.dataMgr.stroy.IsYKQ() )
        {

        }
        else if ( MyGirl.dataMgr.stroy.IsYJ() )
        {

        }
    }

    /// <summary>
    /// Returns the first matching entry or null. History and Setting scenes ignore _page and match
    /// on scene and index only; every other scene must also match page. Example: _scene = History,
    /// _page = 7, _index = 3 returns the first entry with scene History and index 3, whatever its
    /// page.
    /// </summary>
    public ConfigDefLanguage.LanguageInfo GetYKQLanguage(int _scene, int _page, int _index)
    {
        // A null list or null Data gives null instead of throwing.
        if (ykqLanguageInfo != null && ykqLanguageInfo.Data != null)
        {
            for (int i = 0; i < ykqLanguageInfo.Data.Count; i++)
            {
                if (_scene == (int)DataEnumLocalization.Language.History)
                {
                    if (ykqLanguageInfo.Data[i].scene == _scene && ykqLanguageInfo.Data[i].index == _index)
                    {
                        return ykqLanguageInfo.Data[i];
                    }
                }
                else if (_scene == (int)DataEnumLocalization.Language.Setting)
                {
                    if (ykqLanguageInfo.Data[i].scene == _scene && ykqLanguageInfo.Data[i].index == _index)
                    {
                        return ykqLanguageInfo.Data[i];
                    }
                }
                else
                {
                    if (ykqLanguageInfo.Data[i].scene == _scene && ykqLanguageInfo.Data[i].page == _page && ykqLanguageInfo.Data[i].index == _index)
                    {
                        return ykqLanguageInfo.Data[i];
                    }
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Same matching rule as GetYKQLanguage, applied to the YJ list.
    /// </summary>
    public ConfigDefLanguage.LanguageInfo GetYJLanguage(int _scene, int _page, int _index)
    {
        if (yjLanguageInfo != null && yjLanguageInfo.Data != null)
        {
            for (int i = 0; i < yjLanguageInfo.Data.Count; i++)
            {
                if (_scene == (int)DataEnumLocalization.Language.History)
                {
                    if (yjLanguageInfo.Data[i].scene == _scene && yjLanguageInfo.Data[i].index == _index)
                    {
                        return yjLanguageInfo.Data[i];
                    }
                }
                else if (_scene == (int)DataEnumLocalization.Language.Setting)
                {
                    if (yjLanguageInfo.Data[i].scene == _scene && yjLanguageInfo.Data[i].index == _index)
                    {
                        return yjLanguageInfo.Data[i];
                    }
                }
                else
                {
                    if (yjLanguageInfo.Data[i].scene == _scene && yjLanguageInfo.Data[i].page == _page && yjLanguageInfo.Data[i].index == _index)
                    {
                        return yjLanguageInfo.Data[i];
                    }
                }
            }
        }

        return null;
    }
}
