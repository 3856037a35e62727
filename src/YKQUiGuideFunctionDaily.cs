using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Guide steps on the daily screen: one activity button picked by its daily type, the start button
/// and the back button. Each public method taking a List&lt;string&gt; can be named by a step key.
/// </summary>
public class YKQUiGuideFunctionDaily : YKQUiGuideFunctionStep
{
    //引导选择的每日类型
    private int selectDailyType;

    // 每日界面 选择按钮（参数：每日类型,特效1,特效2）
    public void DailySelectBtn(List<string> _parList)
    {
        if (_parList != null && _parList.Count >= 1)
        {
            // int.Parse throws when the first parameter is not an integer.
            selectDailyType = int.Parse(_parList[0]);
            YKQUiDailySelectBtn selectBtn = MyGirl.sceneMgr.ykq.ui.daily.selectPage.GetSelectBtn(selectDailyType);
            if (selectBtn != null)
            {
                // The effect names follow the daily type.
                GameObject newBtn = CreateGuideObj(selectBtn.gameObject, _parList.GetRange(1, _parList.Count - 1));
                if (newBtn != null)
                {
                    YKQUiDailySelectBtn newSelectBtn = newBtn.GetComponent<YKQUiDailySelectBtn>();
                    if (newSelectBtn != null && newSelectBtn.btn != null)
                    {
                        newSelectBtn.btn.onClick.AddListener(this.DailySelectBtnClick);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Selects the real button of that type on the select page.
    /// </summary>
    private void DailySelectBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        YKQUiDailySelectBtn selectBtn = MyGirl.sceneMgr.ykq.ui.daily.selectPage.GetSelectBtn(selectDailyType);
        if (selectBtn != null)
        {
            MyGirl.sceneMgr.ykq.ui.daily.selectPage.SelectBtnClick(selectBtn);
        }

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    // 每日界面 开始按钮
    public void DailyStartBtn(List<string> _parList)
    {
        CreateGuideBtn(MyGirl.sceneMgr.ykq.ui.daily.startBtn.gameObject, _parList, this.DailyStartBtnClick);
    }

    /// <summary>
    /// Runs the selected activity the way the start button does: dailyRunType 0 runs it at once,
    /// 1 starts the timed variant. During the guide the timed reply is finished at once with the
    /// guide step (YKQUiDaily.RunDailyFastCopmlete).
    /// </summary>
    private void DailyStartBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        if (MyGirl.configMgr.ykq.GetYKQBase().dailyRunType == 0)
        {
            MyGirl.commandMgr.ykq.DailyRun(MyGirl.sceneMgr.ykq.ui.daily.selectPage.GetDailyType());
        }
        else if (MyGirl.configMgr.ykq.GetYKQBase().dailyRunType == 1)
        {
            MyGirl.commandMgr.ykq.DailyFastRun(MyGirl.sceneMgr.ykq.ui.daily.selectPage.GetDailyType());
        }

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    // 每日界面 返回按钮
    public void DailyBackBtn(List<string> _parList)
    {
        CreateGuideBtn(MyGirl.sceneMgr.ykq.ui.daily.backBtn.gameObject, _parList, this.DailyBackBtnClick);
    }

    /// <summary>
    /// The daily screen's own back handler returns to the main screen.
    /// </summary>
    private void DailyBackBtnClick()
    {
        MyGirl.sceneMgr.ykq.ui.daily.BackBtnClick();

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }
}
