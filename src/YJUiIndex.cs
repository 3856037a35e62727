/*
 * Drives the home page: Init prepares the background video player, fits it to a 4:3 or 16:9
 * layout, and initializes every sub-panel. It then starts the background video and music. The
 * video is a built-in clip when isapp is set, otherwise a URL looked up from the role's saved
 * background ID, with the base config's default video as fallback. Open and Close both reset the
 * sub-panels through Clear; Open also refreshes them and resumes playback, Close pauses the video.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class YJUiIndex : MonoBehaviour
{
    public MyRawImgVideoPlayer videoPlayer = null;
    public YJUiGirlInfo girlInfo = null;
    public YJUiMyInfo myInfo = null;
    public YJUiIndexBottomMenu bottomMenu = null;
    public YJUiIndexBottomRightMenu bottomRightMenu = null;
    public YJUiIndexTopMenu topMenu = null;
    public YJUiIndexLeftMenu leftMenu = null;
    public YJUiSign sign = null;
    public YJUiActivity activity = null;
    public YJUiExchange exchange = null;
    public YJUiRank rank = null;
    public YJUiGameSet gameSet = null;
    public YJUiGift gift = null;
    public YJUiInvitation invitation = null;
    public YJUiMoonCard moonCard = null;
    public YJUiRoleInfo roleInfo = null;
    public YJUiBindInfo bindAcc = null;

    public void Init()
    {
        // The source type here must match how InitBgVideoAudio feeds the player: a clip when isapp
        // is set, a URL otherwise.
        if (MyGirl.dataMgr.net.isapp)
        {
            videoPlayer.Init(VideoSource.VideoClip);
        }
        else
        {
            videoPlayer.Init(VideoSource.Url);
        }
        videoPlayer.SetIsUpdateCheckEnd(false);
        videoPlayer.Stop();
        // In the 4:3 layout only the z scale is reset to 1. Otherwise the video image is scaled
        // from the canvas root's current width and height.
        if (MyGirl.sceneMgr.Is43Scene())
        {
            videoPlayer.transform.localScale = new Vector3(videoPlayer.transform.localScale.x, videoPlayer.transform.localScale.y, 1);
        }
        else
        {
            RectTransform rect = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>();
            MyGirl.sceneMgr.Check169Scale(new Vector3(rect.rect.width, rect.rect.height, 1), videoPlayer.videoImg);
        }
        //当前女孩信息
        girlInfo.Init();
        //我的信息
        myInfo.Init();
        myInfo.SetData(YJUiMyInfo.MyInfoItemType.POWER, YJUiMyInfo.MyInfoItemType.MONEY, YJUiMyInfo.MyInfoItemType.DIAMOND);
        //底部菜单
        bottomMenu.Init();
        //右下菜单
        bottomRightMenu.Init();
        //右上菜单
        topMenu.Init();
        //左上菜单
        leftMenu.Init();
        //每日签到
        sign.Init();
        //活动详情
        activity.Init();
        //兑换详情
        exchange.Init();
        //排行榜
        rank.Init();
        //设置
        gameSet.Init();
        //礼盒
        gift.Init();
        //邀请好友
        invitation.Init();
        //月卡
        moonCard.Init();
        //角色信息
        roleInfo.Init();
        //绑定账号
        bindAcc.Init();
        //初始化音频及视频
        InitBgVideoAudio();
        // When isapp is set, the top menu, left menu and player info are hidden after they have
        // been initialized.
        if (MyGirl.dataMgr.net.isapp)
        {
            topMenu.gameObject.SetActive(false);
            leftMenu.gameObject.SetActive(false);
            myInfo.gameObject.SetActive(false);
        }
    }

    private void InitBgVideoAudio()//初始化背景音乐
    {
        if (MyGirl.dataMgr.net.isapp)
        {
            videoPlayer.SetVideoClip(MyGirl.resourcesMgr.lab.shbgVideo, true);
            videoPlayer.Play();
        }
        else
        {
            // The saved background ID is tried first. If it has no config entry or yields an empty
            // path, the base default video is used, and the saved ID is overwritten with the
            // default's.
            ConfigDefYJ.YJVideo video = MyGirl.configMgr.yj.GetVideo(MyGirl.sceneMgr.yj.data.role.indexBgID);
            string src = "";
            if (video != null)
            {
                src = MyGirl.resourcesMgr.load.GetVideo(video.name);
            }
            if (string.IsNullOrEmpty(src))
            {
                ConfigDefYJ.YJVideo defVideo = MyGirl.configMgr.yj.GetVideo(MyGirl.configMgr.yj.GetBase().bgvideo);
                if (defVideo != null)
                {
                    MyGirl.sceneMgr.yj.data.role.indexBgID = MyGirl.configMgr.yj.GetBase().bgvideo;
                    src = MyGirl.resourcesMgr.load.GetVideo(defVideo.name);
                }
            }
            if (!string.IsNullOrEmpty(src))
            {
                videoPlayer.Stop();
                videoPlayer.SetUrlFrame(src, true);
                videoPlayer.Play();
            }
            else
            {
                ConfigDefYJ.YJVideo defVideo = MyGirl.configMgr.yj.GetVideo(MyGirl.configMgr.yj.GetBase().bgvideo);
                if (defVideo != null)
                {
                    MyGirl.sceneMgr.yj.data.role.indexBgID = MyGirl.configMgr.yj.GetBase().bgvideo;
                    src = MyGirl.resourcesMgr.load.GetVideo(defVideo.name);
                    videoPlayer.Stop();
                    videoPlayer.SetUrlFrame(src, true);
                    videoPlayer.Play();
                }
            }
        }
        // Background music starts in both branches, after the video.
        MyGirl.sound.SetBgMusic(MyGirl.sceneMgr.yj.resources.bgMusic);
        MyGirl.sound.PlayBgMusic();
    }

    /// <summary>
    /// Falls back to the default video only when _videoID has no config entry. If the entry exists
    /// but its path is empty, the else branch below loads the default instead. The video plays at
    /// once only while the index page is current; otherwise it is just loaded, and Open plays it
    /// later.
    /// </summary>
    public void ChangeBgVideo(int _videoID)
    {
        ConfigDefYJ.YJVideo video = MyGirl.configMgr.yj.GetVideo(_videoID);
        string src = "";
        if (video != null)
        {
            src = MyGirl.resourcesMgr.load.GetVideo(video.name);
        }
        else
        {
            ConfigDefYJ.YJVideo defVideo = MyGirl.configMgr.yj.GetVideo(MyGirl.configMgr.yj.GetBase().bgvideo);
            if (defVideo != null)
            {
                MyGirl.sceneMgr.yj.data.role.indexBgID = MyGirl.configMgr.yj.GetBase().bgvideo;
                src = MyGirl.resourcesMgr.load.GetVideo(defVideo.name);
            }
        }
        if (!string.IsNullOrEmpty(src))
        {
            videoPlayer.Stop();
            videoPlayer.SetUrlFrame(src, true);
            if (MyGirl.sceneMgr.yj.ui.IsPageIndex())
            {
                videoPlayer.Play();
            }
        }
        else
        {
            ConfigDefYJ.YJVideo defVideo = MyGirl.configMgr.yj.GetVideo(MyGirl.configMgr.yj.GetBase().bgvideo);
            if (defVideo != null)
            {
                MyGirl.sceneMgr.yj.data.role.indexBgID = MyGirl.configMgr.yj.GetBase().bgvideo;
                src = MyGirl.resourcesMgr.load.GetVideo(defVideo.name);
                videoPlayer.Stop();
                videoPlayer.SetUrlFrame(src, true);
                if (MyGirl.sceneMgr.yj.ui.IsPageIndex())
                {
                    videoPlayer.Play();
                }
            }
        }
    }

    public void Run(float _time)
    {

    }

    /// <summary>
    /// Sign, activity and exchange are cleared before closing; the other panels are only closed.
    /// </summary>
    public void Clear()
    {
        sign.Clear();
        sign.Close();
        activity.Clear();
        activity.Close();
        exchange.Clear();
        exchange.Close();
        rank.Close();
        gameSet.Close();
        gift.Close();
        invitation.Close();
        moonCard.Close();
        roleInfo.Close();
    }

    /// <summary>
    /// UpdateRoleInfo also refreshes the girl and player info, which this list does not call
    /// directly.
    /// </summary>
    public void UpdateUi()
    {
        UpdateRoleInfo();
        bottomMenu.UpdateUi();
        bottomRightMenu.UpdateUi();
        topMenu.UpdateUi();
        leftMenu.UpdateUi();
        sign.UpdateUi();
        activity.UpdateUi();
        exchange.UpdateUi();
        rank.UpdateUi();
        gameSet.UpdateUi();
        gift.UpdateUi();
        invitation.UpdateUi();
        moonCard.UpdateUi();
        roleInfo.UpdateUi();
    }

    public void UpdateRoleInfo()
    {
        girlInfo.UpdateUi();
        myInfo.UpdateUi();
        topMenu.UpdateUi();
        gameSet.UpdateUi();
        gift.UpdateUi();
        roleInfo.UpdateUi();
    }

    /// <summary>
    /// Resets and refreshes every panel before resuming video and music, so the page never shows
    /// stale panel state.
    /// </summary>
    public void Open()
    {
        Clear();
        UpdateUi();
        videoPlayer.Play();
        MyGirl.sound.PlayBgMusic();
    }

    /// <summary>
    /// The video is paused rather than stopped.
    /// </summary>
    public void Close()
    {
        Clear();
        videoPlayer.Pause();
    }
}
