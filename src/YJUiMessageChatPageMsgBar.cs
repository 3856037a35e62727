/*
 * Holds the reply options for the current chat step and the player's pending choice.
 * CreateSelectList stacks one button per option above the bar. Select records a choice, shows its
 * text and hides the buttons, and tapping the text field shows them again. The send button passes
 * the stored choice to the story logic and empties the bar.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 微信选项栏
/// </summary>
public class YJUiMessageChatPageMsgBar : MonoBehaviour
{
    public YJUiStroyPlotSelectListBtn selectBtnPrefab; // 选择按钮预制
    public Image bgImg;             // 背景图
    public Image inputLineImg; // "输入框"图片
    public Text messageText; // 文字
    public Button sendBtn; // 发送按钮
    public Button messageTextBtn;   //信息按钮
    private List<YJUiStroyPlotSelectListBtn> selectBtnList = new List<YJUiStroyPlotSelectListBtn>(); // 创建的选项按钮列表
    /// <summary>
    /// girlID through nextID describe the pending choice set by Select; all 0 means there is
    /// nothing to send.
    /// </summary>
    private int girlID;
    private int eventID;
    private int stroyID;
    private int stepID;
    private int nextID;

    public void Init()
    {
        sendBtn.onClick.AddListener(SendBtnClick);
        messageTextBtn.onClick.AddListener(MessageTextBtnClick);

        Clear();
    }

    /// <summary>
    /// 发送按钮点击
    /// </summary>
    private void SendBtnClick()
    {
        // Needs a choice recorded by Select since the last Clear; stepID and nextID may be 0 and
        // are passed on unchecked.
        if (girlID != 0 && eventID != 0 && stroyID != 0)
        {
            MyGirl.sceneMgr.yj.stroyMsg.weiXin.Select(girlID, eventID, stroyID, stepID, nextID);
            Clear();
        }
    }

    /// <summary>
    /// 文本栏点击
    /// </summary>
    private void MessageTextBtnClick()
    {
        for (int i = 0; i < selectBtnList.Count; i++)
        {
            selectBtnList[i].gameObject.SetActive(true);
        }
    }

    public void Clear()
    {
        messageText.text = "";
        
        for (int i = 0; i < selectBtnList.Count; i++)
        {
            DestroyImmediate(selectBtnList[i].gameObject);
        }
        selectBtnList.Clear();

        girlID = 0;
        eventID = 0;
        stroyID = 0;
        stepID = 0;
        nextID = 0;
    }

    /// <summary>
    /// 创建选项列表
    /// </summary>
    public void CreateSelectList(ConfigDefYJ.YJStory _stroyConfig, int _girlID, int _eventID, int _stroyID)
    {
        // Clear first drops any earlier buttons and pending choice, so only one set of options
        // exists at a time.
        Clear();
        // 生成新的列表
        if (_stroyConfig != null && _stroyConfig.textselect != null && _stroyConfig.textselect.Count > 0 && selectBtnPrefab != null)
        {
            float tmpSpaceY = 10f;
            // Buttons stack upward from above the bar's top edge: with a bar 100 high and buttons
            // 60 high, the first sits at y = 50 + 10 + 60 = 120 and the next at 190.
            float tmpInitY = 0f + bgImg.rectTransform.rect.height / 2f + tmpSpaceY + selectBtnPrefab.GetHeight(); // select只在这个UI内 所以不用考虑边缘位置
            for (int i = 0; i < _stroyConfig.textselect.Count; i++)
            {
                GameObject tmpWeiXinSelectBtn = Instantiate(selectBtnPrefab.gameObject, transform);
                tmpWeiXinSelectBtn.transform.localScale = Vector3.one;
                tmpWeiXinSelectBtn.transform.localPosition = new Vector3(0f, tmpInitY, 0f);
                YJUiStroyPlotSelectListBtn tmpBtn = tmpWeiXinSelectBtn.GetComponent<YJUiStroyPlotSelectListBtn>();
                tmpBtn.Init();
                // Every option receives the same nextid taken from the step config.
                tmpBtn.SetWeiXinData(_stroyConfig.textselect[i], _stroyConfig.nextid, _girlID, _eventID, _stroyID);
                selectBtnList.Add(tmpBtn);
                tmpInitY += selectBtnPrefab.GetHeight() + tmpSpaceY;
            }
        }
    }

    public void Select(string _message, int _girlID, int _eventID, int _stroyID, int _stepID, int _nextID)
    {
        messageText.text = _message;
        girlID = _girlID;
        eventID = _eventID;
        stroyID = _stroyID;
        stepID = _stepID;
        nextID = _nextID;

        // Hiding instead of destroying keeps the buttons, so MessageTextBtnClick can show them
        // again.
        for (int i = 0; i < selectBtnList.Count; i++)
        {
            selectBtnList[i].gameObject.SetActive(false);
        }
    }
}
