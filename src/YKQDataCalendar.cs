/*
 * Keeps the player's schedule as a list of weeks, each holding calendar events built from server
 * ScheduleInfo records, and tracks one "current event" position. Most lookups and edits target the
 * week whose number equals MyGirl.sceneMgr.ykq.data.role.week, so results depend on that role
 * value at call time. SaveCalendar fills the weeks, and the Add/Del/SaveCurrentEventState methods
 * then change the current week's events in place. SaveCurrentEvent stores a week/day/start
 * position and resolves it to an event ID through CheckCurrentEvent.
 */
using System.Collections.Generic;

public class YKQDataCalendar
{
    /// <summary>
    /// Holds at most one entry per week number, because SaveCalendar skips any week number
    /// IsSaveWeek already finds.
    /// </summary>
    List<YKQDataCalendarWeek> weekList = new List<YKQDataCalendarWeek>();
    /// <summary>
    /// Null until the first SaveCurrentEvent call creates it; later calls reuse the same object.
    /// </summary>
    YKQDataCalendarCurrentEvent currentEvent;

    //---------------------------------data------------------------------------
    public void Init()
    {

    }

    public void Clear()
    {
        weekList.Clear();
    }

    /// <summary>
    /// Only _isReset == 1 wipes the stored weeks. For a week already present, the call changes
    /// nothing, so new _info for that week is dropped unless a reset comes with it.
    /// </summary>
    public void SaveCalendar(int _week, TalsaTo.ScheduleInfo[] _info, int _isReset)
    {
        if (_isReset == 1)
        {
            weekList.Clear();
        }
        if (!IsSaveWeek(_week))
        {
            YKQDataCalendarWeek week = new YKQDataCalendarWeek();
            week.week = _week;
            week.eventList = new List<YKQDataCalendarWeek.CalendarEvent>();
            // A null _info still stores the week, with an empty event list.
            if (_info != null)
            {
                for (int i = 0; i < _info.Length; i++)
                {
                    YKQDataCalendarWeek.CalendarEvent e = new YKQDataCalendarWeek.CalendarEvent();
                    // Each event copies its week number so it stays identifiable when handled
                    // apart from its week.
                    e.week = week.week;
                    e.ID = _info[i].id;
                    e.day = _info[i].indexday;
                    e.startTime = _info[i].indextime;
                    e.duration = _info[i].continuetime;
                    e.state = _info[i].type;
                    week.eventList.Add(e);
                }
            }
            weekList.Add(week);
        }
    }

