/*
 * Reads a fixed set of named JSON config tables through MyGirl.resourcesMgr.load and turns each
 * one into a ConfigDef.ConfigList wrapper with JsonUtility, keeping each in a private field. It
 * then parses every type-7 story resource from the story asset bundle into a cache keyed by name.
 * Analytical is the only method that fills these fields, so it must run before the lookups can
 * return anything; the fields start as empty ConfigList instances, and Init and Clear do nothing.
 * Most single-record lookups scan a table's Data list in order and return the first match or null.
 * The filtered lookups build a new list, and the plain list getters hand out the stored list
 * itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using static ConfigDefYKQ;

public class ConfigYKQ
{
    public void Init()
    {
    }

    public void Clear()
    {
    }

    /// <summary>
    /// Each assignment replaces a whole table, so a second call reloads every table from the config
    /// source; storyInfo is only added to, so names already cached keep their earlier parsed data.
    /// The name passed to GetConfig is the only link to a field, e.g. "clothesInfo" fills
    /// wardrobeInfo and "richangInfo" fills dailyInfo.
    /// </summary>
    public void Analytical()
    {
        string _json;

        _json = MyGirl.resourcesMgr.load.GetConfig("basicInfo");
        basicInfo = JsonUtility.FromJson<ConfigDef.ConfigList<YKQBase>>(_json);

        _json = MyGirl.resourcesMgr.load.GetConfig("affairInfo");
        affairInfo = JsonUtility.FromJson<ConfigDef.ConfigList<YKQAffairInfo>>(_json);

        _json = MyGirl.resourcesMgr.load.GetConfig("mainStoryInfo");
        mainStory = JsonUtility.FromJson<ConfigDef.ConfigList<YKQMainStory>>(_json);

        _json = MyGirl.resourcesMgr.load.GetConfig("itemInfo");
        equip = JsonUtility.FromJson<ConfigDef.ConfigList<YKQEquip>>(_json);

        _json = MyGirl.resourcesMgr.load.GetConfig("videoInfo");
        videoInfo = JsonUtility.FromJson<ConfigDef.ConfigList<YKQVideo>>(_json);

        _json = MyGirl.resourcesMgr.load.GetConfig("signinInfo");
        signinInfo = JsonUtility.FromJson<ConfigDef.ConfigList<YKQSignin>>(_json);

        _json = MyGirl.resourcesMgr.load.GetConfig("weekTaskInfo");
        weekTaskInfo = JsonUtility.FromJson<ConfigDef.ConfigList<YKQWeekTask>>(_json);

        _json = MyGirl.resourcesMgr.load.GetConfig("shangchengInfo");
        shopInfo = JsonUtility.FromJson<ConfigDef.ConfigList<YKQShop>>(_json);

        _json = MyGirl.resourcesMgr.load.GetConfig("storyResInfo");
        storyResInfo = JsonUtility.FromJson<ConfigDef.ConfigList<YKQStoryRes>>(_json);

        _json = MyGirl.resourcesMgr.load.GetConfig("clothesInfo");
        wardrobeInfo = JsonUtility.FromJson<ConfigDef.ConfigList<YKQWardrobe>>(_json);

        _json = MyGirl.resourcesMgr.load.GetConfig("guideInfo");
        guideInfo = JsonUtility.FromJson<ConfigDef.ConfigList<YKQGuide>>(_json);

        _json = MyGirl.resourcesMgr.load.GetConfig("richangInfo");
        dailyInfo = JsonUtility.FromJson<ConfigDef.ConfigList<YKQDaily>>(_json);

        _json = MyGirl.resourcesMgr.load.GetConfig("richanglineInfo");
        stroyLineInfo = JsonUtility.FromJson<ConfigDef.ConfigList<YKQStroyLine>>(_json);

        // This loop relies on storyResInfo having been loaded above; moving it ahead of that
        // assignment would iterate the previous or empty table.
        AssetBundle _storyAssetBundle = MyGirl.resourcesMgr.load.GetStoryAssetBundle();
        // Resources of other types are skipped here but stay reachable through GetRes and
        // GetResAllList.
        foreach (YKQStoryRes _info in storyResInfo.Data)
        {
            if(_info.type == 7)//脚本
            {
                // Each resource name must name a TextAsset in the story bundle; otherwise
                // LoadAsset returns null and reading .text throws, which ends the rest of
                // Analytical.
                ConfigDef.ConfigList<YKQStory> _compList = JsonUtility.FromJson<ConfigDef.ConfigList<YKQStory>>(_storyAssetBundle.LoadAsset<TextAsset>(_info.name).text);
                // When two resources share a name, both are loaded and parsed, but only the first
                // one's list is kept.
                if (!storyInfo.ContainsKey(_info.name))
                {
                    storyInfo.Add(_info.name, _compList);
                }
            }
        }
    }

    /// <summary>
    /// Matches on id and returns the first record in table order, e.g. with ids 5, 8, 8 a request
    /// for 8 returns the second entry; null when the table or its Data is null or no id matches.
    /// </summary>
    public YKQAffairInfo GetEventInfo(int _ID)
    {
        if (affairInfo != null && affairInfo.Data != null)
        {
            for (int i = 0; i < affairInfo.Data.Count; ++i)
            {
                if (affairInfo.Data[i].id == _ID)
                {
                    return affairInfo.Data[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Looks up a cached script by resource name and returns a new array copied from its Data, so
    /// callers can reorder or replace slots without touching the cache; an unknown name gives null,
    /// not an empty array.
    /// </summary>
    public YKQStory[] GetStroyInfo(string _ID)
    {
        if (storyInfo.ContainsKey(_ID))
        {
            YKQStory[] _array = new YKQStory[storyInfo[_ID].Data.Count];
            storyInfo[_ID].Data.CopyTo(_array);
            return _array;
        }
        return null;
    }

    /// <summary>
    /// Same first-match scan by id as GetEventInfo, over mainStory.
    /// </summary>
    public YKQMainStory GetMainStroyInfo(int _ID)
    {
        if (mainStory != null && mainStory.Data != null)
        {
            for (int i = 0; i < mainStory.Data.Count; ++i)
            {
                if (mainStory.Data[i].id == _ID)
                {
                    return mainStory.Data[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Same first-match scan by id, over the table loaded from "itemInfo".
    /// </summary>
    public YKQEquip GetEquip(int _ID)
    {
        if (equip != null && equip.Data != null)
        {
            for (int i = 0; i < equip.Data.Count; ++i)
            {
                if (equip.Data[i].id == _ID)
                {
                    return equip.Data[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns a new list of every sign-in record whose week equals _week, in table order. An
    /// unmatched week gives an empty list, while null comes back only when the table or its Data is
    /// null, so callers must handle both.
    /// </summary>
    public List<YKQSignin> GetSign(int _week)
    {
        List<YKQSignin> _info = new List<YKQSignin>();
        if (signinInfo != null && signinInfo.Data != null)
        {
            for (int i = 0; i < signinInfo.Data.Count; ++i)
            {
                if (signinInfo.Data[i].week == _week)
                {
                    _info.Add(signinInfo.Data[i]);
                }
            }
            return _info;
        }
        return null;
    }

    /// <summary>
    /// Both week and day must match, e.g. week 2 day 3 skips a week 2 day 1 record and a week 3 day
    /// 3 record.
    /// </summary>
    public YKQSignin GetSign(int _week, int _day)
    {
        if (signinInfo != null && signinInfo.Data != null)
        {
            for (int i = 0; i < signinInfo.Data.Count; ++i)
            {
                if (signinInfo.Data[i].week == _week && signinInfo.Data[i].day == _day)
                {
                    return signinInfo.Data[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Names are compared with string ==, an exact case-sensitive match, so "Intro" does not find
    /// "intro".
    /// </summary>
    public YKQVideo GetVideo(string _name)
    {
        if (videoInfo != null && videoInfo.Data != null)
        {
            for (int i = 0; i < videoInfo.Data.Count; ++i)
            {
                if (videoInfo.Data[i].name == _name)
                {
                    return videoInfo.Data[i];
                }
            }
        }
        return null;
    }

    public YKQVideo GetVideo(int _ID)
    {
        if (videoInfo != null && videoInfo.Data != null)
        {
            for (int i = 0; i < videoInfo.Data.Count; ++i)
            {
                if (videoInfo.Data[i].id == _ID)
                {
                    return videoInfo.Data[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Filters on videotype; as with GetSign(int), no match gives an empty list, and a null table
    /// or Data gives null.
    /// </summary>
    public List<YKQVideo> GetVideoList(int _type)
    {
        List<YKQVideo> _info = new List<YKQVideo>();
        if (videoInfo != null && videoInfo.Data != null)
        {
            for (int i = 0; i < videoInfo.Data.Count; ++i)
            {
                if (videoInfo.Data[i].videotype == _type)
                {
                    _info.Add(videoInfo.Data[i]);
                }
            }
            return _info;
        }
        return null;
    }

    /// <summary>
    /// Returns the stored list itself with no null check, so callers see and can change the live
    /// table.
    /// </summary>
    public List<YKQVideo> GetVideoAllList()
    {
        return videoInfo.Data;
    }

    public YKQWeekTask GetWeekTask(int _ID)
    {
        if (weekTaskInfo != null && weekTaskInfo.Data != null)
        {
            for (int i = 0; i < weekTaskInfo.Data.Count; ++i)
            {
                if (weekTaskInfo.Data[i].id == _ID)
                {
                    return weekTaskInfo.Data[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Collects every shop entry whose type equals _shopType into a new list: empty for an unknown
    /// type, null only when the table or Data is null.
    /// </summary>
    public List<YKQShop> GetShopList(int _shopType)
    {
        List<YKQShop> _info = new List<YKQShop>();
        if (shopInfo != null && shopInfo.Data != null)
        {
            for (int i = 0; i < shopInfo.Data.Count; ++i)
            {
                if (shopInfo.Data[i].type == _shopType)
                {
                    _info.Add(shopInfo.Data[i]);
                }
            }
            return _info;
        }
        return null;
    }

    /// <summary>
    /// Searches by id across all shop types; the first match wins.
    /// </summary>
    public YKQShop GetShopItem(int _ID)
    {
        if (shopInfo != null && shopInfo.Data != null)
        {
            for (int i = 0; i < shopInfo.Data.Count; ++i)
            {
                if (shopInfo.Data[i].id == _ID)
                {
                    return shopInfo.Data[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Matches by exact name over every story resource, including those that Analytical does not
    /// parse.
    /// </summary>
    public YKQStoryRes GetRes(string _name)
    {
        if (storyResInfo != null && storyResInfo.Data != null)
        {
            for (int i = 0; i < storyResInfo.Data.Count; ++i)
            {
                if (storyResInfo.Data[i].name == _name)
                {
                    return storyResInfo.Data[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Live stored list, with no copy and no null check; the wardrobe, daily and story-line list
    /// getters below work the same way.
    /// </summary>
    public List<YKQStoryRes> GetResAllList()
    {
        return storyResInfo.Data;
    }

    public List<YKQWardrobe> GetWardrobeList()
    {
        return wardrobeInfo.Data;
    }

    public YKQWardrobe GetWardrobe(int _ID)
    {
        if (wardrobeInfo != null && wardrobeInfo.Data != null)
        {
            for (int i = 0; i < wardrobeInfo.Data.Count; ++i)
            {
                if (wardrobeInfo.Data[i].id == _ID)
                {
                    return wardrobeInfo.Data[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Matches storyID rather than id and returns the first base record for that story.
    /// </summary>
    public YKQBase GetBase(int _stroyID)
    {
        if (basicInfo != null && basicInfo.Data != null)
        {
            for (int i = 0; i < basicInfo.Data.Count; ++i)
            {
                if (basicInfo.Data[i].storyID == _stroyID)
                {
                    return basicInfo.Data[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Like GetBase, but takes the story id from MyGirl.dataMgr.stroy.GetStroyID(). That call is
    /// made again for every row compared rather than once.
    /// </summary>
    public YKQBase GetYKQBase()
    {
        if (basicInfo != null && basicInfo.Data != null)
        {
            for (int i = 0; i < basicInfo.Data.Count; ++i)
            {
                if (basicInfo.Data[i].storyID == MyGirl.dataMgr.stroy.GetStroyID())
                {
                    return basicInfo.Data[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Both guide and skip must match, so guide 1 with skip 0 and guide 1 with skip 1 are separate
    /// records.
    /// </summary>
    public YKQGuide GetGuide(int _guide, int _skip)
    {
        if (guideInfo != null && guideInfo.Data != null)
        {
            for (int i = 0; i < guideInfo.Data.Count; ++i)
            {
                if (guideInfo.Data[i].guide == _guide && guideInfo.Data[i].skip == _skip)
                {
                    return guideInfo.Data[i];
                }
            }
        }
        return null;
    }

    public List<YKQDaily> GetDailyList()
    {
        return dailyInfo.Data;
    }

    public List<YKQStroyLine> GetStroyLineList()
    {
        return stroyLineInfo.Data;
    }

    /// <summary>
    /// Compares each record's ID field against _eventID; first match or null.
    /// </summary>
    public YKQStroyLine GetStroyLine(int _eventID)
    {
        if (stroyLineInfo != null && stroyLineInfo.Data != null)
        {
            for (int i = 0; i < stroyLineInfo.Data.Count; ++i)
            {
                if (stroyLineInfo.Data[i].ID == _eventID)
                {
                    return stroyLineInfo.Data[i];
                }
            }
        }
        return null;
    }

    private ConfigDef.ConfigList<YKQBase> basicInfo = new ConfigDef.ConfigList<YKQBase>();
    private ConfigDef.ConfigList<YKQAffairInfo> affairInfo = new ConfigDef.ConfigList<YKQAffairInfo>();
    private ConfigDef.ConfigList<YKQMainStory> mainStory = new ConfigDef.ConfigList<YKQMainStory>();
    /// <summary>
    /// Keyed by story resource name; it is the only table not filled from a GetConfig name and the
    /// only lookup done by key instead of a list scan.
    /// </summary>
    private Dictionary<string, ConfigDef.ConfigList<YKQStory>> storyInfo = new Dictionary<string, ConfigDef.ConfigList<YKQStory>>();
    private ConfigDef.ConfigList<YKQEquip> equip = new ConfigDef.ConfigList<YKQEquip>();
    private ConfigDef.ConfigList<YKQVideo> videoInfo = new ConfigDef.ConfigList<YKQVideo>();
    private ConfigDef.ConfigList<YKQSignin> signinInfo = new ConfigDef.ConfigList<YKQSignin>();
    private ConfigDef.ConfigList<YKQWeekTask> weekTaskInfo = new ConfigDef.ConfigList<YKQWeekTask>();
    private ConfigDef.ConfigList<YKQShop> shopInfo = new ConfigDef.ConfigList<YKQShop>();
    private ConfigDef.ConfigList<YKQStoryRes> storyResInfo = new ConfigDef.ConfigList<YKQStoryRes>();
    private ConfigDef.ConfigList<YKQWardrobe> wardrobeInfo = new ConfigDef.ConfigList<YKQWardrobe>();
    private ConfigDef.ConfigList<YKQGuide> guideInfo = new ConfigDef.ConfigList<YKQGuide>();
    private ConfigDef.ConfigList<YKQDaily> dailyInfo = new ConfigDef.ConfigList<YKQDaily>();
    private ConfigDef.ConfigList<YKQStroyLine> stroyLineInfo = new ConfigDef.ConfigList<YKQStroyLine>();
}
