/*
 * Keeps the player's available affairs, each with a count, and fills in type, background flag,
 * allowed days and time slots from MyGirl.configMgr.ykq.GetEventInfo. SaveEventList rebuilds the
 * list from server AffairInfo records. AddEvent and DelEvent raise or lower a single entry's
 * count, creating or removing the entry as needed. The per-type getters return deep copies made by
 * Copy, so callers can edit the results without touching stored state.
 */
using System.Collections.Generic;

public class YKQDataEventList
{
    List<YKQDataEventListData> eventList = new List<YKQDataEventListData>();

    //---------------------------------data------------------------------------
    public void Init()
    {

    }

    public void Clear()
    {
        eventList.Clear();
    }

    /// <summary>
    /// A null array keeps the existing list. Any other array replaces the list completely.
    /// </summary>
    public void SaveEventList(TalsaTo.AffairInfo[] _data)
    {
        if (_data != null)
        {
            eventList.Clear();
            for (int i = 0; i < _data.Length; i++)
            {
                YKQDataEventListData e = new YKQDataEventListData();
                e.dayList = new List<int>();
                e.timeList = new List<int>();
                e.ID = _data[i].affairid;
                e.count = _data[i].count;
                ConfigDefYKQ.YKQAffairInfo o = MyGirl.configMgr.ykq.GetEventInfo(e.ID);
                // When the config has no entry for the ID, the item is still stored, with type 0
                // and empty lists, so it falls outside every typed getter.
                if (o != null)
                {
                    e.type = o.type;
                    e.isBg = o.isbg;
                    e.dayList = MyGirl.utilString.CutStringToInt(o.daylimit, ',');
                    // Time-limit codes from config are turned into slot values through GetTime
                    // before being stored.
                    List<int> timeTypeList = MyGirl.utilString.CutStringToInt(o.timelimit, ',');
                    if (timeTypeList != null && timeTypeList.Count > 0)
                    {
                        for (int j = 0; j < timeTypeList.Count; j++)
                        {
                            e.timeList.Add(GetTime(timeTypeList[j]));
                        }
                    }
                }
                eventList.Add(e);
            }
        }
    }

