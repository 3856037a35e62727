/*
 * Week grid of the calendar. It holds the day columns and the run button, turns event-button
 * clicks into a select, switch or deselect flow, and adds, deletes and finds event buttons by
 * passing the work to the day whose day number matches. selectBtn is the shared selection state.
 * The first selection fades the other days, slides the chosen day to day 0's position, and fills
 * and fades in the event page. Clicking another button only refills the page, and clicking the
 * same button again restores every day and fades the page out. The run button executes the
 * calendar's current event.
 */
using static MyGirl;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiCalendarWeek : MonoBehaviour
{
    public Button runBtn;

    public List<YKQUiCalendarDay> dayList;

    /// <summary>
    /// Base duration for the selection animations; each step uses a fraction of it.
    /// </summary>
    private const float FADE_TIME = 1f;
    /// <summary>
    /// Local position of the day whose day number is 0, captured in Init; the selected day slides
    /// here. It stays Vector3.zero if no such day exists, and if several match, the last one wins.
    /// </summary>
    private Vector3 daySelectPos;
    /// <summary>
    /// The currently selected event button, or null when nothing is selected.
    /// </summary>
    private YKQUiCalendarEventBtn selectBtn;

    public void Init()
    {
        runBtn.onClick.AddListener(RunBtnClick);

        if (dayList != null)
        {
            for (int i = 0; i < dayList.Count; i++)
            {
                dayList[i].Init();
                if (dayList[i].day == 0)
                {
                    daySelectPos = dayList[i].transform.localPosition;
                }
            }
        }
    }

    public void UpdateUi()
    {

    }

    public void Open()
    {
        runBtn.gameObject.SetActive(true);
    }

    /// <summary>
    /// Deselects and restores the days even when nothing was selected, so closing always leaves the
    /// grid unselected and the event page fading out.
    /// </summary>
    public void Close()
    {
        runBtn.gameObject.SetActive(true);
        if(selectBtn != null)
        {
            selectBtn.UnSelect();
        }
       
        selectBtn = null;
        DayEventBtnUnSelect();
    }

    public void DayEventBtnSelect(YKQUiCalendarEventBtn _btn, bool _isFade = true)
    {
        // Clicks are ignored while the event page reports that it cannot fade.
        if (sceneMgr.ykq.ui.calendar.eventPage.IsCanFade())
        {
            if (selectBtn == null)
            {
                selectBtn = _btn;
                selectBtn.Select();
                DayEventBtnSelectFirst(_isFade);
            }
            else
            {
                if (selectBtn != _btn)
                {
                    selectBtn.UnSelect();
                    selectBtn = _btn;
                    selectBtn.Select();
                    DayEventBtnSelect();
                }
                else
                {
                    selectBtn.UnSelect();
                    selectBtn = null;
                    DayEventBtnUnSelect();
                }
            }
        }
    }

    private void DayEventBtnSelectFirst(bool _isFade = true)
    {
        YKQDataCalendarWeek.CalendarEvent _selectEventData = selectBtn.GetEventData();

        //整体以事件点击的日期为当天，其他都淡出，然后选项列表
        if (dayList != null)
        {
            // With FADE_TIME at 1, other days fade over 0.8 s and the chosen day slides over 0.4
            // s. With _isFade false, the days stay in place and the event page is filled without
            // fading in, but the run button is still hidden.
            if (_isFade)
            {
                for (int i = 0; i < dayList.Count; i++)
                {
                    if (dayList[i].day != _selectEventData.day)
                    {
                        dayList[i].FadeOut(FADE_TIME * 0.8f);
                    }
                    else
                    {
                        dayList[i].Select(daySelectPos, FADE_TIME * 0.4f);
                    }
                }
            }
        }
        runBtn.gameObject.SetActive(false);

        //事件列表
        sceneMgr.ykq.ui.calendar.eventPage.list.ClearSelect();
        sceneMgr.ykq.ui.calendar.eventPage.list.UpdateList();

        // Clears the description before loading the chosen event's ID. The page's select button
        // then follows the event's stored state.
        sceneMgr.ykq.ui.calendar.eventPage.desc.Clear();
        sceneMgr.ykq.ui.calendar.eventPage.desc.SetData(_selectEventData.ID, true);

        sceneMgr.ykq.ui.calendar.eventPage.finishDesc.SetData(_selectEventData.ID);
        sceneMgr.ykq.ui.calendar.eventPage.CheckSelectBtnState(selectBtn.GetEventData().state);

        if (_isFade)
        {
            //最旁边显示事件的提示
            sceneMgr.ykq.ui.calendar.eventPage.FadeIn(FADE_TIME * 0.6f);
        }
    }

    private void DayEventBtnSelect()
    {
        // Used when switching between buttons. The days are already arranged, so only the event
        // page contents are refreshed.
        YKQDataCalendarWeek.CalendarEvent _selectEventData = selectBtn.GetEventData();

        //事件列表
        sceneMgr.ykq.ui.calendar.eventPage.list.ClearSelect();
        sceneMgr.ykq.ui.calendar.eventPage.list.UpdateList();

        sceneMgr.ykq.ui.calendar.eventPage.desc.Clear();
        sceneMgr.ykq.ui.calendar.eventPage.desc.SetData(_selectEventData.ID, true);

        sceneMgr.ykq.ui.calendar.eventPage.finishDesc.SetData(_selectEventData.ID);
        sceneMgr.ykq.ui.calendar.eventPage.CheckSelectBtnState(selectBtn.GetEventData().state);
    }

    private void DayEventBtnUnSelect()
    {
        if (dayList != null)
        {
            for (int i = 0; i < dayList.Count; i++)
            {
                // Every day, not just the selected one, moves back to its Init position over 0.4 s
                // and fades in over 0.8 s. The event page fades out over 0.3 s.
                dayList[i].UnSelect(FADE_TIME);
            }
        }
        runBtn.gameObject.SetActive(true);

        sceneMgr.ykq.ui.calendar.eventPage.FadeOut(FADE_TIME * 0.3f);
    }

    /// <summary>
    /// 获取选中的事件按钮
    /// </summary>
    public YKQUiCalendarEventBtn GetSelectEventBtn()
    {
        return selectBtn;
    }

    /// <summary>
    /// 更新周事件表
    /// </summary>
    public void UpdateCalendar(YKQDataCalendarWeek _week)
    {
        // Existing buttons are not cleared here; DelAllEvent removes them.
        if(_week!=null && _week.eventList != null)
        {
            for (int i = 0; i < _week.eventList.Count; i++)
            {
                AddEvent(_week.eventList[i]);
            }
        }
        

        // The run button is shown only when the displayed week is the role's current week.
        if (_week.week == sceneMgr.ykq.data.role.week)
        {
            runBtn.gameObject.SetActive(true);
        }
        else
        {
            runBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 添加事件按钮
    /// </summary>
    private YKQUiCalendarEventBtn AddEvent(YKQDataCalendarWeek.CalendarEvent _event)
    {
        if (dayList != null)
        {
            for (int i = 0; i < dayList.Count; i++)
            {
                // Only the first day with the event's day number receives it. An event whose day
                // matches no column returns null.
                if (dayList[i].day == _event.day)
                {
                    return dayList[i].AddEvent(_event);
                }
            }
        }

        return null;
    }

    /// <summary>
    /// 检查状态
    /// </summary>
    public void CheckState()
    {
        if (dayList != null)
        {
            for (int i = 0; i < dayList.Count; i++)
            {
                dayList[i].CheckState();
            }
        }
    }

    /// <summary>
    /// 删除当前周的事件
    /// </summary>
    public void DelCurrentWeekEvent(int _day, int _startTime)
    {
        if (dayList != null)
        {
            for (int i = 0; i < dayList.Count; i++)
            {
                if (dayList[i].day == _day)
                {
                    // Deletion always targets the role's current week.
                    dayList[i].DelEvent(sceneMgr.ykq.data.role.week, _day, _startTime);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// 添加当前周事件
    /// </summary>
    public void AddCurrentWeekEvent(YKQDataCalendarWeek.CalendarEvent _event, bool _isSelectEvent)
    {
        // Events from other weeks are ignored. With _isSelectEvent, the new button is selected
        // through DayEventBtnSelect without fading, so the event page fills in place.
        if (_event.week == sceneMgr.ykq.data.role.week)
        {
            if (_isSelectEvent)
            {
                DayEventBtnSelect(AddEvent(_event), false);
            }
            else
            {
                AddEvent(_event);
            }
        }
    }

    /// <summary>
    /// 删除所有的事件
    /// </summary>
    public void DelAllEvent()
    {
        if (dayList != null)
        {
            for (int i = 0; i < dayList.Count; i++)
            {
                dayList[i].DelAllEvent();
            }
        }
    }

    /// <summary>
    /// 获取当前执行的事件
    /// </summary>
    public YKQUiCalendarEventBtn GetCurrentEvent()
    {
        if (dayList != null)
        {
            for (int i = 0; i < dayList.Count; i++)
            {
                // Days are searched in list order, and the first hit is returned.
                YKQUiCalendarEventBtn _event = dayList[i].GetCurrentEvent();
                if (_event != null)
                {
                    return _event;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// 获取事件的位置
    /// </summary>
    public YKQUiCalendarEventBtn GetEventObj(int _stroyID)
    {
        if (dayList != null)
        {
            for (int i = 0; i < dayList.Count; i++)
            {
                YKQUiCalendarEventBtn _null = dayList[i].GetEventObj(_stroyID);
                if (_null != null)
                {
                    return _null;
                }
            }
        }

        return null;
    }

    public GameObject GetCurrentImg()
    {
        if (dayList != null)
        {
            for (int i = 0; i < dayList.Count; i++)
            {
                GameObject _null = dayList[i].GetCurrentImg();
                if (_null != null)
                {
                    return _null;
                }
            }
        }

        return null;
    }

    #region 底部按钮事件
    /// <summary>
    /// 继续按钮
    /// </summary>
    private void RunBtnClick()
    {
        sound.PlayBtnSound();
        //执行当前事件
        YKQDataCalendarCurrentEvent _currentEvent = sceneMgr.ykq.data.calendar.GetCurrentEvent();
        // Runs the calendar's current event by its eventID, day and startTime, regardless of which
        // button is selected.
        commandMgr.ykq.EventRun(_currentEvent.eventID, _currentEvent.day, _currentEvent.startTime);
    }
    #endregion
}
