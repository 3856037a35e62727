/*
 * Stores the player's work-plan tasks from server WorkPlanInfo records, taking each task's type
 * from MyGirl.configMgr.ykq.GetWeekTask. SaveMemorandumList replaces the list, and
 * UpdateMemorandum changes state and finish time on entries matched by their index field. The
 * type-filtered getters return copies, and GetMemorandum picks by position within such a filtered
 * copy.
 */
using System.Collections.Generic;

public class YKQDataMemorandum
{
    List<YKQDataMemorandumItem> memorandumList = new List<YKQDataMemorandumItem>();

    public void Init()
    {

    }

    public void Clear()
    {
        memorandumList.Clear();
    }

    public void SaveMemorandumList(TalsaTo.WorkPlanInfo[] _data)
    {
        if (_data != null)
        {
            memorandumList.Clear();
            for (int i = 0; i < _data.Length; i++)
            {
                YKQDataMemorandumItem e = new YKQDataMemorandumItem();
                e.index = _data[i].idx;
                e.ID = _data[i].taskid;
                e.needTime = _data[i].needtime;
                e.finishTime = _data[i].finishtime;
                e.state = _data[i].state;

                // A task with no config entry keeps type 0.
                ConfigDefYKQ.YKQWeekTask o = MyGirl.configMgr.ykq.GetWeekTask(e.ID);
                if (o != null)
                {
                    e.type = o.type;
                }

                memorandumList.Add(e);
            }
        }
    }

    /// <summary>
    /// Only state and finishTime are updated. Records whose idx matches no stored entry are
    /// ignored, and break stops at the first match.
    /// </summary>
    public void UpdateMemorandum(TalsaTo.WorkPlanInfo[] _data)
    {
        if (_data != null)
        {
            for (int i = 0; i < _data.Length; i++)
            {
                for (int j = 0; j < memorandumList.Count; j++)
                {
                    if ( memorandumList[j].index == _data[i].idx )
                    {
                        memorandumList[j].state = _data[i].state;
                        memorandumList[j].finishTime = _data[i].finishtime;
                        break;
                    }
                }
            }
        }
    }

    public List<YKQDataMemorandumItem> GetMemorandumList()
    {
        return memorandumList;
    }

    /// <summary>
    /// Builds new item objects, so editing the result does not affect the stored list.
    /// </summary>
    public List<YKQDataMemorandumItem> GetMemorandumList( int _eventType )
    {
        List<YKQDataMemorandumItem> sList = new List<YKQDataMemorandumItem>();
        for (int i = 0; i < memorandumList.Count; i++)
        {
            if (memorandumList[i].type == _eventType)
            {
                YKQDataMemorandumItem e = new YKQDataMemorandumItem();
                e.index = memorandumList[i].index;
                e.ID = memorandumList[i].ID;
                e.needTime = memorandumList[i].needTime;
                e.finishTime = memorandumList[i].finishTime;
                e.state = memorandumList[i].state;
                e.type = memorandumList[i].type;

                sList.Add(e);
            }
        }
        return sList;
    }

    /// <summary>
    /// _index is a position in the filtered list, not the item's index field. For example, with
    /// stored types [1, 2, 1], GetMemorandum(1, 1) returns the third item. The filtered list is
    /// rebuilt on each call, and out-of-range positions give null.
    /// </summary>
    public YKQDataMemorandumItem GetMemorandum( int _eventType, int _index )
    {
        List<YKQDataMemorandumItem> aList = GetMemorandumList(_eventType );
        if ( aList.Count > _index && _index >= 0 )
        {
            return aList[_index];
        }
        return null;
    }
}

public class YKQDataMemorandumItem
{
    public int index;
    public int ID;
    public int needTime;
    public int finishTime;
    public int state;
    public int type;
}

/// <summary>
/// Numbered separately from YKQDataEvenDef's STATE_ values: here 0 means running.
/// </summary>
public class YKQDataMemorandumDef
{
    public const int STATE_RUNING = 0;
    public const int STATE_FINISH = 1;
    public const int STATE_PRIZE = 2;
    public const int STATE_OVER_TIME = 3;
}
