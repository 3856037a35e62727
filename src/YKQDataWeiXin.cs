/*
 * Rebuilds the record list from an array of StoryInfo, storing each story ID with a copy of its
 * selection list. A null array keeps the previous records, null entries are skipped, and a null
 * selectlist yields an empty list instead of null. GetRecordList returns the live list.
 */
using System.Collections.Generic;
using TalsaTo;

public class YKQDataWeiXin
{
    private List<YKQDataWeiXinRecord> recordList = new List<YKQDataWeiXinRecord>();

    public void Init()
    {

    }

    public void Clear()
    {
        recordList.Clear();
    }

    public void SaveRecordList(StoryInfo[] _data)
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

    private void SaveRecord(StoryInfo _data)
    {
        if (_data != null)
        {
            YKQDataWeiXinRecord item = new YKQDataWeiXinRecord();
            item.selectList = new List<int>();
            item.eventID = _data.storyid;
            if (_data.selectlist != null)
            {
                for (int i = 0; i < _data.selectlist.Length; i++)
                {
                    item.selectList.Add(_data.selectlist[i]);
                }
            }
            recordList.Add(item);
        }
    }

    public List<YKQDataWeiXinRecord> GetRecordList()
    {
        return recordList;
    }
}
