using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Guide actions for the luck draw page (guide scene 4): a single character draw and the way back
/// to the index. Each public method taking one List&lt;string&gt; can be picked by name through Fun.
/// </summary>
public class YJUiGuideFunLuckDraw : YJUiGuideFunStep
{
    /// <summary>
    /// Copies the single character draw button.
    /// </summary>
    public void GirlOneBtn(List<string> _parList)
    {
        CreateGuideBtn(MyGirl.sceneMgr.yj.ui.luckDraw.girlOneBtn.gameObject, _parList, GirlOneBtnClick);
    }
    /// <summary>
    /// Sends the same single draw as the page button. The result page opens when the reply
    /// arrives, through YJUiLuckDraw.LuckdrawGirlComplete.
    /// </summary>
    private void GirlOneBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.commandMgr.yj.LuckdrawGirl(1);
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /// <summary>
    /// Copies the back button of the luck draw page.
    /// </summary>
    public void BackBtn(List<string> _parList)
    {
        CreateGuideBtn(MyGirl.sceneMgr.yj.ui.luckDraw.backBtn.gameObject, _parList, BackBtnClick);
    }
    /// <summary>
    /// Switches to the index page before advancing, so the next guide step runs with the index
    /// open.
    /// </summary>
    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.LUCKDRAW);
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }
}