    /// <summary>
    /// Removes only the first event in the current week matching both _day and _startTime. Nothing
    /// happens if the current week is not stored or has no match.
    /// </summary>
    public void DelCurrentWeekCalendar(int _day, int _startTime)
    {
        if (weekList != null)
        {
            for (int i = 0; i < weekList.Count; i++)
            {
                if (weekList[i].week == MyGirl.sceneMgr.ykq.data.role.week)
                {
                    for (int j = 0; j < weekList[i].eventList.Count; j++)
                    {
                        if (weekList[i].eventList[j].day == _day && weekList[i].eventList[j].startTime == _startTime)
                        {
                            weekList[i].eventList.RemoveAt(j);
                            return;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Appends without checking for an existing event at the same slot. If the current week is not
    /// stored, nothing is saved and an all-zero event comes back instead of null, because
    /// CalendarEvent is a struct.
    /// </summary>
    public YKQDataCalendarWeek.CalendarEvent AddCurrentWeekCalendar(TalsaTo.ScheduleInfo _info)
    {
        if (weekList != null)
        {
            for (int i = 0; i < weekList.Count; i++)
            {
                if (weekList[i].week == MyGirl.sceneMgr.ykq.data.role.week)
                {
                    YKQDataCalendarWeek.CalendarEvent e = new YKQDataCalendarWeek.CalendarEvent();
                    e.week = weekList[i].week;
                    e.ID = _info.id;
                    e.day = _info.indexday;
                    e.startTime = _info.indextime;
                    e.duration = _info.continuetime;
                    e.state = _info.type;
                    weekList[i].eventList.Add(e);
                    // The caller receives a copy of the struct, so changing it does not change the
                    // stored event.
                    return e;
                }
            }
        }
        return new YKQDataCalendarWeek.CalendarEvent();
    }

    /// <summary>
    /// Returns the stored week object itself, so edits to its eventList change the saved calendar.
    /// Returns null when the week number is absent.
    /// </summary>
    public YKQDataCalendarWeek GetWeek(int _week)
    {
        if (weekList != null)
        {
            for (int i = 0; i < weekList.Count; i++)
            {
                if (weekList[i].week == _week)
                {
                    return weekList[i];
                }
            }
        }
        return null;
    }

    public YKQDataCalendarWeek GetCurrentWeek()
    {
        if (weekList != null)
        {
            for (int i = 0; i < weekList.Count; i++)
            {
                if (weekList[i].week == MyGirl.sceneMgr.ykq.data.role.week)
                {
                    return weekList[i];
                }
            }
        }
        return null;
    }

    public YKQDataCalendarCurrentEvent GetCurrentEvent()
    {
        return currentEvent;
    }

    /// <summary>
    /// eventID is reset to 0 before the lookup, so it stays 0 when no stored event sits at that
    /// week/day/start.
    /// </summary>
    public void SaveCurrentEvent(int _week, int _day, int _startTime)
    {
        if (currentEvent == null)
        {
            currentEvent = new YKQDataCalendarCurrentEvent();
        }
        currentEvent.week = _week;
        currentEvent.day = _day;
        currentEvent.startTime = _startTime;
        currentEvent.eventID = 0;

        CheckCurrentEvent();
    }

    /// <summary>
    /// Relies on currentEvent already existing, which SaveCurrentEvent ensures. It stops at the
    /// first matching week, whether or not an event matched in it.
    /// </summary>
    public void CheckCurrentEvent()
    {
        if (weekList != null)
        {
            for (int i = 0; i < weekList.Count; i++)
            {
                if (weekList[i].week == currentEvent.week)
                {
                    for (int j = 0; j < weekList[i].eventList.Count; j++)
                    {
                        if (weekList[i].eventList[j].day == currentEvent.day && weekList[i].eventList[j].startTime == currentEvent.startTime)
                        {
                            currentEvent.eventID = weekList[i].eventList[j].ID;
                            return;
                        }
                    }
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Matches on ID, day and start time together, and only within the current week.
    /// </summary>
    public void SaveCurrentEventState(TalsaTo.ScheduleInfo _data)
    {
        if (_data != null && weekList != null)
        {
            for (int i = 0; i < weekList.Count; i++)
            {
                if (weekList[i].week == MyGirl.sceneMgr.ykq.data.role.week)
                {
                    for (int j = 0; j < weekList[i].eventList.Count; j++)
                    {
                        if (weekList[i].eventList[j].ID == _data.id && weekList[i].eventList[j].day == _data.indexday && weekList[i].eventList[j].startTime == _data.indextime)
                        {
                            // CalendarEvent is a struct, so the list indexer returns a copy. The
                            // copy is changed and written back because assigning to
                            // eventList[j].state directly would not compile.
                            YKQDataCalendarWeek.CalendarEvent e = weekList[i].eventList[j];
                            e.state = _data.type;
                            weekList[i].eventList[j] = e;
                            return;
                        }
                    }
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Unlike the current-week methods, this one searches the given _week. It returns an all-zero
    /// event when nothing matches all three keys.
    /// </summary>
    public YKQDataCalendarWeek.CalendarEvent GetCalendarEvent(int _week, int _day, int _startTime, int _eventID)
    {
       if ( weekList != null )
        {
            for (int i = 0; i < weekList.Count; i++)
            {
                if (weekList[i].week == _week)
                {
                    for (int j = 0; j < weekList[i].eventList.Count; j++)
                    {
                        if (weekList[i].eventList[j].ID == _eventID && weekList[i].eventList[j].day == _day && weekList[i].eventList[j].startTime == _startTime)
                        {
                            return weekList[i].eventList[j];
                        }
                    }
                }
            }
        }

        return new YKQDataCalendarWeek.CalendarEvent();
    }

    bool IsSaveWeek(int _week)
    {
        for (int i = 0; i < weekList.Count; i++)
        {
            if (weekList[i].week == _week)
            {
                return true;
            }
        }
        return false;
    }
}

public class YKQDataCalendarWeek
{
    public int week;
    public List<CalendarEvent> eventList;

    /// <summary>
    /// Value type: every read from eventList yields a copy, so changes must be written back through
    /// the list index.
    /// </summary>
    public struct CalendarEvent
    {
        public int week;
        public int ID;
        public int day;
        public int startTime;
        public int state;
        public int duration;
    }
}

public class YKQDataCalendarCurrentEvent
{
    public int week;
    public int day;
    public int startTime;
    public int eventID;
}
