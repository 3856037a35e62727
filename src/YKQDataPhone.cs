/*
 * Stores story records, each pairing a story ID with the list of selections made. SaveRecordList
 * rebuilds the list from StoryInfo records through SaveRecord.
 */
using System.Collections.Generic;
public class YKQDataPhone
{
    List<YKQDataPhoneRecord> recordList = new List<YKQDataPhoneRecord>();

    //---------------------------------记录------------------------------------

    public void Init()
    {

    }

    public void Clear()
    {
        recordList.Clear();
    }

    /// <summary>
    /// A null array keeps the old records. Otherwise the list is cleared and rebuilt.
    /// </summary>
    public void SaveRecordList(TalsaTo.StoryInfo[] _data)
    {
        if (_data != null)
        {
            recordList.Clear();
            for (int i = 0; i < _data.Length; i++)
            {
                SaveRecord(_data[i]);
            }
        }
    }

    /// <summary>
    /// Null entries are skipped. Selections are copied into a new List, and a null selectlist gives
    /// an empty one.
    /// </summary>
    void SaveRecord(TalsaTo.StoryInfo _data)
    {
        if (_data != null)
        {
            YKQDataPhoneRecord e = new YKQDataPhoneRecord();
            e.selectList = new List<int>();

            e.eventID = _data.storyid;

            if (_data.selectlist != null)
            {
                for (int i = 0; i < _data.selectlist.Length; i++)
                {
                    e.selectList.Add(_data.selectlist[i]);
                }
            }

            recordList.Add(e);
        }
    }

    /// <summary>
    /// Returns the live list.
    /// </summary>
    public List<YKQDataPhoneRecord> GetRecordList()
    {
        return recordList;
    }
}

public class YKQDataPhoneRecord
{
    public int eventID;
    public List<int> selectList;
}
