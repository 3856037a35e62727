/*
 * Plays one story video full screen over the message UI. PlayVideo stores the row's IDs and state
 * and asks the shared loadingRes loader to fetch the file. On completion, VideoPlay builds a
 * player from a prefab, scales it to the screen and starts it. When playback ends, a first viewing
 * reports completion to the command manager. EndPlayVideo then destroys the player and back
 * button, hides this view and shows the banner ad again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiMessageVideo : MonoBehaviour
{
    public Button backBtnPrefab;
    private Button backBtn;
    private MyRawImgVideoPlayer videoPlayer;
    private string videoName;
    private int girlID;
    private int eventID;
    private int stroyID;
    /// <summary>
    /// Copy of the row's state; 0 withholds the back button and triggers the completion command
    /// when the video ends.
    /// </summary>
    private int phoneState;

    public void Init()
    {
        // Starts hidden with no player, re-showing the banner ad if the SDK object exists.
        EndPlayVideo();
    }

    private void BackBtnClick()
    {
        EndPlayVideo();
    }

    public void Clear()
    {
        if (videoPlayer != null)
        {
            videoPlayer.Stop();
            DestroyImmediate(videoPlayer.gameObject);
            videoPlayer = null;
        }
        if (backBtn != null)
        {
            DestroyImmediate(backBtn.gameObject);
            backBtn = null;
        }
        videoName = "";
        girlID = 0;
        eventID = 0;
        stroyID = 0;
        // Reset to 1 so a cleared view is treated as already watched.
        phoneState = 1;
    }

    public void UpdateUi()
    {
    }

    public void PlayVideo(string _videoName, int _girlID, int _eventID, int _stroyID, int _phoneState)
    {
        if (string.IsNullOrEmpty(_videoName))
        {
            return;
        }
        // Ignored while a player exists, so a second click cannot start a parallel video.
        if (videoPlayer != null)
        {
            return;
        }
        Clear();
        gameObject.SetActive(true);
        videoName = _videoName;
        girlID = _girlID;
        eventID = _eventID;
        stroyID = _stroyID;
        phoneState = _phoneState;
        //加载
        List<string> videoList = new List<string>();
        videoList.Add(_videoName);
        // The callbacks are set on the shared loader just before the request, so its complete or
        // fail callback returns to this view.
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = LoadingResComplete;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = LoadingResFail;
        MyGirl.sceneMgr.yj.ui.loadingRes.LoadingRes(videoList, null, null, true);
    }

    public void EndPlayVideo()
    {
        Clear();
        gameObject.SetActive(false);
        if (MyGirl.sdkMgr.fb != null)
        {
            MyGirl.sdkMgr.fb.ShowBannerIad(true);
        }
    }

    private void LoadingResComplete()
    {
        // Both callbacks are cleared on either outcome so later loads by other UI do not call into
        // this view.
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = null;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = null;
        //播放
        VideoPlay();
    }

    private void LoadingResFail()
    {
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = null;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = null;
        MyGirl.sceneMgr.yj.ui.tip.Open1("下载视屏失败", true, true);
        // Closing here also resets the stored IDs and state.
        EndPlayVideo();
    }

    private void VideoPlay()
    {
        //隐藏BannerIAD
        if (MyGirl.sdkMgr.fb != null)
        {
            MyGirl.sdkMgr.fb.HideBannerIad();
        }
        //播放视频
        if (!string.IsNullOrEmpty(videoName) && 
            MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj != null &&
            MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj != null &&
            MyGirl.resourcesMgr.lab.canvasRoot != null)
        {
            // No player or back button is built when no URL is returned.
            string videoUrl = MyGirl.resourcesMgr.load.GetVideo(videoName);
            if (!string.IsNullOrEmpty(videoUrl))
            {
                //生成视频播放器
                GameObject videoPlayerObj = Instantiate(MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj, transform);
                videoPlayerObj.transform.localPosition = Vector3.zero;
                videoPlayer = videoPlayerObj.GetComponent<MyRawImgVideoPlayer>();
                videoPlayer.Init(UnityEngine.Video.VideoSource.Url);
                // In 4:3 scenes only the z scale is zeroed; otherwise Check169Scale fits the video
                // image to the canvas size.
                if (MyGirl.sceneMgr.Is43Scene())
                {
                    videoPlayerObj.transform.localScale = new Vector3(videoPlayerObj.transform.localScale.x, 
                                                                      videoPlayerObj.transform.localScale.y, 
                                                                      0);
                }
                else
                {
                    RectTransform canvasRects = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>();
                    MyGirl.sceneMgr.Check169Scale(new Vector3(canvasRects.rect.width, canvasRects.rect.height, 1), videoPlayer.videoImg);
                }
                videoPlayer.SetUrlFrame(videoUrl, false);
                // endFun is set before Play so VideoPlayEnd receives the end of this clip.
                videoPlayer.endFun = VideoPlayEnd;
                videoPlayer.SetIsUpdateCheckEnd(true);
                videoPlayer.Play();
                //播放返回键
                if (backBtnPrefab != null && MyGirl.resourcesMgr.lab.canvasRoot != null && phoneState == 1)
                {
                    GameObject backBtnObj = Instantiate(backBtnPrefab.gameObject, transform);
                    backBtnObj.transform.localScale = Vector3.one;
                    backBtn = backBtnObj.GetComponent<Button>();
                    backBtn.onClick.AddListener(BackBtnClick);
                }
            }
        }
    }

    private void VideoPlayEnd(long _frame)
    {
        videoPlayer.Stop();
        //第一次看视频获得物品
        if (phoneState == 0)
        {
            // Sent only when the row was unwatched when playback started.
            MyGirl.commandMgr.yj.PhoneFinish(girlID, eventID, stroyID);
        }
        // Reuses the back-button path, so the player and button are destroyed and the banner
        // returns.
        BackBtnClick();
    }
}
