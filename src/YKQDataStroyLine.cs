/*
 * Tracks the current story event ID and its state, plus the IDs of unlocked events. SaveStroyLine
 * replaces all three, and a null array leaves no unlocked IDs. AddStroyLine moves to a new current
 * event and adds its ID only if it is absent. Init resets the current ID and state but not the
 * list, while Clear empties the list but keeps them.
 */
using System.Collections.Generic;
using UnityEngine;
using TalsaTo;

public class YKQDataStroyLine
{
    private int currentEventID;
    private int currentEventState;
    private List<int> unlockEventIDList = new List<int>();

    public void Init()
    {
        currentEventID = 0;
        currentEventState = 0;
    }

    public void Clear()
    {
        unlockEventIDList.Clear();
    }

    public void SaveStroyLine(int _currentID, int _currentState, int[] _unlockList)
    {
        currentEventID = _currentID;
        currentEventState = _currentState;
        unlockEventIDList.Clear();
        if (_unlockList != null)
        {
            for (int i = 0; i < _unlockList.Length; i++)
            {
                unlockEventIDList.Add(_unlockList[i]);
            }
        }
    }

    public void AddStroyLine(int _currentID, int _currentState)
    {
        currentEventID = _currentID;
        currentEventState = _currentState;
        // The linear search keeps AddStroyLine from adding an ID twice; SaveStroyLine copies its
        // array as given.
        bool isHave = false;
        for (int i = 0; i < unlockEventIDList.Count; i++)
        {
            if (unlockEventIDList[i] == _currentID)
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

    public int GetCurrentEventID()
    {
        return currentEventID;
    }

    public int GetCurrentEventState()
    {
        return currentEventState;
    }

    public bool IsUnlock(int _eventID)
    {
        for (int i = 0; i < unlockEventIDList.Count; i++)
        {
            if (unlockEventIDList[i] == _eventID)
            {
                return true;
            }
        }
        return false;
    }
}
