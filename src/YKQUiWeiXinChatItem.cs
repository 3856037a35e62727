/*
 * One chat bubble. SetLine stretches its text and background to fit the line count that the chat
 * computes. When a voice name is set, an audio button appears that replays the voice through
 * chat.PlayChatAudio.
 */
using UnityEngine;
using UnityEngine.UI;

//微聊聊天物体
public class YKQUiWeiXinChatItem : MonoBehaviour
{
    public Image img;
    public Text chatText;
    public Button audioBtn;

    string audioName;
    ulong audioDelay;

    public void Init()
    {
        chatText.text = "";

        // The audio button starts hidden. SetData only ever turns it on, and each bubble is a
        // fresh instance.
        if (audioBtn != null)
        {
            audioBtn.gameObject.SetActive(false);
            audioBtn.onClick.AddListener(AudioBtnClick);
        }
    }

    void AudioBtnClick()
    {
        MyGirl.sceneMgr.ykq.ui.weiXin.chat.PlayChatAudio(audioName,audioDelay);
    }

    public void SetData(string _text,string _audioName,ulong _audioDelay)
    {
        chatText.text = _text;
        audioName = _audioName;
        audioDelay = _audioDelay;

        if (audioBtn != null)
        {
            if (!string.IsNullOrEmpty(audioName))
            {
                audioBtn.gameObject.SetActive(true);

            }
        }
    }

    public int GetTextLineMax()
    {
        // Rough characters per line, treating each character as one font size wide. For example, a
        // 400-wide box with size 20 gives 20.
        return (int)(chatText.rectTransform.rect.width/chatText.fontSize);
    }

    //设置行数,修改物体高度
    public void SetLine(int _line)
    {
        // Multiplies the current text height, so it assumes the prefab's text is one line tall.
        // Example: 30 high with 3 lines gives 90, and the background is 130 with its 40 of
        // padding.
        float height = _line*chatText.rectTransform.rect.height;
        chatText.rectTransform.sizeDelta = new Vector2(chatText.rectTransform.rect.width,height);

        img.rectTransform.sizeDelta = new Vector2(img.rectTransform.rect.width,chatText.rectTransform.rect.height+40);
    }

    public float GetHeight()
    {
        return img.rectTransform.rect.height;
    }
}
