/*
 * Drives the settings panel. Init fills the fixed labels and the player's name and ID, wires the
 * button handlers, loads the stored music and sound volumes into the sliders, then hides the panel
 * until Open is called. Each slider change writes through to MyGirl.dataMgr.sound and then asks
 * MyGirl.sound to reapply volumes, so the stored value and the playing volume stay in step. Logout
 * picks one exit path, chosen by login channel and then by which SDK handler is present.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class YJUiGameSet : MonoBehaviour
{
    public Text titleText;
    public Text musicTitleText;
    public Text soundTitleText;
    public Text nameText;
    public Text IDText;
    public Button closeBtn;
    public Button stroyBtn;
    public Button downloadBtn;
    public Button exchangeBtn;
    public Button xdnaBindBtn;
    public Button logoutBtn;
    public Button renameBtn;
    public Slider musicSlider;
    public Slider soundSlider;
    public Text linkedWeiXinText;
    public Text linkedPhoneText;

    /// <summary>
    /// Latest slider values, kept in step with what is stored through dataMgr.sound; each falls
    /// back to full volume 1.0 when nothing was stored.
    /// </summary>
    private float musicVol;
    private float soundVol;

    public void Init()
    {
        titleText.text = "设置";
        musicTitleText.text = "音乐";
        soundTitleText.text = "音效";

        // UpdateUi reads role data from sceneMgr.yj, so that data must be loaded before Init runs.
        // Call UpdateUi again whenever the name changes to refresh the labels.
        UpdateUi();

        closeBtn.onClick.AddListener(CloseBtnClick);
        stroyBtn.onClick.AddListener(StroyBtnClick);
        // The story and download buttons get handlers but stay hidden, and those handlers only
        // play the click sound.
        stroyBtn.gameObject.SetActive(false);
        downloadBtn.onClick.AddListener(DownloadBtnClick);
        downloadBtn.gameObject.SetActive(false);
        exchangeBtn.onClick.AddListener(ExchangeBtnClick);
        // Exchange visibility follows the network flag and is decided once, here in Init.
        if (MyGirl.dataMgr.net.exchange)
        {
            exchangeBtn.gameObject.SetActive(true);
        }
        else
        {
            exchangeBtn.gameObject.SetActive(false);
        }
        logoutBtn.onClick.AddListener(LogoutBtnClick);
        renameBtn.onClick.AddListener(RenameBtnClick);

        // With no stored value, as on a first run, the volume defaults to 1.0.
        if (MyGirl.dataMgr.sound.IsHaveMusicVol())
        {
            musicVol = MyGirl.dataMgr.sound.GetMusicVol();
        }
        else
        {
            musicVol = 1.0f;
        }

        if (MyGirl.dataMgr.sound.IsHaveSoundVol())
        {
            soundVol = MyGirl.dataMgr.sound.GetSoundVol();
        }
        else
        {
            soundVol = 1.0f;
        }

        // The slider value is set before the listener is added, so restoring the stored volume
        // does not fire MusicChange and write the same value back.
        musicSlider.value = musicVol;
        musicSlider.onValueChanged.AddListener(MusicChange);
        soundSlider.value = soundVol;
        soundSlider.onValueChanged.AddListener(SoundChange);

        // Init ends hidden; callers must use Open to show the panel.
        Close();
    }

    public void Clear()
    {

    }

    public void UpdateUi()
    {
        nameText.text = "昵称:" + MyGirl.sceneMgr.yj.data.role.name;
        IDText.text = "ID:" + MyGirl.sceneMgr.yj.data.role.playerID.ToString();
    }


    public void Open()
    {
        gameObject.SetActive(true);
    }


    public void Close()
    {
        gameObject.SetActive(false);
    }


    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        Close();
    }


    private void StroyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
    }

    private void DownloadBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
    }

    private void ExchangeBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.yj.ui.index.exchange.Open();
    }

    private void LogoutBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // The wait mask opens before branching and is not closed here. Only the first matching
        // branch runs: channel 1 quits through the game command, otherwise the kc handler if it is
        // initialised, then the huawei handler, then the shanzhu handler.
        MyGirl.sceneMgr.waitMask.Open("退出中");

        if (MyGirl.dataMgr.login.GetChannel() == 1)
        {
            MyGirl.commandMgr.yj.QuitGame();
        }
        else if (MyGirl.sdkMgr.kc != null && MyGirl.sdkMgr.kc.IsInit())
        {
            MyGirl.sdkMgr.kc.Logout();
        }
        else if (MyGirl.sdkMgr.huawei != null)
        {
            MyGirl.sdkMgr.huawei.Logout();
        }
        else if (MyGirl.sdkMgr.shanzhu != null)
        {
            MyGirl.sdkMgr.shanzhu.Logout();
        }

    }

    private void RenameBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.yj.ui.rename.Open();
    }

    public void XDNABindBtnClick()
    {
        // Does nothing when the xdna SDK handler is null.
        if (MyGirl.sdkMgr.xdna != null)
        {
            MyGirl.sdkMgr.xdna.BindAccount();
        }
    }

    private void MusicChange(float _value)
    {
        // The new value is stored before UpdateVol runs, so the sound manager reapplies volumes
        // from the updated setting.
        musicVol = _value;
        MyGirl.dataMgr.sound.SetMusicVol(musicVol);
        MyGirl.sound.UpdateVol();
    }

    private void SoundChange(float _value)
    {
        soundVol = _value;
        MyGirl.dataMgr.sound.SetSoundVol(soundVol);
        MyGirl.sound.UpdateVol();
    }
}