    /// <summary>
    /// Returns true only when the entry is removed. Example: count 2 becomes 1 and returns false,
    /// then a second call brings it to 0, removes it and returns true. An unknown ID returns false.
    /// </summary>
    public bool DelEvent(int _ID)
    {
        if (eventList != null)
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                if (eventList[i].ID == _ID)
                {
                    eventList[i].count--;
                    if ( eventList[i].count <= 0 )
                    {
                        eventList.RemoveAt(i);
                        return true;
                    }
                    return false;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns true only when a new entry is created. A repeat ID just increments its count and
    /// returns false. IDs with no config, or with isbg equal to 1, are refused and return false.
    /// </summary>
    public bool AddEvent( int _ID )
    {
        ConfigDefYKQ.YKQAffairInfo o = MyGirl.configMgr.ykq.GetEventInfo(_ID);
        if (o != null && o.isbg != 1 && eventList != null)
        {
            for ( int i = 0; i < eventList.Count; i++ )
            {
                if ( eventList[i].ID == _ID )
                {
                    eventList[i].count++;
                    return false;
                }
            }
            YKQDataEventListData e = new YKQDataEventListData();
            e.dayList = new List<int>();
            e.timeList = new List<int>();
            e.ID = _ID;
            e.count = 1;
            e.type = o.type;
            e.isBg = o.isbg;
            e.dayList = MyGirl.utilString.CutStringToInt( o.daylimit, ',');
            List<int> timeTypeList = MyGirl.utilString.CutStringToInt(o.timelimit, ',');
            if (timeTypeList != null && timeTypeList.Count > 0)
            {
                for (int j = 0; j < timeTypeList.Count; j++)
                {
                    e.timeList.Add(GetTime(timeTypeList[j]));
                }
            }
            eventList.Add(e);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Unlike the typed getters, this one returns the live list.
    /// </summary>
    public List<YKQDataEventListData> GetEventList()
    {
        return eventList;
    }

    /// <summary>
    /// Returns the stored object, not a copy.
    /// </summary>
    public YKQDataEventListData GetEvent(int _ID)
    {
        if (eventList != null)
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                if (eventList[i].ID == _ID)
                {
                    return eventList[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Each typed getter builds a fresh list on every call, so the cost grows with the size of
    /// eventList.
    /// </summary>
    public List<YKQDataEventListData> GetMainEventList()
    {
        List<YKQDataEventListData> aList = new List<YKQDataEventListData>();
        if (eventList != null)
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                if (eventList[i].type == YKQDataEvenDef.TYPE_MAIN)
                {
                    aList.Add(Copy(eventList[i]));
                }
            }
        }
        return aList;
    }

    public List<YKQDataEventListData> GetJobEventList()
    {
        List<YKQDataEventListData> aList = new List<YKQDataEventListData>();
        if (eventList != null)
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                if (eventList[i].type == YKQDataEvenDef.TYPE_JOB)
                {
                    aList.Add(Copy(eventList[i]));
                }
            }
        }
        return aList;
    }

    public List<YKQDataEventListData> GetLifeEventList()
    {
        List<YKQDataEventListData> aList = new List<YKQDataEventListData>();
        if (eventList != null)
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                if (eventList[i].type == YKQDataEvenDef.TYPE_LIFE)
                {
                    aList.Add(Copy(eventList[i]));
                }
            }
        }
        return aList;
    }

    public List<YKQDataEventListData> GetLoveEventList()
    {
        List<YKQDataEventListData> aList = new List<YKQDataEventListData>();
        if ( eventList != null )
        {
            for (int i = 0; i < eventList.Count; i++ )
            {
                if ( eventList[i].type == YKQDataEvenDef.TYPE_LOVE )
                {
                    aList.Add(Copy(eventList[i]));
                }
            }
        }
        return aList;
    }

    public List<YKQDataEventListData> GetBgEventList()
    {
        List<YKQDataEventListData> aList = new List<YKQDataEventListData>();
        if (eventList != null)
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                if (eventList[i].type == YKQDataEvenDef.TYPE_BG)
                {
                    aList.Add(Copy(eventList[i]));
                }
            }
        }
        return aList;
    }

    public List<YKQDataEventListData> GetBreakfastEventList()
    {
        List<YKQDataEventListData> aList = new List<YKQDataEventListData>();
        if (eventList != null)
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                if (eventList[i].type == YKQDataEvenDef.TYPE_BREAKFAST)
                {
                    aList.Add(Copy(eventList[i]));
                }
            }
        }
        return aList;
    }

    public List<YKQDataEventListData> GetLunchEventList()
    {
        List<YKQDataEventListData> aList = new List<YKQDataEventListData>();
        if (eventList != null)
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                if (eventList[i].type == YKQDataEvenDef.TYPE_LUNCH)
                {
                    aList.Add(Copy(eventList[i]));
                }
            }
        }
        return aList;
    }

    public List<YKQDataEventListData> GetDinnerEventList()
    {
        List<YKQDataEventListData> aList = new List<YKQDataEventListData>();
        if (eventList != null)
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                if (eventList[i].type == YKQDataEvenDef.TYPE_DINNER)
                {
                    aList.Add(Copy(eventList[i]));
                }
            }
        }
        return aList;
    }

    /// <summary>
    /// Copies dayList and timeList element by element, so the stored lists are never shared with
    /// callers.
    /// </summary>
    YKQDataEventListData Copy(YKQDataEventListData _data)
    {
        YKQDataEventListData o = new YKQDataEventListData();
        o.dayList = new List<int>();
        o.timeList = new List<int>();
        o.ID = _data.ID;
        o.count = _data.count;
        o.type = _data.type;
        o.isBg = _data.isBg;
        for (int i = 0; i < _data.dayList.Count; i++ )
        {
            o.dayList.Add(_data.dayList[i]);
        }
        for (int i = 0; i < _data.timeList.Count; i++)
        {
            o.timeList.Add(_data.timeList[i]);
        }
        return o;
    }

    /// <summary>
    /// Fixed table for codes 0–8, for example 3 gives 12 and 5 gives 15. Any other code gives 0.
    /// </summary>
    int GetTime(int _timeType)
    {
        if ( _timeType == 0 )
        {
            return 7;
        }
        else if ( _timeType == 1 )
        {
            return 8;
        }
        else if (_timeType == 2)
        {
            return 10;
        }
        else if ( _timeType == 3 )
        {
            return 12;
        }
        else if (_timeType == 4)
        {
            return 13;
        }
        else if (_timeType == 5)
        {
            return 15;
        }
        else if (_timeType == 6)
        {
            return 17;
        }
        else if (_timeType == 7)
        {
            return 18;
        }
        else if (_timeType == 8)
        {
            return 20;
        }
        return 0;
    }
}

public class YKQDataEventListData
{
    public int ID;
    public int count;
    public int type;
    public int isBg;
    public List<int> dayList;
    public List<int> timeList;
}
