/*
 * Shows one answer choice in a story dialogue. A click plays the button sound and applies the
 * answer's result string when it has one. It then brings the dialogue back in at once and moves
 * the story on from the answer's id to the next ID stored with it.
 */
using UnityEngine;
using UnityEngine.UI;
using static ConfigDefYKQ;

public class YKQUiStroyDialogueBtn : MonoBehaviour
{
    public Image btnImg;
    public Text contentText;
    public Button btn;

    private YKQStoryChooseAnswer dialogueData;
    private int nextID;

    public void Init()
    {
        contentText.text = "";
        btn.onClick.AddListener(BtnClick);
    }

    private void BtnClick()
    {
        if (dialogueData != null)
        {
            MyGirl.sound.PlayBtnSound();
            if (!string.IsNullOrEmpty(dialogueData.result))
            {
                MyGirl.stringCode.Analysis(dialogueData.result);
            }
            MyGirl.sceneMgr.ykq.ui.stroy.dialogue.FadeInImmediately();
            MyGirl.sceneMgr.ykq.ui.stroy.NextStroy(dialogueData.id, nextID);
        }
    }

    public void SetData(YKQStoryChooseAnswer _data, int _nextID)
    {
        // A null answer changes nothing, so the earlier answer, next ID and text stay in place.
        if (_data != null)
        {
            dialogueData = _data;
            nextID = _nextID;
            contentText.text = _data.text;
        }
    }
}
