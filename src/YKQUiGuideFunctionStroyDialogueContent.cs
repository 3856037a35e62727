using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Guide step on the story dialogue: the dialogue frame, whose tap goes on to the next line. Each
/// public method taking a List&lt;string&gt; can be named by a step key.
/// </summary>
public class YKQUiGuideFunctionStroyDialogueContent : YKQUiGuideFunctionStep
{
    // 剧情对话界面 对话框（点击继续剧情）
    public void StroyDialogueContent(List<string> _parList)
    {
        CreateGuideBtn(MyGirl.sceneMgr.ykq.ui.stroy.dialogue.btn.gameObject, _parList, this.StroyDialogueContentClick);
    }

    /// <summary>
    /// The dialogue's own frame handler finishes the printing line or moves to the next one.
    /// </summary>
    private void StroyDialogueContentClick()
    {
        MyGirl.sceneMgr.ykq.ui.stroy.dialogue.BtnClick();

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }
}
