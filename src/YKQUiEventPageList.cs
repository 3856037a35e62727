/*
 * Builds the scrollable list of events that can be placed on the selected calendar slot, split
 * into job, life and love tabs. A tab click moves the highlight image under that tab, records the
 * tab in currentBtnType and rebuilds the list. The rebuild instantiates items from a prefab, keeps
 * those matching the selected calendar event's day and start time, lays them out left to right and
 * widens the scroll content to fit. Clicking an item calls EventItemSelect, which tracks one
 * selected item and sends its event ID to the page's description panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiEventPageList : MonoBehaviour
{
    public List<GameObject> bgObjList;
    private List<YKQUiEventPageListItem> itemList = new List<YKQUiEventPageListItem>();
    public ScrollRect scrollRect;
    public Image btnSelectImg;
    public Button jobBtn;
    public Button lifeBtn;
    public Button loveBtn;
    public Button leaveBtn;

    /// <summary>
    /// Content size and position captured in Init; each rebuild restores them before widening, so a
    /// shorter list does not keep an earlier list's width.
    /// </summary>
    private float scrollContentWidth;
    private float scrollContentHeight;
    private Vector3 scrollPos;
    /// <summary>
    /// The currently highlighted item, or null when nothing is selected.
    /// </summary>
    private YKQUiEventPageListItem selectItem;

    /// <summary>
    /// NULL means no tab has been chosen yet; ShowList treats it like JOB.
    /// </summary>
    enum BtnType
    {
        NULL = 0,
        JOB = 1,
        LOVE = 2,
        LIFE = 3,
    }
    private BtnType currentBtnType;

    public void Init()
    {
        scrollContentWidth = scrollRect.content.rect.width;
        scrollContentHeight = scrollRect.content.rect.height;

        scrollPos = scrollRect.content.transform.localPosition;
        btnSelectImg.gameObject.SetActive(false);
        jobBtn.onClick.AddListener(JobBtnClick);
        lifeBtn.onClick.AddListener(LifeBtnClick);
        loveBtn.onClick.AddListener(LoveBtnClick);
        leaveBtn.onClick.AddListener(LeaveBtnClick);
        currentBtnType = BtnType.NULL;
    }

    public void UpdateUi()
    {
    }

    /// <summary>
    /// Show and Hide only toggle the object; ShowList and HideList rebuild or discard the items.
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Passes false so that restoring the tab when the page opens plays no button sound.
    /// </summary>
    public void ShowList()
    {
        Clear();
        switch (currentBtnType)
        {
            case BtnType.NULL:
                {
                    JobBtnClick(false);
                }
                break;
            case BtnType.JOB:
                {
                    JobBtnClick(false);
                }
                break;
            case BtnType.LIFE:
                {
                    LifeBtnClick(false);
                }
                break;
            case BtnType.LOVE:
                {
                    LoveBtnClick(false);
                }
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Forgetting the tab makes the next ShowList open the job tab.
    /// </summary>
    public void HideList()
    {
        currentBtnType = BtnType.NULL;
        Clear();
    }

    /// <summary>
    /// DestroyImmediate removes the old items at once, before the new items are instantiated into
    /// the same content.
    /// </summary>
    private void Clear()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            DestroyImmediate(itemList[i].gameObject);
        }
        itemList.Clear();

        ClearSelect();
    }

    /// <summary>
    /// Clicking the already selected item again does nothing. Picking a different item turns off
    /// the old highlight first. The description panel then receives the new event ID with false as
    /// the second argument, and the guide is re-checked.
    /// </summary>
    public void EventItemSelect(YKQUiEventPageListItem _selectItem)
    {
        if (selectItem == null)
        {
            selectItem = _selectItem;
            selectItem.Select();
            MyGirl.sceneMgr.ykq.ui.calendar.eventPage.desc.SetData(selectItem.GetData().ID, false);
            MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
        }
        else
        {
            if (selectItem != _selectItem)
            {
                selectItem.UnSelect();
                selectItem = _selectItem;
                selectItem.Select();
                MyGirl.sceneMgr.ykq.ui.calendar.eventPage.desc.SetData(selectItem.GetData().ID, false);
                MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
            }
        }
    }

    public void ClearSelect()
    {
        if (selectItem != null)
        {
            selectItem.UnSelect();
        }
        selectItem = null;
    }

    public YKQUiEventPageListItem GetSelectItem()
    {
        return selectItem;
    }

    private void LeaveBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.calendar.week.DayEventBtnSelect(MyGirl.sceneMgr.ykq.ui.calendar.week.GetSelectEventBtn(), true);
    }

    /// <summary>
    /// These parameterless overloads are the ones registered as listeners; C# picks them over the
    /// optional-parameter versions for a call with no arguments, so they play the sound.
    /// </summary>
    private void JobBtnClick()
    {
        JobBtnClick(true);
    }

    private void JobBtnClick(bool _isPlayBtnSound = true)
    {
        if (_isPlayBtnSound)
        {
            MyGirl.sound.PlayBtnSound();
        }
        currentBtnType = BtnType.JOB;
        btnSelectImg.gameObject.SetActive(true);
        Vector3 _pos = btnSelectImg.transform.localPosition;
        _pos.x = jobBtn.transform.localPosition.x;
        btnSelectImg.transform.localPosition = _pos;
        InitJobList();
    }

    private void LifeBtnClick()
    {
        LifeBtnClick(true);
    }

    private void LifeBtnClick(bool _isPlayBtnSound = true)
    {
        if (_isPlayBtnSound)
        {
            MyGirl.sound.PlayBtnSound();
        }
        currentBtnType = BtnType.LIFE;
        btnSelectImg.gameObject.SetActive(true);
        Vector3 _pos = btnSelectImg.transform.localPosition;
        _pos.x = lifeBtn.transform.localPosition.x;
        btnSelectImg.transform.localPosition = _pos;
        InitLifeList();
    }

    private void LoveBtnClick()
    {
        LoveBtnClick(true);
    }

    private void LoveBtnClick(bool _isPlayBtnSound = true)
    {
        if (_isPlayBtnSound)
        {
            MyGirl.sound.PlayBtnSound();
        }
        currentBtnType = BtnType.LOVE;
        btnSelectImg.gameObject.SetActive(true);
        Vector3 _pos = btnSelectImg.transform.localPosition;
        _pos.x = loveBtn.transform.localPosition.x;
        btnSelectImg.transform.localPosition = _pos;
        InitLoveList();
    }

    /// <summary>
    /// Example: three matching items 100 wide with spacing 3 sit at x 0, 103 and 206, and
    /// _contentWidth reaches 309; the content is widened only when that total exceeds its current
    /// width.
    /// </summary>
    private void InitList(List<YKQDataEventListData> _dataList)
    {
        scrollRect.content.transform.localPosition = scrollPos;
        scrollRect.content.sizeDelta = new Vector2(scrollContentWidth, scrollContentHeight);
        Clear();
        GameObject _obj = MyGirl.sceneMgr.ykq.resources.eventListItem;
        YKQUiCalendarEventBtn _selectEvent = MyGirl.sceneMgr.ykq.ui.calendar.week.GetSelectEventBtn();
        // If the data list, the item prefab or the selected calendar button is missing, the list
        // stays empty after Clear.
        if (_dataList != null && _obj != null && _selectEvent != null)
        {
            float _width = 0f;
            float _space = 3f;
            float _contentWidth = 0f;
            for (int i = 0; i < _dataList.Count; i++)
            {
                if (IsCanArrangeEvent(_selectEvent, _dataList[i]))
                {
                    GameObject _itemObj = Instantiate(_obj, scrollRect.content.transform);
                    _itemObj.transform.localScale = Vector3.one;
                    _itemObj.transform.localPosition = new Vector3(_width, -5f, -1f);
                    YKQUiEventPageListItem _item = _itemObj.GetComponent<YKQUiEventPageListItem>();
                    _item.Init();
                    _item.SetData(_dataList[i]);
                    itemList.Add(_item);
                    // _width and _contentWidth advance by the same amount; one places the next
                    // item, the other sizes the content.
                    _width += _item.rectTransform.rect.width + _space;
                    _contentWidth += _item.rectTransform.rect.width + _space;

                    if (scrollRect.content.rect.width < _contentWidth)
                    {
                        scrollRect.content.sizeDelta = new Vector2(_contentWidth, scrollContentHeight);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Accepts the event only if the selected calendar event's day appears in dayList and its
    /// startTime appears in timeList. Each loop breaks on a match and returns false on reaching the
    /// last element without one. An empty list skips its loop and does not exclude the event.
    /// </summary>
    private bool IsCanArrangeEvent(YKQUiCalendarEventBtn _selectEvent, YKQDataEventListData _eventData)
    {
        if (_selectEvent != null && _eventData != null)
        {
            for (int i = 0; i < _eventData.dayList.Count; i++)
            {
                if (_eventData.dayList[i] == _selectEvent.GetEventData().day)
                {
                    break;
                }
                if (i == _eventData.dayList.Count - 1)
                {
                    return false;
                }
            }

            for (int i = 0; i < _eventData.timeList.Count; i++)
            {
                if (_eventData.timeList[i] == _selectEvent.GetEventData().startTime)
                {
                    break;
                }
                if (i == _eventData.timeList.Count - 1)
                {
                    return false;
                }
            }
            return true;
        }
        return false;
    }

    private void InitJobList()
    {
        List<YKQDataEventListData> _dataList = MyGirl.sceneMgr.ykq.data.eventList.GetJobEventList();
        InitList(_dataList);
    }

    private void InitLifeList()
    {
        List<YKQDataEventListData> _dataList = MyGirl.sceneMgr.ykq.data.eventList.GetLifeEventList();
        InitList(_dataList);
    }

    private void InitLoveList()
    {
        List<YKQDataEventListData> _dataList = MyGirl.sceneMgr.ykq.data.eventList.GetLoveEventList();
        InitList(_dataList);
    }

    /// <summary>
    /// Unlike ShowList, this keeps the current tab and calls the overloads that play the sound;
    /// with no tab set, the list is only emptied.
    /// </summary>
    public void UpdateList()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            DestroyImmediate(itemList[i].gameObject);
        }
        itemList.Clear();

        ClearSelect();
        switch (currentBtnType)
        {
            case BtnType.JOB:
                {
                    JobBtnClick();
                }
                break;
            case BtnType.LIFE:
                {
                    LifeBtnClick();
                }
                break;
            case BtnType.LOVE:
                {
                    LoveBtnClick();
                }
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Refreshes the counts on existing items without rebuilding them or losing the selection.
    /// </summary>
    public void UpdateListData()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].UpdateData();
        }
    }

    /// <summary>
    /// Returns the leftmost built item, or null when the filtered list is empty.
    /// </summary>
    public YKQUiEventPageListItem GetFirstItem()
    {
        if (itemList.Count > 0)
        {
            return itemList[0];
        }
        return null;
    }
}
