using UnityEngine;
using UnityEngine.UI;

//待机界面菜单
/// <summary>
/// The main screen's menu buttons. It is the only place that opens the wardrobe, settings and the
/// WeChat and phone records, and it also opens the calendar, story line, daily events, bag and
/// gallery. It owns the love button effect, which follows the same open/close flag as the power
/// button effect of YKQUiIndexGirlInfo.
/// </summary>
public class YKQUiIndexMenu : MonoBehaviour
{
    public Button calendarBtn;          //日历（指引目标 IndexCalendarBtn1）
    public Button loveBtn;              //爱情宝鉴（指引目标 IndexLoveBtn1）
    public GameObject loveBtnEffect;    //爱心按钮特效
    public Button dailyBtn;             //日常
    public Button bagBtn;               //背包
    public Button galleryBtn;           //画廊
    public GameObject galleryNewImg;    //画廊新增提示
    public Button wardrobeBtn;          //衣橱
    public GameObject wardrobeNewImg;   //衣橱新增提示
    public Button weiXinRecordBtn;      //微信记录
    public Button phoneRecordBtn;       //通话记录
    public Button gameSetBtn;           //设置

    private bool isOpenLoveBtnEffect;

    public void Init()
    {
        calendarBtn.onClick.AddListener(CalendarBtnClick);
        loveBtn.onClick.AddListener(LoveBtnClick);
        dailyBtn.onClick.AddListener(DailyBtnClick);
        bagBtn.onClick.AddListener(BagBtnClick);
        galleryBtn.onClick.AddListener(GalleryBtnClick);
        wardrobeBtn.onClick.AddListener(WardrobeBtnClick);
        weiXinRecordBtn.onClick.AddListener(WeiXinRecordBtnClick);
        phoneRecordBtn.onClick.AddListener(PhoneRecordBtnClick);
        gameSetBtn.onClick.AddListener(GameSetBtnClick);

        galleryNewImg.SetActive(false);
        wardrobeNewImg.SetActive(false);

        // The flag is set before the first check, so the effect can show as soon as the story
        // line data allows it.
        isOpenLoveBtnEffect = true;
        loveBtnEffect.SetActive(false);
    }

    public void Show()
    {
        UpdateUi();
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void UpdateUi()
    {
        UpdateNewImg();
        CheckLoveBtnEffect(false);
    }

    public void CloseLoveBtnEffect()
    {
        // Only CheckLoveBtnEffect with true (the default) re-enables the effect after this.
        isOpenLoveBtnEffect = false;
        loveBtnEffect.SetActive(false);
    }

    /// <summary>
    /// Passing false only refreshes an effect that is already enabled. The effect shows while the
    /// current story line event can be run, the same test as YKQUiStroyLine.CheckEventState. Every
    /// return to the main screen calls this, so the gallery and wardrobe marks are refreshed here
    /// too.
    /// </summary>
    public void CheckLoveBtnEffect(bool _isOpen = true)
    {
        if (_isOpen)
        {
            isOpenLoveBtnEffect = true;
        }

        if (isOpenLoveBtnEffect)
        {
            int _eventID = MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventID();
            int _eventState = MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventState();
            if (_eventID != 0 && (_eventState == 0 || _eventState == 1))
            {
                loveBtnEffect.SetActive(true);
            }
            else
            {
                loveBtnEffect.SetActive(false);
            }
        }

        UpdateNewImg();
    }

    //新增提示
    private void UpdateNewImg()
    {
        galleryNewImg.SetActive(MyGirl.sceneMgr.ykq.data.viedo.IsHaveNew());
        wardrobeNewImg.SetActive(MyGirl.sceneMgr.ykq.data.wardrobe.IsHaveNew());
    }

    // The screens below are full pages: the background video is paused when one opens and their
    // back buttons play it again. The gallery pauses it itself, and the settings page is a popup
    // that leaves it running.
    private void CalendarBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.calendar.Open();
    }

    private void LoveBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.stroyLine.Show();
    }

    private void DailyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.daily.Show();
    }

    private void BagBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.bag.Show();
    }

    private void GalleryBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // The gallery's back button clears the new videos, so the mark is hidden at once here.
        galleryNewImg.SetActive(false);
        MyGirl.sceneMgr.ykq.ui.gallery.Show();
    }

    private void WardrobeBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Opening the wardrobe counts as seeing the new clothes.
        MyGirl.sceneMgr.ykq.data.wardrobe.ClearAddList();
        wardrobeNewImg.SetActive(false);
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.wardrobe.Show();
    }

    private void WeiXinRecordBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.weiXinRecord.Show();
    }

    private void PhoneRecordBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.phoneRecord.Show();
    }

    private void GameSetBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.gameSet.Show();
    }
}
