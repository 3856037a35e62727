/*
 * Lets the player step the calendar one week forward or back. A week already held in calendar data
 * is shown at once. Otherwise the direction is remembered, a wait mask is opened and the week is
 * requested. SelectWeekComplete later applies the remembered step, or SelectWeekFail drops it.
 * Open must run first to load the player's current week. Each switch clears the week's events
 * before the calendar is redrawn and its state rechecked.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiCalendarSelectWeek : MonoBehaviour
{
    public Button nextBtn;
    public Button previousBtn;
    public Text weekText;

    /// <summary>
    /// Zero-based week shown in the calendar; the label shows week + 1, so week 0 reads as 1.
    /// </summary>
    private int week;

    private enum SelectType
    {
        NULL,
        NEXT,
        PREVIOUS,
    }
    /// <summary>
    /// Direction of an outstanding week request, or NULL when nothing is pending.
    /// </summary>
    private SelectType selectType;

    public void Init()
    {
        nextBtn.onClick.AddListener(NextBtnClick);
        previousBtn.onClick.AddListener(PreviousBtnClick);
        weekText.text = "";
        selectType = SelectType.NULL;
    }

    private void NextBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Moves only if the next week's data is already present; otherwise the week is left
        // unchanged until the request completes.
        if (MyGirl.sceneMgr.ykq.data.calendar.GetWeek(week + 1) != null)
        {
            week++;
            List<string> _temp = new List<string>();
            _temp.Add((week + 1).ToString());
            weekText.text = MyGirl.language.General(28, _temp);
            MyGirl.sceneMgr.ykq.ui.calendar.week.DelAllEvent();
            MyGirl.sceneMgr.ykq.ui.calendar.UpdateCalendarAll(week);
            MyGirl.sceneMgr.ykq.ui.calendar.week.CheckState();
        }
        else
        {
            // The direction is stored so that the completion handler knows which way to step,
            // because the response does not carry it back here.
            selectType = SelectType.NEXT;
            MyGirl.sceneMgr.waitMask.Open("");
            MyGirl.commandMgr.ykq.GetCalendar(week + 1);
        }
    }

    private void PreviousBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (MyGirl.sceneMgr.ykq.data.calendar.GetWeek(week - 1) != null)
        {
            week--;
            List<string> _temp = new List<string>();
            _temp.Add((week + 1).ToString());
            weekText.text = MyGirl.language.General(28, _temp);
            MyGirl.sceneMgr.ykq.ui.calendar.week.DelAllEvent();
            MyGirl.sceneMgr.ykq.ui.calendar.UpdateCalendarAll(week);
            MyGirl.sceneMgr.ykq.ui.calendar.week.CheckState();
        }
        else
        {
            selectType = SelectType.PREVIOUS;
            MyGirl.sceneMgr.waitMask.Open("");
            MyGirl.commandMgr.ykq.GetCalendar(week - 1);
        }
    }

    /// <summary>
    /// Applies the pending step one week from the current value; with no pending direction it only
    /// clears the mask.
    /// </summary>
    public void SelectWeekComplete()
    {
        MyGirl.sceneMgr.waitMask.Clear();
        if (selectType == SelectType.NEXT)
        {
            week++;
            List<string> _temp = new List<string>();
            _temp.Add((week + 1).ToString());
            weekText.text = MyGirl.language.General(28, _temp);
            MyGirl.sceneMgr.ykq.ui.calendar.week.DelAllEvent();
            MyGirl.sceneMgr.ykq.ui.calendar.UpdateCalendarAll(week);
            MyGirl.sceneMgr.ykq.ui.calendar.week.CheckState();
        }
        else if (selectType == SelectType.PREVIOUS)
        {
            week--;
            List<string> _temp = new List<string>();
            _temp.Add((week + 1).ToString());
            weekText.text = MyGirl.language.General(28, _temp);
            MyGirl.sceneMgr.ykq.ui.calendar.week.DelAllEvent();
            MyGirl.sceneMgr.ykq.ui.calendar.UpdateCalendarAll(week);
            MyGirl.sceneMgr.ykq.ui.calendar.week.CheckState();
        }
        selectType = SelectType.NULL;
    }

    /// <summary>
    /// On failure the week and label are left as they were.
    /// </summary>
    public void SelectWeekFail()
    {
        MyGirl.sceneMgr.waitMask.Clear();
        selectType = SelectType.NULL;
    }

    public void Open()
    {
        // Resets to the player's current week each time, discarding any week picked earlier.
        week = MyGirl.sceneMgr.ykq.data.role.week;
        List<string> _temp = new List<string>();
        _temp.Add((week + 1).ToString());
        weekText.text = MyGirl.language.General(28, _temp);
    }

    /// <summary>
    /// True while a week request is outstanding.
    /// </summary>
    public bool IsSelectWeek()
    {
        if(selectType != SelectType.NULL)
        {
            return true;
        }
        return false;
    }

}
