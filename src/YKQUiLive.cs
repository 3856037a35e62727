using System;
using UnityEngine;
using UnityEngine.UI;

//直播间
/// <summary>
/// Follows the live notice saved in YKQDataLive. CheckData works out whether a live is coming
/// (preview) or running, refreshes the main screen's live entry, and once per notice opens the
/// notice tip made from YKQResources.liveTip on the main screen. Run looks again once a second, so
/// a preview turns into a live at its start time and the entry goes away at the end time.
/// Added at run time by YKQUi, so the tip's parts are found by name in the prefab.
/// </summary>
public class YKQUiLive : MonoBehaviour
{
    // The values match YKQDataLive's live type: 1 preview, 2 living.
    public const int LIVE_STATE_NULL = 0;
    public const int LIVE_STATE_PREVIEW = 1;
    public const int LIVE_STATE_LIVING = 2;

    private int liveState;
    private float checkTime;

    // 提示界面
    private GameObject liveTip;
    private Text descText;
    private Text timeText;

    /// <summary>
    /// The state and start time the tip was last opened for, so one notice opens it once, and again
    /// only when the preview turns into a live.
    /// </summary>
    private int tipShowState;
    private DateTime tipShowStartTime;

    public void Init()
    {
        liveState = LIVE_STATE_NULL;
        checkTime = 0f;
        liveTip = null;
        descText = null;
        timeText = null;
        tipShowState = LIVE_STATE_NULL;
        tipShowStartTime = DateTime.MinValue;
    }

    public void Run(float _time)
    {
        if (_time - checkTime >= 1.0f)
        {
            checkTime = _time;
            if (GetLiveState() != liveState)
            {
                CheckData();
            }
        }
    }

    /// <summary>
    /// Called whenever the player comes back to the main screen and when a new notice arrives.
    /// </summary>
    public void CheckData()
    {
        liveState = GetLiveState();

        if (liveState == LIVE_STATE_NULL)
        {
            CloseTip();
        }
        else if (liveTip != null)
        {
            UpdateTip();
        }
        else if (liveState != tipShowState || MyGirl.sceneMgr.ykq.data.live.GetStartTime() != tipShowStartTime)
        {
            // Not while the intro video plays; EndFirstVideo checks again.
            if (!MyGirl.sceneMgr.ykq.ui.index.IsPlayFirstVideo())
            {
                OpenTip();
            }
        }

        MyGirl.sceneMgr.ykq.ui.index.live.UpdateUi();
    }

    /// <summary>
    /// Preview until the start time, living from then until the end time, nothing after it. A
    /// notice the server marks as living is living from the start.
    /// </summary>
    public int GetLiveState()
    {
        YKQDataLive _live = MyGirl.sceneMgr.ykq.data.live;
        if (_live.IsLiving() || _live.IsPreview())
        {
            DateTime _now = DateTime.Now;
            if (_now >= _live.GetEndTime())
            {
                return LIVE_STATE_NULL;
            }
            if (_live.IsLiving() || _now >= _live.GetStartTime())
            {
                return LIVE_STATE_LIVING;
            }
            return LIVE_STATE_PREVIEW;
        }
        return LIVE_STATE_NULL;
    }

    private void OpenTip()
    {
        tipShowState = liveState;
        tipShowStartTime = MyGirl.sceneMgr.ykq.data.live.GetStartTime();

        if (MyGirl.sceneMgr.ykq.resources.liveTip != null)
        {
            liveTip = Instantiate(MyGirl.sceneMgr.ykq.resources.liveTip, MyGirl.sceneMgr.ykq.ui.index.transform);
            liveTip.transform.localScale = Vector3.one;
            liveTip.transform.localPosition = Vector3.zero;

            descText = liveTip.transform.Find("DescText").GetComponent<Text>();
            timeText = liveTip.transform.Find("TimeText").GetComponent<Text>();
            liveTip.transform.Find("GoBtn").GetComponent<Button>().onClick.AddListener(GoBtnClick);
            liveTip.transform.Find("CloseBtn").GetComponent<Button>().onClick.AddListener(CloseBtnClick);

            UpdateTip();
        }
    }

    private void UpdateTip()
    {
        YKQDataLive _live = MyGirl.sceneMgr.ykq.data.live;
        descText.text = _live.GetDesc();
        timeText.text = _live.GetStartTime().ToString("MM-dd HH:mm") + " - " + _live.GetEndTime().ToString("MM-dd HH:mm");
    }

    private void CloseTip()
    {
        descText = null;
        timeText = null;
        if (liveTip != null)
        {
            DestroyImmediate(liveTip);
            liveTip = null;
        }
    }

    private void GoBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        CloseTip();

        MyGirl.commandMgr.ykq.LiveBtnClick();

        string _url = MyGirl.sceneMgr.ykq.data.live.GetUrl();
        if (!string.IsNullOrEmpty(_url))
        {
            Application.OpenURL(_url);
        }
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        CloseTip();
    }
}
