/*
 * Top bar of the index page with five buttons. Most clicks play the button sound and open an index
 * sub-panel; the power button instead toggles powerTip. Init starts with powerTip and the
 * invitation button hidden. UpdateUi shows the invitation button only while the invitation data
 * reports it unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class YJUiIndexTopMenu : MonoBehaviour
{
    public Button setBtn;
    public Button giftBtn;
    public Button moonCardBtn;
    public Button powerBtn;
    public Button invitationBtn;
    public GameObject powerTip;

    public void Init()
    {
        setBtn.onClick.AddListener(SetBtnClick);
        giftBtn.onClick.AddListener(GiftBtnClick);
        moonCardBtn.onClick.AddListener(MoonCardClick);
        powerBtn.onClick.AddListener(PowerBtnClick);
        powerTip.gameObject.SetActive(false);
        invitationBtn.onClick.AddListener(InvitationBtnClick);
        invitationBtn.gameObject.SetActive(false);
    }

    private void SetBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.index.gameSet.Open();
    }

    private void GiftBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.index.gift.Open();
    }

    private void MoonCardClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.index.moonCard.Open();
    }

    private void PowerBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Each click flips powerTip between shown and hidden.
        if (powerTip.activeSelf == false)
        {
            powerTip.gameObject.SetActive(true);
        }
        else
        {
            powerTip.gameObject.SetActive(false);
        }
    }

    private void InvitationBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.index.invitation.Open();
    }

    public void Run(float _time)
    {

    }

    public void Clear()
    {
        powerTip.gameObject.SetActive(false);
    }

    public void UpdateUi()
    {
        // Visibility is set straight from IsUnlock on every call, so the button can also be hidden
        // again.
        invitationBtn.gameObject.SetActive(MyGirl.sceneMgr.yj.data.invitation.IsUnlock());
    }

    public void Open()
    {
        gameObject.SetActive(true);
    }

    public void Close()
    {
        // Clear runs first, so the power tip is hidden the next time the bar opens.
        Clear();
        gameObject.SetActive(false);
    }
}
