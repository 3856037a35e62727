using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Guide steps on the main screen: the menu buttons that open the calendar, the story line, the
/// daily events, the bag and the wardrobe, and the face button that opens the role info. The keys
/// ending in 1 are the lead-ins that YKQUiGuide.StartGuide shows before the first step. Each public
/// method taking a List&lt;string&gt; can be named by a step key.
/// </summary>
public class YKQUiGuideFunctionIndex : YKQUiGuideFunctionStep
{
    // 主界面 进入日历（指引开始时的引入，startType 1）
    public void IndexCalendarBtn1(List<string> _parList)
    {
        // The menu is hidden while the first video plays, so nothing is pointed at until it ends.
        if (MyGirl.sceneMgr.ykq.ui.index.IsPlayFirstVideo() == false)
        {
            CreateGuideBtn(MyGirl.sceneMgr.ykq.ui.index.menu.calendarBtn.gameObject, _parList, this.IndexCalendarBtn1Click);
        }
    }

    /// <summary>
    /// Lead-in from StartGuide: it has no step of its own, so the guide is not advanced. The
    /// overlay goes first; opening the calendar then checks the guide and shows the current step.
    /// </summary>
    private void IndexCalendarBtn1Click()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();

        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.calendar.Open();
    }

    // 主界面 日历按钮
    public void IndexCalendarBtn(List<string> _parList)
    {
        // The menu is hidden while the first video plays, so nothing is pointed at until it ends.
        if (MyGirl.sceneMgr.ykq.ui.index.IsPlayFirstVideo() == false)
        {
            CreateGuideBtn(MyGirl.sceneMgr.ykq.ui.index.menu.calendarBtn.gameObject, _parList, this.IndexCalendarBtnClick);
        }
    }

    private void IndexCalendarBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.calendar.Open();

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    // 主界面 进入爱情宝鉴（指引开始时的引入，startType 2）
    public void IndexLoveBtn1(List<string> _parList)
    {
        // The menu is hidden while the first video plays, so nothing is pointed at until it ends.
        if (MyGirl.sceneMgr.ykq.ui.index.IsPlayFirstVideo() == false)
        {
            CreateGuideBtn(MyGirl.sceneMgr.ykq.ui.index.menu.loveBtn.gameObject, _parList, this.IndexLoveBtn1Click);
        }
    }

    /// <summary>
    /// Lead-in from StartGuide, like IndexCalendarBtn1Click. The story line does not check the
    /// guide when it shows, so the check is made here.
    /// </summary>
    private void IndexLoveBtn1Click()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();

        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.stroyLine.Show();

        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
    }

    // 主界面 爱情宝鉴按钮
    public void IndexLoveBtn(List<string> _parList)
    {
        // The menu is hidden while the first video plays, so nothing is pointed at until it ends.
        if (MyGirl.sceneMgr.ykq.ui.index.IsPlayFirstVideo() == false)
        {
            CreateGuideBtn(MyGirl.sceneMgr.ykq.ui.index.menu.loveBtn.gameObject, _parList, this.IndexLoveBtnClick);
        }
    }

    private void IndexLoveBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.stroyLine.Show();

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    // 主界面 日常按钮
    public void IndexDailyBtn(List<string> _parList)
    {
        // The menu is hidden while the first video plays, so nothing is pointed at until it ends.
        if (MyGirl.sceneMgr.ykq.ui.index.IsPlayFirstVideo() == false)
        {
            CreateGuideBtn(MyGirl.sceneMgr.ykq.ui.index.menu.dailyBtn.gameObject, _parList, this.IndexDailyBtnClick);
        }
    }

    private void IndexDailyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.daily.Show();

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    // 主界面 背包按钮
    public void IndexBagBtn(List<string> _parList)
    {
        // The menu is hidden while the first video plays, so nothing is pointed at until it ends.
        if (MyGirl.sceneMgr.ykq.ui.index.IsPlayFirstVideo() == false)
        {
            CreateGuideBtn(MyGirl.sceneMgr.ykq.ui.index.menu.bagBtn.gameObject, _parList, this.IndexBagBtnClick);
        }
    }

    private void IndexBagBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.bag.Show();

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    // 主界面 衣橱按钮
    public void IndexWardrobeBtn(List<string> _parList)
    {
        // The menu is hidden while the first video plays, so nothing is pointed at until it ends.
        if (MyGirl.sceneMgr.ykq.ui.index.IsPlayFirstVideo() == false)
        {
            CreateGuideBtn(MyGirl.sceneMgr.ykq.ui.index.menu.wardrobeBtn.gameObject, _parList, this.IndexWardrobeBtnClick);
        }
    }

    /// <summary>
    /// Opening the wardrobe counts as seeing the new clothes, as with the menu button.
    /// </summary>
    private void IndexWardrobeBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.data.wardrobe.ClearAddList();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.wardrobe.Show();

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    // 主界面 头像按钮（个人信息）
    public void IndexFaceBtn(List<string> _parList)
    {
        // The menu is hidden while the first video plays, so nothing is pointed at until it ends.
        if (MyGirl.sceneMgr.ykq.ui.index.IsPlayFirstVideo() == false)
        {
            CreateGuideBtn(MyGirl.sceneMgr.ykq.ui.index.girlInfo.faceBtn.gameObject, _parList, this.IndexFaceBtnClick);
        }
    }

    private void IndexFaceBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.roleInfo.Show();

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }
}
