/*
 * Panel shown when the selected calendar event is finished. SetData fills the title and finish
 * text from the event config, and the leave button re-selects the calendar's currently selected
 * event button.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiEventPageFinishDesc : MonoBehaviour
{
    public Text titleText;
    public Text descText;
    public Button leaveBtn;

    public void Init()
    {
        titleText.text = "";
        descText.text = "";
        leaveBtn.onClick.AddListener(LeaveBtnClick);
    }

    private void LeaveBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.calendar.week.DayEventBtnSelect(MyGirl.sceneMgr.ykq.ui.calendar.week.GetSelectEventBtn(), true);
    }

    public void UpdateUi()
    {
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
    /// Both texts are cleared first, so an ID with no config entry leaves the panel blank instead
    /// of showing the previous event.
    /// </summary>
    public void SetData(int _eventID)
    {
        titleText.text = "";
        descText.text = "";
        ConfigDefYKQ.YKQAffairInfo _info = MyGirl.configMgr.ykq.GetEventInfo(_eventID);
        if (_info != null)
        {
            titleText.text = _info.tile;
            descText.text = _info.finishdesc;
        }
    }
}
