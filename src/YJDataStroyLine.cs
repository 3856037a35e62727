/*
 * Tracks the current plot line event and its state, plus the list of unlocked event IDs.
 * SaveStroyLine replaces all three from server data, and AddStroyLine moves to a new event while
 * adding it to the unlocked list once. Init resets only the current event and state, and Clear
 * resets only the unlocked list.
 */
using UnityEngine;
using System.Collections.Generic;

//剧情线数据
public class  YJDataStroyLine
{
    private  int currentEventID = 0;                                 //剧情线
    private  int currentEventState = 0;                              //剧情线状态
    private List<int> unlockEventIDList = new List<int>();           //已解锁剧情
 
    public void Init()
    {
        currentEventID      = 0;
        currentEventState   = 0;
    }

    public void Clear()
    {
        unlockEventIDList.Clear();
    }

    //保存剧情线消息
    public void SaveStroyLine(int _currentID, int _currentState, int[] _unlockList)
    {
        currentEventID = _currentID;
        currentEventState = _currentState;

        // The old unlocked list is always dropped, so a null array leaves it empty.
        unlockEventIDList.Clear();

        if (_unlockList != null)
        {
            for (int i = 0; i < _unlockList.Length ; ++i)
            {
                unlockEventIDList.Add(_unlockList[i]);
            }
        }
    }

    //推出剧情直接解锁剧情
    public void AddStroyLine(int _currentID, int _currentState)
    {
        currentEventID      = _currentID;
        currentEventState   = _currentState;

        bool isHave  = false;

        // The duplicate check keeps each event ID in the list at most once through this path,
        // while SaveStroyLine copies server IDs as given.
        for (int j = 0; j < unlockEventIDList.Count; ++j)
        {
            if (unlockEventIDList[j] == _currentID)
            {
                isHave = true;
                break;
            }
        }

        if (!isHave)
        {
            unlockEventIDList.Add(_currentID);
        }
    }

    //获得剧情线ID   
    public int GetCurrentEventID()
    {
        return currentEventID;
    }

    //获得剧情状态
    public int GetCurrentEventState()
    {
        return currentEventState;
    }

    //剧情线是否解锁
    public bool IsUnlock(int _eventID)
    {
        for (int j = 0; j < unlockEventIDList.Count; ++j )
        {
            if (unlockEventIDList[j] == _eventID)
            {
                return true;
            }
        }

        return false;
    }

}
