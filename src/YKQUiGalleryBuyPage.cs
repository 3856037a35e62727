/*
 * Confirmation page that stores an ID in Show, then sends a purchase command for that ID and hides
 * itself when OK is pressed, or only hides itself on cancel.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiGalleryBuyPage : MonoBehaviour
{
    public Button okBtn;
    public Button cancelBtn;
    public Text tipText;

    private int momeryID;

    public void Init()
    {
        tipText.text = "";

        okBtn.onClick.AddListener(OkBtnClick);
        cancelBtn.onClick.AddListener(CancelBtnClick);

        Hide();
    }

    private void OkBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Uses the ID from the last Show call; the page hides at once, and the result arrives
        // separately.
        MyGirl.commandMgr.ykq.BuyMomeryVideo(momeryID);
        Hide();
    }

    private void CancelBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Hide();
    }

    public void Show(int _ID, string _tip)
    {
        momeryID = _ID;
        tipText.text = _tip;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
