/*
 * One event button on the calendar grid. Init blanks every overlay and wires the click. SetData
 * stores the event, and UpdateUi reads its config to choose the background, type icon, text colour
 * and the lock, main and video markers. UpdateUi then calls CheckState, which marks the button if
 * it is the running event and copies its latest state from the calendar data. A click is forwarded
 * to the week, which handles selecting, switching and deselecting.
 */
using DG.Tweening;
using static MyGirl;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiCalendarEventBtn : MonoBehaviour
{
    [Header("按钮背景图片")]
    public Image btnImg;
    [Header("按钮名字")]
    public Text nameText;
    [Header("按钮名字")]
    public Text nameTextWhite;
    [Header("类型图片")]
    public Image typeImg;
    [Header("主线图片")]
    public Image mainImg;
    [Header("选择事件图片")]
    public Image selectImg;
    [Header("视频图片")]
    public Image videoImg;
    [Header("锁定图片")]
    public Image lockImg;
    [Header("当前进行中的图片")]
    public Image currentImg;
    [Header("线条图片")]
    public Image lineImg;
    [Header("按钮点击")]
    public Button btn;

    //背景图
    public Sprite bgEventSprite;
    public Sprite normalEventSprite;
    public Sprite foodEventSprite;

    [Header("事件职业类型图片")]
    public Sprite jobEventTypeSprite;
    [Header("事件爱情类型图片")]
    public Sprite loveEventTypeSprite;
    [Header("事件生活类型图片")]
    public Sprite lifeEventTypeSprite;

    /// <summary>
    /// 数据
    /// </summary>
    private YKQDataCalendarWeek.CalendarEvent eventData;

    public void Init()
    {
        nameText.text = "";
        nameTextWhite.text = "";
        nameText.gameObject.SetActive(false);
        nameTextWhite.gameObject.SetActive(false);
        mainImg.gameObject.SetActive(false);
        selectImg.gameObject.SetActive(false);
        videoImg.gameObject.SetActive(false);
        lockImg.gameObject.SetActive(false);
        currentImg.gameObject.SetActive(false);
        lineImg.gameObject.SetActive(false);

        // Each Init call adds another listener, so Init should run only once per button.
        btn.onClick.AddListener(Click);
    }

    /// <summary>
    /// 更新界面
    /// </summary>
    public void UpdateUi()
    {
        // UpdateUi only ever turns mainImg and videoImg on, never off, so it relies on Init having
        // reset them. When no config exists, the button keeps the empty text set by Init and
        // CheckState is not run.
        ConfigDefYKQ.YKQAffairInfo _eventCfg = configMgr.ykq.GetEventInfo(eventData.ID);
        if (_eventCfg != null)
        {
            nameText.text = _eventCfg.tile;
            nameTextWhite.text = _eventCfg.tile;

            if (_eventCfg.type == 1)
            {
                mainImg.gameObject.SetActive(true);
            }

            // The lock shows only when isremove is 0 and the event has neither isbg 1 nor type 1.
            // For example, isremove 0, isbg 0, type 2 shows the lock, while isremove 1 hides it
            // regardless of the other values.
            if (_eventCfg.isremove == 0)
            {
                if (_eventCfg.isbg == 1 || _eventCfg.type == 1)
                {
                    lockImg.gameObject.SetActive(false);
                }
                else
                {
                    lockImg.gameObject.SetActive(true);
                }
            }
            else
            {
                lockImg.gameObject.SetActive(false);
            }

            if (_eventCfg.isvideo == 1)
            {
                videoImg.gameObject.SetActive(true);
            }

            // Types 1 and 4 share the love icon, type 2 uses life and type 3 uses job. Any other
            // type hides the icon instead of changing its sprite.
            if (_eventCfg.type == 1 || _eventCfg.type == 4)
            {
                typeImg.sprite = loveEventTypeSprite;
            }
            else if (_eventCfg.type == 2)
            {
                typeImg.sprite = lifeEventTypeSprite;
            }
            else if (_eventCfg.type == 3)
            {
                typeImg.sprite = jobEventTypeSprite;
            }
            else
            {
                typeImg.gameObject.SetActive(false);
            }

            // Types 6, 7 and 8 take the food background with the normal text, ignoring isbg.
            // Otherwise, isbg 1 selects the bg sprite with the white text, and anything else gets
            // the normal sprite and text.
            if (_eventCfg.type == 6 || _eventCfg.type == 7 || _eventCfg.type == 8)
            {
                btnImg.sprite = foodEventSprite;
                nameText.gameObject.SetActive(true);
                nameTextWhite.gameObject.SetActive(false);
            }
            else
            {
                if (_eventCfg.isbg == 1)
                {
                    btnImg.sprite = bgEventSprite;
                    nameText.gameObject.SetActive(false);
                    nameTextWhite.gameObject.SetActive(true);
                }
                else
                {
                    btnImg.sprite = normalEventSprite;
                    nameText.gameObject.SetActive(true);
                    nameTextWhite.gameObject.SetActive(false);
                }
            }

            CheckState();
        }
    }

    /// <summary>
    /// 检查状态
    /// </summary>
    public void CheckState()
    {
        YKQDataCalendarCurrentEvent _currentEvent = sceneMgr.ykq.data.calendar.GetCurrentEvent();
        // The running event is identified by week, day and startTime, not by ID.
        if (_currentEvent != null && _currentEvent.week == eventData.week && _currentEvent.day == eventData.day && _currentEvent.startTime == eventData.startTime)
        {
            currentImg.gameObject.SetActive(true);
        }
        else
        {
            currentImg.gameObject.SetActive(false);
        }

        // Only the state is refreshed, and only when the calendar returns an entry with the same
        // ID. Otherwise the stored state stays as it was.
        YKQDataCalendarWeek.CalendarEvent _data = sceneMgr.ykq.data.calendar.GetCalendarEvent(eventData.week, eventData.day, eventData.startTime, eventData.ID);
        if (_data.ID == eventData.ID)
        {
            eventData.state = _data.state;
        }
    }

    private void Click()
    {
        sound.PlayBtnSound();
        // The week compares this button with its current selection to decide between select,
        // switch and deselect.
        sceneMgr.ykq.ui.calendar.week.DayEventBtnSelect(this);
    }

    public void SetData(YKQDataCalendarWeek.CalendarEvent _eventData)
    {
        eventData = _eventData;
        UpdateUi();
    }

    /// <summary>
    /// 淡出
    /// </summary>
    public void FadeOut(float _time)
    {
        // Fades all ten graphics, including ones that are currently inactive.
        btnImg.DOFade(0, _time);
        nameText.DOFade(0, _time);
        nameTextWhite.DOFade(0, _time);
        typeImg.DOFade(0, _time);
        mainImg.DOFade(0, _time);
        selectImg.DOFade(0, _time);
        videoImg.DOFade(0, _time);
        lockImg.DOFade(0, _time);
        currentImg.DOFade(0, _time);
        lineImg.DOFade(0, _time);
    }

    /// <summary>
    /// 淡入
    /// </summary>
    public void FadeIn(float _time)
    {
        btnImg.DOFade(1, _time);
        nameText.DOFade(1, _time);
        nameTextWhite.DOFade(1, _time);
        typeImg.DOFade(1, _time);
        mainImg.DOFade(1, _time);
        selectImg.DOFade(1, _time);
        videoImg.DOFade(1, _time);
        lockImg.DOFade(1, _time);
        currentImg.DOFade(1, _time);
        lineImg.DOFade(1, _time);
    }

    /// <summary>
    /// 显示线条图片
    /// </summary>
    public void ShowLineImg()
    {
        lineImg.gameObject.SetActive(true);
    }

    /// <summary>
    /// 选择
    /// </summary>
    public void Select()
    {
        // Only toggles the highlight. Moving the day and filling the event page are handled by the
        // week.
        selectImg.gameObject.SetActive(true);
    }

    /// <summary>
    /// 取消选择
    /// </summary>
    public void UnSelect()
    {
        selectImg.gameObject.SetActive(false);
    }

    /// <summary>
    /// 获取事件数据
    /// </summary>
    public YKQDataCalendarWeek.CalendarEvent GetEventData()
    {
        return eventData;
    }
}
