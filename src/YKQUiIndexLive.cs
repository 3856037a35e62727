using UnityEngine;
using UnityEngine.UI;

//待机界面直播间动画
/// <summary>
/// The live room entry of the main screen: an animation for a coming (preview) or running live,
/// with a tip bubble that shows the notice text for a few seconds. It shows only while
/// YKQUiLive.GetLiveState reports a live; the button sends the click to the server and opens the
/// live room's address.
/// </summary>
public class YKQUiIndexLive : MonoBehaviour
{
    public Button liveBtn;
    public GameObject previewAni;   //预告动画
    public GameObject livingAni;    //直播中动画
    public GameObject tip;          //动画中的提示
    public Text tipText;

    /// <summary>
    /// How long the tip stays up after it opens, in seconds.
    /// </summary>
    private const float TIP_SHOW_TIME = 5.0f;

    private bool isShowTip;
    private float tipStartTime;

    public void Init()
    {
        liveBtn.onClick.AddListener(LiveBtnClick);
        tipText.text = "";
        Hide();
    }

    /// <summary>
    /// Closes the tip once it has been up for TIP_SHOW_TIME.
    /// </summary>
    public void Run(float _time)
    {
        if (isShowTip && _time - tipStartTime >= TIP_SHOW_TIME)
        {
            HideTip(true);
        }
    }

    public void Hide()
    {
        HideTip(true);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the animation for the current live state and opens the tip again, or hides everything
    /// when there is no live.
    /// </summary>
    public void UpdateUi()
    {
        int _state = MyGirl.sceneMgr.ykq.ui.live.GetLiveState();
        // The intro video hides the main screen's parts; EndFirstVideo checks the live again.
        if (_state == YKQUiLive.LIVE_STATE_NULL || MyGirl.sceneMgr.ykq.ui.index.IsPlayFirstVideo())
        {
            Hide();
            return;
        }

        previewAni.SetActive(_state == YKQUiLive.LIVE_STATE_PREVIEW);
        livingAni.SetActive(_state == YKQUiLive.LIVE_STATE_LIVING);
        tipText.text = MyGirl.sceneMgr.ykq.data.live.GetDesc();
        gameObject.SetActive(true);
        HideTip(false);
    }

    /// <summary>
    /// true hides the tip, false shows it and restarts its timer.
    /// </summary>
    public void HideTip(bool _isHide)
    {
        isShowTip = !_isHide;
        tipStartTime = Time.time;
        tip.SetActive(!_isHide);
    }

    private void LiveBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        HideTip(true);

        MyGirl.commandMgr.ykq.LiveBtnClick();

        string _url = MyGirl.sceneMgr.ykq.data.live.GetUrl();
        if (!string.IsNullOrEmpty(_url))
        {
            Application.OpenURL(_url);
        }
    }
}
