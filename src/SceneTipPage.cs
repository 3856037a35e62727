/*
 * A single-button tip page whose OK press goes to SceneTip.OkBtnClick. SetData shows the text and,
 * one second later, sets the scroll content's height to the text's height.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneTipPage : MonoBehaviour {

    public Button okBtn;
    public Text tipText;
    public GameObject scrollContent;

    public void Init() {
        tipText.text = "";
        okBtn.onClick.AddListener(OkBtnClick);
    }

    private void OkBtnClick() {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.tip.OkBtnClick();
    }

    public void SetData(string _tip) {
        tipText.text = _tip;
        // Invoke looks the method up by name, so SetContentSize must keep this name; each SetData
        // call schedules one more resize.
        Invoke("SetContentSize", 1);
    }

    public void SetContentSize() {
        if(this.scrollContent != null) {
            Vector2 content = this.scrollContent.GetComponent<RectTransform>().sizeDelta;
            this.scrollContent.GetComponent<RectTransform>().sizeDelta = new Vector2(content.x, this.tipText.GetComponent<RectTransform>().sizeDelta.y);
        }
    }
}
