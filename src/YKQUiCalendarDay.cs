/*
 * One day column of the week grid. For each calendar event it creates an event button, picking a
 * prefab by duration and placing it at the time slot whose startTime matches. It keeps the buttons
 * in eventBtnList so the week can fade, refresh, find or delete them. Select slides the column to
 * a target position, and UnSelect slides it back to the position captured in Init, so Init must
 * run before either.
 */
using DG.Tweening;
using static MyGirl;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiCalendarDay : MonoBehaviour
{
    public Image img;
    public Text dayText;
    public List<YKQUiCalendarDayTimePos> timePosList;

    public int day;
    /// <summary>
    /// Local position captured in Init. UnSelect returns the column here.
    /// </summary>
    private Vector3 objPos;

    //事件对象列表
    List<YKQUiCalendarEventBtn> eventBtnList = new List<YKQUiCalendarEventBtn>();

    public void Init()
    {
        objPos = transform.localPosition;

        if (timePosList != null)
        {
            for (int i = 0; i < timePosList.Count; i++)
            {
                timePosList[i].Init();
            }
        }

        UpdateUi();
    }

    public void UpdateUi()
    {
        CheckCurrentWeek();
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 淡出
    /// </summary>
    public void FadeOut(float _time)
    {
        // The column's image, its label and every event button fade together, and each tween is
        // started with Play.
        img.DOFade(0, _time).Play();
        dayText.DOFade(0, _time).Play();

        if (eventBtnList != null)
        {
            for (int i = 0; i < eventBtnList.Count; i++)
            {
                eventBtnList[i].FadeOut(_time);
            }
        }
    }

    /// <summary>
    /// 淡入
    /// </summary>
    public void FadeIn(float _time)
    {
        img.DOFade(1f, _time).Play();
        dayText.DOFade(1f, _time).Play();

        if (eventBtnList != null)
        {
            for (int i = 0; i < eventBtnList.Count; i++)
            {
                eventBtnList[i].FadeIn(_time);
            }
        }
    }

    /// <summary>
    /// 被选中
    /// </summary>
    public void Select(Vector3 _pos, float _time)
    {
        transform.DOLocalMove(_pos, _time).Play();
    }

    /// <summary>
    /// 取消被选中
    /// </summary>
    public void UnSelect(float _time)
    {
        // The return move uses 40% of the given time and the fade-in uses 80%. With 1 second, the
        // column is back in place after 0.4 s and fully visible after 0.8 s.
        transform.DOLocalMove(objPos, _time * 0.4f).Play();
        FadeIn(_time * 0.8f);
    }

    /// <summary>
    /// 检查状态
    /// </summary>
    public void CheckState()
    {
        CheckCurrentWeek();

        if (eventBtnList != null)
        {
            for (int i = 0; i < eventBtnList.Count; i++)
            {
                eventBtnList[i].CheckState();
            }
        }
    }

    /// <summary>
    /// 检查是不是当前周
    /// </summary>
    private void CheckCurrentWeek()
    {
        YKQDataCalendarCurrentEvent _currentEvent = sceneMgr.ykq.data.calendar.GetCurrentEvent();
        if (_currentEvent != null)
        {
            int _currentDay = day;
            int _currentDay2 = _currentEvent.day;
        }
    }

    /// <summary>
    /// 添加事件
    /// </summary>
    public YKQUiCalendarEventBtn AddEvent(YKQDataCalendarWeek.CalendarEvent _data)
    {
        // An event with ID 0 produces no button. Only durations 1, 2 and 4 have prefabs, so any
        // other duration, or a missing prefab, also returns null. If no slot has the event's
        // startTime, the button is placed at Vector3.zero.
        if (_data.ID != 0 && timePosList != null)
        {
            GameObject _eventBtnObj = null;
            Vector3 _objPos = GetTimePos(_data.startTime);
            if (_data.duration == 1 && sceneMgr.ykq.resources.eventBtn1 != null)
            {
                _eventBtnObj = Instantiate(sceneMgr.ykq.resources.eventBtn1, transform);
            }
            else if (_data.duration == 2 && sceneMgr.ykq.resources.eventBtn2 != null)
            {
                _eventBtnObj = Instantiate(sceneMgr.ykq.resources.eventBtn2, transform);
            }
            else if (_data.duration == 4 && sceneMgr.ykq.resources.eventBtn4 != null)
            {
                _eventBtnObj = Instantiate(sceneMgr.ykq.resources.eventBtn4, transform);
            }

            if (_eventBtnObj != null)
            {
                _eventBtnObj.transform.localScale = Vector3.one;

                YKQUiCalendarEventBtn _null = _eventBtnObj.GetComponent<YKQUiCalendarEventBtn>();
                // Init must come before SetData: Init blanks all overlays, and SetData then turns
                // on the ones the config asks for.
                _null.Init();
                _null.SetData(_data);
                eventBtnList.Add(_null);

                float _height = GetTimeHieght(_data.startTime);
                // Moves the button down by half the difference between its height and the slot's
                // height. A 120-tall button on a 40-tall slot moves down by 60 - 20 = 40.
                _objPos.y -= _null.btnImg.rectTransform.rect.height / 2 - _height / 2;
                _eventBtnObj.transform.localPosition = _objPos;

                // The line image appears only for 1- or 2-slot events starting at 8, 13 or 18.
                // Events with duration 4 never get it.
                if (_data.duration == 1 || _data.duration == 2)
                {
                    if (_data.startTime == 8 || _data.startTime == 13 || _data.startTime == 18)
                    {
                        _null.ShowLineImg();
                    }
                }

                return _null;
            }
        }

        return null;
    }

    /// <summary>
    /// 删除事件
    /// </summary>
    public void DelEvent(int _week, int _day, int _startTime)
    {
        if (eventBtnList != null)
        {
            for (int i = 0; i < eventBtnList.Count; i++)
            {
                YKQDataCalendarWeek.CalendarEvent _data = eventBtnList[i].GetEventData();
                // Matches on week, day and startTime, not on ID. Only the first match is
                // destroyed, and it is removed immediately rather than at the end of the frame.
                if (_data.week == _week && _data.day == _day && _data.startTime == _startTime)
                {
                    DestroyImmediate(eventBtnList[i].gameObject);
                    eventBtnList.RemoveAt(i);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// 删除所有
    /// </summary>
    public void DelAllEvent()
    {
        if (eventBtnList != null)
        {
            for (int i = 0; i < eventBtnList.Count; i++)
            {
                // Destroys every button before clearing the list, leaving the column empty for the
                // next UpdateCalendar.
                DestroyImmediate(eventBtnList[i].gameObject);
            }
            eventBtnList.Clear();
        }
    }

    /// <summary>
    /// 获取事件的位置
    /// </summary>
    public YKQUiCalendarEventBtn GetEventObj(int _stroyID)
    {
        if (eventBtnList != null)
        {
            for (int i = 0; i < eventBtnList.Count; i++)
            {
                // Returns the first button whose event ID equals the argument, or null if none
                // does.
                if (eventBtnList[i].GetEventData().ID == _stroyID)
                {
                    return eventBtnList[i];
                }
            }
        }

        return null;
    }

    public GameObject GetCurrentImg()
    {
        if (eventBtnList != null)
        {
            for (int i = 0; i < eventBtnList.Count; i++)
            {
                // The current event is fetched on each pass. The result is null when there is no
                // current event or when none of this column's buttons matches it by week, day and
                // startTime.
                YKQDataCalendarCurrentEvent _currentEvent = sceneMgr.ykq.data.calendar.GetCurrentEvent();
                if (_currentEvent != null && _currentEvent.week == eventBtnList[i].GetEventData().week && _currentEvent.day == eventBtnList[i].GetEventData().day && _currentEvent.startTime == eventBtnList[i].GetEventData().startTime)
                {
                    return eventBtnList[i].currentImg.gameObject;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 获取当前执行的事件对象
    /// </summary>
    public YKQUiCalendarEventBtn GetCurrentEvent()
    {
        if (eventBtnList != null)
        {
            for (int i = 0; i < eventBtnList.Count; i++)
            {
                // Uses the same match as GetCurrentImg but returns the button instead of its
                // current-event image.
                YKQDataCalendarCurrentEvent _currentEvent = sceneMgr.ykq.data.calendar.GetCurrentEvent();
                if (_currentEvent != null && _currentEvent.week == eventBtnList[i].GetEventData().week && _currentEvent.day == eventBtnList[i].GetEventData().day && _currentEvent.startTime == eventBtnList[i].GetEventData().startTime)
                {
                    return eventBtnList[i];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// 获取时间位置
    /// </summary>
    private Vector3 GetTimePos(int _startTime)
    {
        Vector3 _pos = Vector3.zero;
        if (timePosList != null)
        {
            for (int i = 0; i < timePosList.Count; i++)
            {
                // The first slot with an equal startTime wins. No match yields Vector3.zero.
                if (timePosList[i].startTime == _startTime)
                {
                    return timePosList[i].transform.localPosition;
                }
            }
        }

        return _pos;
    }

    /// <summary>
    /// 获取时间高度
    /// </summary>
    private float GetTimeHieght(int _startTime)
    {
        if (timePosList != null)
        {
            for (int i = 0; i < timePosList.Count; i++)
            {
                // No matching slot yields height 0, so AddEvent then offsets the button by its own
                // half-height alone.
                if (timePosList[i].startTime == _startTime)
                {
                    return timePosList[i].GetHeight();
                }
            }
        }

        return 0;
    }
}
