using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Guide steps on the story line screen: the love (run) button, the current and the first locked
/// item, and the back button. Each public method taking a List&lt;string&gt; can be named by a step
/// key.
/// </summary>
public class YKQUiGuideFunctionStroyLine : YKQUiGuideFunctionStep
{
    // 剧情线界面 爱心按钮（执行当前剧情）
    public void StroyLineLoveBtn(List<string> _parList)
    {
        CreateGuideBtn(MyGirl.sceneMgr.ykq.ui.stroyLine.loveBtn.gameObject, _parList, this.StroyLineLoveBtnClick);
    }

    /// <summary>
    /// Runs the current story line event when it can run (state 0 or 1), as the love button does.
    /// </summary>
    private void StroyLineLoveBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        int eventID = MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventID();
        int eventState = MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventState();
        if (eventID != 0 && (eventState == 0 || eventState == 1))
        {
            MyGirl.sceneMgr.ykq.ui.stroyLine.HideUnlockTip();
            MyGirl.sceneMgr.ykq.ui.stroyLine.HideAllEffect();
            MyGirl.commandMgr.ykq.StroyRun(eventID);
        }

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    // 剧情线界面 当前剧情（只展示，点击页面继续）
    public void StroyLineCurrentItem(List<string> _parList)
    {
        YKQUiStroyLineItem item = MyGirl.sceneMgr.ykq.ui.stroyLine.GetStroyLineItem(MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventID());
        if (item != null)
        {
            CreateGuideObj(item.gameObject, _parList);
        }
    }

    // 剧情线界面 第一个未解锁剧情
    public void StroyLineFirstLockItem(List<string> _parList)
    {
        YKQUiStroyLineItem item = MyGirl.sceneMgr.ykq.ui.stroyLine.GetStroyLineFirstLockItem();
        if (item != null)
        {
            GameObject newItem = CreateGuideObj(item.gameObject, _parList);
            if (newItem != null)
            {
                YKQUiStroyLineItem newLineItem = newItem.GetComponent<YKQUiStroyLineItem>();
                if (newLineItem != null && newLineItem.itemBtn != null)
                {
                    newLineItem.itemBtn.onClick.AddListener(this.StroyLineFirstLockItemClick);
                }
            }
        }
    }

    /// <summary>
    /// The real item's click shows what unlocks it.
    /// </summary>
    private void StroyLineFirstLockItemClick()
    {
        MyGirl.sound.PlayBtnSound();

        YKQUiStroyLineItem item = MyGirl.sceneMgr.ykq.ui.stroyLine.GetStroyLineFirstLockItem();
        if (item != null)
        {
            item.ItemClick();
        }

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    // 剧情线界面 返回按钮
    public void StroyLineBackBtn(List<string> _parList)
    {
        CreateGuideBtn(MyGirl.sceneMgr.ykq.ui.stroyLine.backBtn.gameObject, _parList, this.StroyLineBackBtnClick);
    }

    /// <summary>
    /// The story line's own back handler returns to the main screen.
    /// </summary>
    private void StroyLineBackBtnClick()
    {
        MyGirl.sceneMgr.ykq.ui.stroyLine.BackBtnClick();

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }
}
