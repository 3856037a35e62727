using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Guide actions for the index page (guide scene 1): the bottom menu buttons that lead to the
/// story line, the chapters, the luck draw and the company. Each public method taking one
/// List&lt;string&gt; can be picked by name through Fun.
/// </summary>
public class YJUiGuideFunIndex : YJUiGuideFunStep
{
    /// <summary>
    /// Copies the love button, which opens the story line.
    /// </summary>
    public void LoveBtn(List<string> _parList)
    {
        CreateGuideBtn(MyGirl.sceneMgr.yj.ui.index.bottomMenu.loveBtn.gameObject, _parList, LoveBtnClick);
    }
    private void LoveBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.STROY_LINE);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /// <summary>
    /// Copies the barrier button, which opens the chapter page.
    /// </summary>
    public void BarrierBtn(List<string> _parList)
    {
        CreateGuideBtn(MyGirl.sceneMgr.yj.ui.index.bottomMenu.barrierBtn.gameObject, _parList, BarrierBtnClick);
    }
    /// <summary>
    /// Stops the background music before opening the chapter page, as the menu button does.
    /// </summary>
    private void BarrierBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sound.StopBgMusic();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.CHAPTER);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /// <summary>
    /// Copies the luck draw button.
    /// </summary>
    public void LuckDrawBtn(List<string> _parList)
    {
        CreateGuideBtn(MyGirl.sceneMgr.yj.ui.index.bottomMenu.luckDrawBtn.gameObject, _parList, LuckDrawBtnClick);
    }
    private void LuckDrawBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.LUCKDRAW);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /// <summary>
    /// Copies the company button.
    /// </summary>
    public void CompanyBtn(List<string> _parList)
    {
        CreateGuideBtn(MyGirl.sceneMgr.yj.ui.index.bottomMenu.companyBtn.gameObject, _parList, CompanyBtnClick);
    }
    private void CompanyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.COMPANY);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }
}
