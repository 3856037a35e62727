/*
 * Description panel for a calendar event. It shows the event's text, the stats the event changes,
 * and either an arrange or a cancel button. SetData looks the event up in config and fills the
 * panel. The buttons read the current selections from the calendar's event list and week view,
 * then either send arrange or cancel commands or refuse with a tip when the selected slot may not
 * be changed. Init must run once first to wire the buttons and initialize the stat rows; Clear
 * resets the texts and hides the buttons and rows.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiEventPageDesc : MonoBehaviour
{
    public Text descText;
    public Text subText;
    public Text descItemText;
    public Button arrangeBtn;
    public Button cancelBtn;
    public Button leaveBtn;

    /// <summary>
    /// A fixed pool of stat rows that SetData fills in order; its size caps how many stats can be
    /// shown.
    /// </summary>
    public List<YKQUiEventPageDescItem> descItemList;

    public void Init()
    {
        arrangeBtn.onClick.AddListener(ArrangeBtnClick);
        cancelBtn.onClick.AddListener(CancelBtnClick);
        leaveBtn.onClick.AddListener(LeaveBtnClick);

        // The list may be left unassigned, so every loop over it checks for null first.
        if (descItemList != null)
        {
            for (int i = 0; i < descItemList.Count; i++)
            {
                descItemList[i].Init();
            }
        }

        Clear();
    }

    public void Clear()
    {
        descText.text = "";
        subText.text = "";

        descItemText.gameObject.SetActive(false);

        arrangeBtn.gameObject.SetActive(false);
        cancelBtn.gameObject.SetActive(false);

        if (descItemList != null)
        {
            for (int i = 0; i < descItemList.Count; i++)
            {
                descItemList[i].Hide();
            }
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void UpdateUi()
    {
    }

    public void ArrangeBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // Needs both a list entry to place and a selected slot in the week view; if either is
        // missing, the click only plays the sound.
        YKQUiEventPageListItem selectItem = MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.GetSelectItem();
        YKQUiCalendarEventBtn dayEvent = MyGirl.sceneMgr.ykq.ui.calendar.week.GetSelectEventBtn();
        if (selectItem != null && dayEvent != null)
        {
            // Arranging is refused with the Event(1) tip when the slot's current event has config
            // type 1 or its state is 1 or 2. Otherwise the list item's ID is sent along with the
            // slot's day and start time.
            if (MyGirl.configMgr.ykq.GetEventInfo(dayEvent.GetEventData().ID).type == 1 ||
                dayEvent.GetEventData().state == 2 || dayEvent.GetEventData().state == 1)
            {
                MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.Event(1), true);
            }
            else
            {
                MyGirl.commandMgr.ykq.EventArrange(selectItem.GetData().ID, dayEvent.GetEventData().day,
                    dayEvent.GetEventData().startTime);
            }
        }
    }

    void CancelBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        YKQUiCalendarEventBtn dayEvent = MyGirl.sceneMgr.ykq.ui.calendar.week.GetSelectEventBtn();
        if (dayEvent != null)
        {
            // Cancelling has one more refusal than arranging: an event whose config isbg is 1
            // can't be cancelled either. Refusals show the Event(2) tip.
            ConfigDefYKQ.YKQAffairInfo info = MyGirl.configMgr.ykq.GetEventInfo(dayEvent.GetEventData().ID);
            if (info.isbg == 1 || info.type == 1 ||
                dayEvent.GetEventData().state == 2 || dayEvent.GetEventData().state == 1)
            {
                MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.Event(2), true);
            }
            else
            {
                MyGirl.commandMgr.ykq.EventCancel(dayEvent.GetEventData().ID, dayEvent.GetEventData().day,
                    dayEvent.GetEventData().startTime);
            }
        }
    }

    void LeaveBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // Passes the currently selected slot back to the week view's DayEventBtnSelect, with true.
        MyGirl.sceneMgr.ykq.ui.calendar.week.DayEventBtnSelect(
            MyGirl.sceneMgr.ykq.ui.calendar.week.GetSelectEventBtn(),
            true);
    }

    public void SetData(int _eventID, bool _isDayEventBtnSelect)
    {
        // An unknown event ID leaves the panel exactly as it was.
        ConfigDefYKQ.YKQAffairInfo info = MyGirl.configMgr.ykq.GetEventInfo(_eventID);
        if (info != null)
        {
            descText.text = info.desc;

            // Exactly one of the two buttons is visible: cancel when the call comes from selecting
            // a day slot, arrange otherwise.
            if (_isDayEventBtnSelect)
            {
                arrangeBtn.gameObject.SetActive(false);
                cancelBtn.gameObject.SetActive(true);
            }
            else
            {
                arrangeBtn.gameObject.SetActive(true);
                cancelBtn.gameObject.SetActive(false);
            }

            // Rows are hidden first, then filled in a fixed order (money, power, charm, heart,
            // health, talent, theart, hot, favor), one row per stat above zero, so no gaps appear.
            // Example with three rows and money 0, power 5, charm 2, heart 4, talent 1: row 0
            // shows Power(5), row 1 Charm(2), row 2 Heart(4). Talent is dropped because showCount
            // has reached the row count.
            if (descItemList != null)
            {
                for (int i = 0; i < descItemList.Count; i++)
                {
                    descItemList[i].Hide();
                }

                int showCount = 0;

                //财力
                if (info.money > 0)
                {
                    if (showCount < descItemList.Count)
                    {
                        // The heading for the stat rows is shown as soon as at least one row is
                        // filled.
                        descItemText.gameObject.SetActive(true);
                        descItemList[showCount].Money(info.money);
                        descItemList[showCount].Show();
                        showCount++;
                    }
                }
                //体力
                if (info.power > 0)
                {
                    if (showCount < descItemList.Count)
                    {
                        descItemText.gameObject.SetActive(true);
                        descItemList[showCount].Power(info.power);
                        descItemList[showCount].Show();
                        showCount++;
                    }
                }
                //魅力
                if (info.charm > 0)
                {
                    if (showCount < descItemList.Count)
                    {
                        descItemText.gameObject.SetActive(true);
                        descItemList[showCount].Charm(info.charm);
                        descItemList[showCount].Show();
                        showCount++;
                    }
                }
                //心力
                if (info.heart > 0)
                {
                    if (showCount < descItemList.Count)
                    {
                        descItemText.gameObject.SetActive(true);
                        descItemList[showCount].Heart(info.heart);
                        descItemList[showCount].Show();
                        showCount++;
                    }
                }
                //体魄
                if (info.health > 0)
                {
                    if (showCount < descItemList.Count)
                    {
                        descItemText.gameObject.SetActive(true);
                        descItemList[showCount].Health(info.health);
                        descItemList[showCount].Show();
                        showCount++;
                    }
                }
                //才气
                if (info.talent > 0)
                {
                    if (showCount < descItemList.Count)
                    {
                        descItemText.gameObject.SetActive(true);
                        descItemList[showCount].Talent(info.talent);
                        descItemList[showCount].Show();
                        showCount++;
                    }
                }
                //心动
                if (info.theart > 0)
                {
                    if (showCount < descItemList.Count)
                    {
                        descItemText.gameObject.SetActive(true);
                        descItemList[showCount].GirlHeart(info.theart);
                        descItemList[showCount].Show();
                        showCount++;
                    }
                }
                //氲气
                if (info.hot > 0)
                {
                    if (showCount < descItemList.Count)
                    {
                        descItemText.gameObject.SetActive(true);
                        descItemList[showCount].GirlHot(info.hot);
                        descItemList[showCount].Show();
                        showCount++;
                    }
                }
                //好感
                if (info.favor > 0)
                {
                    if (showCount < descItemList.Count)
                    {
                        descItemText.gameObject.SetActive(true);
                        descItemList[showCount].Favor(info.favor);
                        descItemList[showCount].Show();
                        showCount++;
                    }
                }
            }
        }
    }
}
