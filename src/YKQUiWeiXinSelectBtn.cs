/*
 * One chat option button. SetData stores the answer and fallback id and shows the answer text, but
 * ignores null data. A click plays the button sound and passes the stored answer and id to
 * chat.SelectBtnClick.
 */
using UnityEngine;
using UnityEngine.UI;

//微聊选择按钮
public class YKQUiWeiXinSelectBtn : MonoBehaviour
{
    public Image btnImg;
    public Image lineImg;
    public Text contentText;
    public Button btn;

    ConfigDefYKQ.YKQStoryChooseAnswer dialogueData;
    int nextID;

    public void Init()
    {
        contentText.text = "";
        btn.onClick.AddListener(BtnClick);
    }

    void BtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.weiXin.chat.SelectBtnClick(dialogueData,nextID);
    }

    public void SetData(ConfigDefYKQ.YKQStoryChooseAnswer _data,int _nextID)
    {
        if (_data != null)
        {
            dialogueData = _data;
            nextID = _nextID;
            contentText.text = _data.text;
        }
    }
}
