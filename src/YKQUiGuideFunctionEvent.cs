using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Guide steps on the event page of the calendar: the first activity of the list and the Arrange
/// button. Each public method taking a List&lt;string&gt; can be named by a step key.
/// </summary>
public class YKQUiGuideFunctionEvent : YKQUiGuideFunctionStep
{
    // 事件界面 列表第一个事件
    public void EventFirstItem(List<string> _parList)
    {
        YKQUiEventPageListItem item = MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.GetFirstItem();
        if (item != null)
        {
            GameObject newItem = CreateGuideObj(item.gameObject, _parList);
            if (newItem != null)
            {
                YKQUiEventPageListItem newListItem = newItem.GetComponent<YKQUiEventPageListItem>();
                if (newListItem != null && newListItem.btn != null)
                {
                    newListItem.btn.onClick.AddListener(this.EventFirstItemClick);
                }
            }
        }
    }

    /// <summary>
    /// Selects the real first item, which shows its description and Arrange button, then removes
    /// the overlay and advances the guide.
    /// </summary>
    private void EventFirstItemClick()
    {
        YKQUiEventPageListItem item = MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.GetFirstItem();
        if (item != null)
        {
            MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.EventItemSelect(item);
        }

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    // 事件界面 安排按钮
    public void EventArrangeBtn(List<string> _parList)
    {
        CreateGuideBtn(MyGirl.sceneMgr.ykq.ui.calendar.eventPage.desc.arrangeBtn.gameObject, _parList, this.EventArrangeBtnClick);
    }

    /// <summary>
    /// The description panel's own handler sends the arrangement for the selected item and slot.
    /// </summary>
    private void EventArrangeBtnClick()
    {
        MyGirl.sceneMgr.ykq.ui.calendar.eventPage.desc.ArrangeBtnClick();

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }
}
