/*
 * Implements one choice button whose sprite and text colour change while pressed. A click plays a
 * sound, runs the choice's result string, and then passes the choice either to the story flow or
 * to the chat page's message bar. Which way it goes depends on whether SetStroyData or
 * SetWeiXinData filled the button.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class YJUiStroyPlotSelectListBtn : MonoBehaviour, IPointerDownHandler , IPointerUpHandler {
    public Sprite downSprite;

    public Button btn;
    public Image btnImg;
    public Text contentText;

    private Sprite upSprite;
    private Color contentTextNormalColor;

    /// <summary>
    /// Text colour used while the button is held down.
    /// </summary>
    private Color contentTextDownColor = new Color32(255, 229, 229, 255);

    private BtnType btnType;

    private ConfigDefYJ.YJStoryChoose chooseData;
    private int nextID;
    private int girlID;
    private int eventID;
    private int stroyID;

    /// <summary>
    /// Selects the click route. NULL is the state after Init, until one of the setters fills the
    /// button.
    /// </summary>
    enum BtnType :int{
        NULL,
        STROY,
        WEIXIN
    }

    /// <summary>
    /// Must run before a setter, because both the released sprite and the normal text colour are
    /// read from the button as it is at Init.
    /// </summary>
    public void Init() {
        // The released sprite is taken from the button's own Image, which the pointer handlers
        // swap.
        upSprite = btn.GetComponent<Image>().sprite;
        btn.onClick.AddListener(BtnClick);
        contentText.text = "";
        nextID = 0;
        contentTextNormalColor = contentText.color;
        btnType = BtnType.NULL;
    }

    /// <summary>
    /// The result string runs before routing, so its effects apply before the next story step or
    /// chat selection begins.
    /// </summary>
    private void BtnClick() {
        //音效
        MyGirl.sound.PlayBtnSound();
        // An empty result string is skipped.
        if (!string.IsNullOrEmpty(chooseData.result)) {
            MyGirl.stringCode.Analysis(chooseData.result);
        }
        // Story choices send the choice id and the step's nextid. Chat choices also send the text
        // and the girl, event and story ids stored by SetWeiXinData.
        if (btnType == BtnType.STROY) {
            MyGirl.sceneMgr.yj.ui.stroy.NextStroy(chooseData.id, nextID);
        } else if (btnType == BtnType.WEIXIN) {
            MyGirl.sceneMgr.yj.ui.message.chatPage.msgBar.Select(chooseData.text, girlID, eventID, stroyID, chooseData.id, nextID);
        }
    }

    /// <summary>
    /// 按下按钮改变
    /// </summary>
    /// <param name="_data"></param>
    public void OnPointerDown(PointerEventData _data) {
        btn.GetComponent<Image>().sprite = downSprite;
        contentText.color = contentTextDownColor;
    }

    /// <summary>
    /// 离开按钮恢复原貌
    /// </summary>
    /// <param name="_data"></param>
    public void OnPointerUp(PointerEventData _data) {
        btn.GetComponent<Image>().sprite = upSprite;
        contentText.color = contentTextNormalColor;
    }

    /// <summary>
    /// A null choice leaves the button untouched, still NULL type with empty text.
    /// </summary>
    public void SetStroyData(ConfigDefYJ.YJStoryChoose _chooseData, int _nextID) {
        if (_chooseData != null) {
            btnType = BtnType.STROY;
            chooseData = _chooseData;
            nextID = _nextID;
            contentText.text = chooseData.text;
        }
    }

    /// <summary>
    /// Same as SetStroyData, but also stores the ids that the chat message bar needs when the
    /// button is clicked.
    /// </summary>
    public void SetWeiXinData(ConfigDefYJ.YJStoryChoose _chooseData, int _nextID, int _girlID, int _eventID, int _stroyID) {
        if (_chooseData != null) {
            btnType = BtnType.WEIXIN;
            chooseData = _chooseData;
            nextID = _nextID;
            girlID = _girlID;
            eventID = _eventID;
            stroyID = _stroyID;
            contentText.text = chooseData.text;
        }
    }

    /// <summary>
    /// Size is read from the image's rect transform, as laid out on the prefab.
    /// </summary>
    public float GetHeight() {
        return btnImg.rectTransform.rect.height;
    }

    public float GetWidth() {
        return btnImg.rectTransform.rect.width;
    }

}
