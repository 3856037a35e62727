using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Guide steps on the calendar (planner) screen: the event now due, its marker, the run button and
/// the back button. Each public method taking a List&lt;string&gt; can be named by a step key.
/// </summary>
public class YKQUiGuideFunctionCalendar : YKQUiGuideFunctionStep
{
    // 日历界面 当前执行的事件
    public void CalendarCurrentEvent(List<string> _parList)
    {
        YKQUiCalendarEventBtn eventBtn = MyGirl.sceneMgr.ykq.ui.calendar.week.GetCurrentEvent();
        if (eventBtn != null)
        {
            GameObject newEvent = CreateGuideObj(eventBtn.gameObject, _parList);
            if (newEvent != null)
            {
                YKQUiCalendarEventBtn newEventBtn = newEvent.GetComponent<YKQUiCalendarEventBtn>();
                if (newEventBtn != null && newEventBtn.btn != null)
                {
                    newEventBtn.btn.onClick.AddListener(this.CalendarCurrentEventClick);
                }
            }
        }
    }

    /// <summary>
    /// Selects the real button of the current event, which slides the event page in, then removes
    /// the overlay and advances the guide.
    /// </summary>
    private void CalendarCurrentEventClick()
    {
        MyGirl.sound.PlayBtnSound();

        YKQUiCalendarEventBtn eventBtn = MyGirl.sceneMgr.ykq.ui.calendar.week.GetCurrentEvent();
        if (eventBtn != null)
        {
            MyGirl.sceneMgr.ykq.ui.calendar.week.DayEventBtnSelect(eventBtn);
        }

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    // 日历界面 当前时间标记（只展示，点击页面继续）
    public void CalendarCurrentImg(List<string> _parList)
    {
        GameObject currentImg = MyGirl.sceneMgr.ykq.ui.calendar.week.GetCurrentImg();
        if (currentImg != null)
        {
            CreateGuideObj(currentImg, _parList);
        }
    }

    // 日历界面 继续（执行）按钮
    public void CalendarRunBtn(List<string> _parList)
    {
        CreateGuideBtn(MyGirl.sceneMgr.ykq.ui.calendar.week.runBtn.gameObject, _parList, this.CalendarRunBtnClick);
    }

    /// <summary>
    /// Runs the current event from the calendar data, as the week's run button does.
    /// </summary>
    private void CalendarRunBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        YKQDataCalendarCurrentEvent currentEvent = MyGirl.sceneMgr.ykq.data.calendar.GetCurrentEvent();
        if (currentEvent != null)
        {
            MyGirl.commandMgr.ykq.EventRun(currentEvent.eventID, currentEvent.day, currentEvent.startTime);
        }

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    // 日历界面 返回按钮
    public void CalendarBackBtn(List<string> _parList)
    {
        CreateGuideBtn(MyGirl.sceneMgr.ykq.ui.calendar.myInfo.backBtn.gameObject, _parList, this.CalendarBackBtnClick);
    }

    /// <summary>
    /// Closes the calendar back to the main screen, then removes the overlay and advances the
    /// guide.
    /// </summary>
    private void CalendarBackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.index.videoBg.Play();
        MyGirl.sceneMgr.ykq.ui.calendar.Close();

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }
}
