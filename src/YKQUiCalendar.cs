/*
 * Top-level calendar window. Init sets up the girl info, player info, week grid, event page, week
 * picker and tip panels, then hides the window until Show or Open activates it. Open and Close
 * work as a pair with the index screen: Open turns its love and power button effects off, Close
 * turns them back on, and both re-run the guide check. UpdateCalendarAll pulls a week from the
 * calendar data and hands it to the week grid, which builds the event buttons.
 */
using UnityEngine;

public class YKQUiCalendar : MonoBehaviour
{
    public YKQUiCalendarGirlInfo girlInfo;
    public YKQUiCalendarMyInfo myInfo;
    public YKQUiCalendarWeek week;
    public YKQUiEventPage eventPage;
    public YKQUiCalendarSelectWeek selectWeek;
    public YKQUiCalendarTip tip;


    public void Init()
    {
        girlInfo.Init();
        myInfo.Init();
        week.Init();
        eventPage.Init();
        selectWeek.Init();
        tip.Init();

        Hide();
    }

    /// <summary>
    /// 显示窗口
    /// </summary>
    public void Show()
    {
        // Points the shared prize tip at this window, passing 0f, and clears it before anything is
        // shown. The wait mask gets the same treatment.
        MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(transform, 0f);
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();

        MyGirl.sceneMgr.waitMask.SetData(transform, 0f);
        MyGirl.sceneMgr.waitMask.Clear();

        eventPage.Hide();
        tip.Hide();
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 隐藏窗口
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 打开窗口
    /// </summary>
    public void Open()
    {
        //关闭爱气泡效果
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();

        MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(transform, 0f);
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();

        // week.Open only shows the run button. The day event buttons are built through
        // UpdateCalendarAll.
        week.Open();
        selectWeek.Open();

        tip.Hide();
        gameObject.SetActive(true);

        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    public void Close()
    {
        myInfo.CloseRefreshTimeTip();

        // Clears any selected event and slides every day back to its original place, so the next
        // Open starts with nothing selected.
        week.Close();

        tip.Hide();

        gameObject.SetActive(false);

        MyGirl.sceneMgr.ykq.ui.live.CheckData();
        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();

        //检测开启爱气泡效果
        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);
    }

    public void UpdateUi()
    {
        girlInfo.UpdateUi();
        myInfo.UpdateUi();
        week.UpdateUi();
        eventPage.UpdateUi();
    }

    /// <summary>
    /// 更新日历
    /// </summary>
    public void UpdateCalendarAll()
    {
        // Skips the grid when there is no current week or it has no event list. UpdateCalendar
        // only adds buttons, so existing ones remain until week.DelAllEvent removes them.
        YKQDataCalendarWeek _week = MyGirl.sceneMgr.ykq.data.calendar.GetCurrentWeek();
        if (_week != null && _week.eventList != null)
        {
            week.UpdateCalendar(_week);
        }
    }

    public void UpdateCalendarAll(int _week)
    {
        YKQDataCalendarWeek _week2 = MyGirl.sceneMgr.ykq.data.calendar.GetWeek(_week);
        if (_week2 != null && _week2.eventList != null)
        {
            week.UpdateCalendar(_week2);
        }
    }
}
