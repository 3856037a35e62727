using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Guide step on the story choice list: the first answer button. Each public method taking a
/// List&lt;string&gt; can be named by a step key.
/// </summary>
public class YKQUiGuideFunctionStroySelectList : YKQUiGuideFunctionStep
{
    // 剧情选项界面 第一个选项
    public void StroySelectListFirstBtn(List<string> _parList)
    {
        List<YKQUiStroyDialogueBtn> btnList = MyGirl.sceneMgr.ykq.ui.stroy.dialogue.GetDialogueBtnList();
        if (btnList != null && btnList.Count > 0 && btnList[0] != null)
        {
            YKQUiStroyDialogueBtn dialogueBtn = btnList[0];

            // The answer behind the button is looked up again in the current story's rows by its
            // text, so the copy can carry it.
            ConfigDefYKQ.YKQStoryChooseAnswer answer = null;
            int nextID = 0;
            ConfigDefYKQ.YKQStory[] stroyDataList = MyGirl.configMgr.ykq.GetStroyInfo(MyGirl.sceneMgr.ykq.ui.stroy.GetCurrentStroyID().ToString());
            if (stroyDataList != null)
            {
                for (int i = 0; i < stroyDataList.Length && answer == null; i++)
                {
                    if (stroyDataList[i].textselect != null)
                    {
                        for (int j = 0; j < stroyDataList[i].textselect.Count; j++)
                        {
                            if (stroyDataList[i].textselect[j] != null && stroyDataList[i].textselect[j].text == dialogueBtn.contentText.text)
                            {
                                answer = stroyDataList[i].textselect[j];
                                nextID = stroyDataList[i].nextid;
                                break;
                            }
                        }
                    }
                }
            }

            GameObject newObj = CreateGuideObj(dialogueBtn.gameObject, _parList);
            if (newObj != null)
            {
                YKQUiStroyDialogueBtn newDialogueBtn = newObj.GetComponent<YKQUiStroyDialogueBtn>();
                if (newDialogueBtn != null && newDialogueBtn.btn != null)
                {
                    // Init gives the copy its own answer handler and SetData hands it the answer,
                    // so tapping the copy answers as the real button does. Without a matching
                    // answer the copy only advances the guide, and the real button answers.
                    if (answer != null)
                    {
                        newDialogueBtn.Init();
                        newDialogueBtn.SetData(answer, nextID);
                    }
                    // Added after the answer handler, so it runs second.
                    newDialogueBtn.btn.onClick.AddListener(this.StroySelectListFirstBtnClick);
                }
            }
        }
    }

    private void StroySelectListFirstBtnClick()
    {
        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }
}
