/*
 * Plays one gallery video full screen over the gallery. PlayVideo records the name and phone flag
 * and asks the resource loader for the video. On success VideoPlay creates the player and a back
 * button under the parent given to Init; on failure a tip is shown. Stopping, by the back button
 * or at the video's end, restarts the music and runs Clear, which destroys both objects and shows
 * the banner again through fb when present. Init must run first, since without a parent PlayVideo
 * does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
public class YJUiGalleryVideoPlay : MonoBehaviour{
    public GameObject backBtnPrefab;                //回忆播放条播放按钮
    /// <summary>
    /// Back-button prefab for phone videos; the one above is used for all other videos.
    /// </summary>
    public GameObject videoPlayerBackBtnPrefab;     //问手机播放条播放按钮

    private Transform parent;
    private Button backBtn;                         //返回按钮
    private MyRawImgVideoPlayer videoPlayer;        //视频播放器
    private string videoName;//视频名称
    private bool isPhoneVideo;//是否是手机视频
    public void Init(Transform _parent)
    {
        this.parent = _parent;
        this.backBtn = null;
        this.videoName = "";
        this.isPhoneVideo = false;
    }
    private void BackBtnClick()
    {
        MyGirl.sound.PlayBgMusic();
        this.Clear();
    }
    public void Clear()
    {
        if(this.backBtn!=null)
        {
            // Each object is destroyed only if present and its field reset, so Clear can run again
            // when nothing is playing, as the gallery's Clear does.
            DestroyImmediate(this.backBtn.gameObject);
            this.backBtn = null;
        }
        if(this.videoPlayer!=null)
        {
            DestroyImmediate(this.videoPlayer.gameObject);
            this.videoPlayer = null;
        }
        this.videoName = "";
        this.isPhoneVideo = false;

        // The banner is shown again on every Clear, pairing with the HideBannerIad call in
        // VideoPlay.
        if(MyGirl.sdkMgr.fb!=null){
            MyGirl.sdkMgr.fb.ShowBannerIad(true);
        }
    }
    public void PlayVideo(string _videoName,bool _isPhoneVideo)
    {
        if(!string.IsNullOrEmpty(_videoName)&&this.parent!=null&&MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj!=null)
        {
            this.videoName = _videoName;
            this.isPhoneVideo = _isPhoneVideo;
            List<string> _editionNameList = new List<string>();
            _editionNameList.Add(_videoName);
            // The callbacks are set before LoadingRes starts so the loader reports back to this
            // player; the list holds only this video.
            MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = this.LoadingResComplete;
            MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = this.LoadingResFail;
            MyGirl.sceneMgr.yj.ui.loadingRes.LoadingRes(_editionNameList,null,null,true);
        }
    }
    private void LoadingResComplete()
    {
        this.VideoPlay();
    }
    private void LoadingResFail()
    {
        // 弹出提示下载失败
        MyGirl.sceneMgr.yj.ui.tip.Open1("下载视屏失败",true,true);
    }
    private void VideoPlay()
    {
        if(MyGirl.sdkMgr.fb!=null){
            MyGirl.sdkMgr.fb.HideBannerIad();
        }
        // Rechecked after the load, because a Clear in between empties videoName, and then nothing
        // is created.
        if(!string.IsNullOrEmpty(this.videoName)&&this.parent!=null&&MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj!=null)
        {
            MyGirl.sound.StopBgMusic();
            if(MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj != null && MyGirl.resourcesMgr.lab.canvasRoot != null){
                Vector2 referenceSize = MyGirl.resourcesMgr.lab.canvasScaler.referenceResolution;
                // The player sits at the parent's origin. A 4:3 scene keeps its x and y scale and
                // sets z to 0; other scenes fit videoImg through Check169Scale with the canvas
                // root's size.
                GameObject _videoPlayerObj = Instantiate(MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj,this.parent);
                _videoPlayerObj.transform.localPosition = Vector3.zero;
                this.videoPlayer = _videoPlayerObj.GetComponent<MyRawImgVideoPlayer>();
                this.videoPlayer.Init(VideoSource.Url);
                this.videoPlayer.endFun = this.VideoPlayEnd;
                
                if(MyGirl.sceneMgr.Is43Scene()){
                    _videoPlayerObj.transform.localScale = new Vector3(_videoPlayerObj.transform.localScale.x,_videoPlayerObj.transform.localScale.y,0);
                    
                } else {
                    RectTransform _rootRectTransform = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>();
                    MyGirl.sceneMgr.Check169Scale(new Vector3(_rootRectTransform.rect.width,_rootRectTransform.rect.height,1f),this.videoPlayer.videoImg);
                }
                string url = MyGirl.resourcesMgr.load.GetVideo(this.videoName);
                // With no url from GetVideo the player object stays without playing, but the back
                // button below is still created, and its click clears the player.
                if(!string.IsNullOrEmpty(url)){
                    this.videoPlayer.SetUrlFrame(url,false,-1L,-1L);
                    this.videoPlayer.endFun = this.VideoPlayEnd;
                    this.videoPlayer.SetIsUpdateCheckEnd(true);
                    this.videoPlayer.Play();
                }
            }
            // Both branches sit under this check, so no back button is created without
            // backBtnPrefab; phone videos then use videoPlayerBackBtnPrefab.
            if(this.backBtnPrefab!=null&&MyGirl.resourcesMgr.lab.canvasRoot != null)
            {
                if(this.isPhoneVideo == false && this.backBtnPrefab != null){
                    GameObject _t = GameObject.Instantiate(this.backBtnPrefab,this.parent);
                    _t.transform.localScale = Vector3.one;
                    this.backBtn = _t.GetComponent<Button>();
                    this.backBtn.onClick.AddListener(this.BackBtnClick);
                } else if(this.isPhoneVideo == true && this.videoPlayerBackBtnPrefab != null){
                    GameObject _t = GameObject.Instantiate(this.videoPlayerBackBtnPrefab,this.parent);
                    _t.transform.localScale = Vector3.one;
                    this.backBtn = _t.GetComponent<Button>();
                    this.backBtn.onClick.AddListener(this.BackBtnClick);
                }
            }
        }
    }
    private void VideoPlayEnd(long _frame)
    {
        // Reaching the end is handled like a back click: music restarts and everything is cleared.
        // The frame number is not used.
        this.BackBtnClick();
    }
}
