/*
 * A two-button tip page that shows plain text. OK and Cancel each play the button sound and pass
 * the press to SceneTip, which runs the matching callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneTipPage1 : MonoBehaviour {

    public Button okBtn;
    public Button cancelBtn;
    public Text tipText;

    public void Init() {
        tipText.text = "";
        okBtn.onClick.AddListener(OkBtnClick);
        cancelBtn.onClick.AddListener(CancelBtnClick);
    }

    private void OkBtnClick() {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.tip.OkBtnClick();
    }

    private void CancelBtnClick() {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.tip.CancelBtnClick();
    }

    public void SetData(string _tip) {
        tipText.text = _tip;
    }
}
