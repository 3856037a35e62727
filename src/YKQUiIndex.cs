/*
 * Drives the main idle screen. Init prepares six sub-panels, places the prize tip under this
 * screen and puts a video player behind everything, scaled for the screen shape. CheckFirstVideo
 * either plays a one-off opening video with the panels hidden or goes straight to EndFirstVideo.
 * EndFirstVideo shows the panels again, switches the player to the background clip, starts the
 * music and starts the tutorial guide.
 */
using UnityEngine;
using UnityEngine.UI;

//主界面
public class YKQUiIndex : MonoBehaviour
{
    public YKQUiIndexGirlInfo girlInfo;
    public YKQUiIndexMenu menu;
    public YKQUiIndexMyInfo myInfo;
    public YKQUiIndexLive live;
    public YKQUiIndexWeek week;
    public YKQUiIndexGiftBag giftBag;

    public MyRawImgVideoPlayer videoBg;

    /// <summary>
    /// True only while the opening video is playing; EndFirstVideo clears it.
    /// </summary>
    private bool isPlayFirstVideo;

    public void Init()
    {
        girlInfo.Init();
        menu.Init();
        myInfo.Init();
        live.Init();
        week.Init();
        giftBag.Init();

        isPlayFirstVideo = false;

        MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(transform, 0);//创建奖励提示框
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();

        MyGirl.sceneMgr.ykq.ui.live.CheckData();

        menu.CheckLoveBtnEffect();

        girlInfo.OpenPowerBtnEffect();

        //创建背景视频播放器
        if (MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj != null && MyGirl.resourcesMgr.lab.canvasRoot != null)
        {
            Vector2 scaler = MyGirl.resourcesMgr.lab.canvasScaler.referenceResolution;
            GameObject go = GameObject.Instantiate(MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj, transform);
            go.transform.localPosition = new Vector3(0, 0, 0);
            // Sibling index 0 draws the video behind all other children of the screen.
            go.transform.SetSiblingIndex(0);
            videoBg = go.GetComponent<MyRawImgVideoPlayer>();
            videoBg.Init(UnityEngine.Video.VideoSource.Url);

            // 4:3 layouts keep the prefab's x and y scale and only force z to 1. Other layouts are
            // fitted from the canvas rect size.
            if (MyGirl.sceneMgr.Is43Scene())
            {
                go.transform.localScale = new Vector3(go.transform.localScale.x, go.transform.localScale.y, 1);
            }
            else
            {
                RectTransform rt = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>();
                MyGirl.sceneMgr.Check169Scale(new Vector3(rt.rect.width, rt.rect.height, 1), videoBg.videoImg);
            }
        }
    }

    public void Run(float _time)
    {
        live.Run(_time);
    }

    public void Show()
    {
        // Refreshes the prize tip, live data and button effects before activating, so the screen
        // appears up to date.
        MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(transform, 0);//创建奖励提示框
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();

        MyGirl.sceneMgr.ykq.ui.live.CheckData();
        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect();

        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void CheckFirstVideo()
    {
        // An ID of -1 means there is no opening video.
        if (MyGirl.sceneMgr.ykq.data.role.firstVideoID != -1)
        {
            PlayFirstVideo();
        }
        else
        {
            EndFirstVideo(0);
        }
    }

    private void PlayFirstVideo()
    {
        isPlayFirstVideo = true;

        girlInfo.Hide();
        menu.Hide();
        myInfo.Hide();
        live.Hide();
        week.Hide();
        giftBag.Hide();

        ConfigDefYKQ.YKQVideo config = MyGirl.configMgr.ykq.GetVideo(MyGirl.sceneMgr.ykq.data.role.firstVideoID);
        // The opening video plays only if its config exists, the base config for the current story
        // allows it, and its path resolves. Any miss calls EndFirstVideo at once, so the hidden
        // panels come back immediately.
        if (config != null && MyGirl.configMgr.ykq.GetBase(MyGirl.dataMgr.stroy.GetStroyID()).isPlayFirstVideo)
        {
            string path = MyGirl.resourcesMgr.load.GetVideo(config.name);
            if (!string.IsNullOrEmpty(path))
            {
                // Registering EndFirstVideo as the end callback lets the player hand control back
                // when the clip finishes.
                videoBg.SetIsUpdateCheckEnd(true);

                videoBg.endFun = EndFirstVideo;

                videoBg.Pause();
                videoBg.SetUrlFrame(path);
                videoBg.Play();
            }
            else
            {
                EndFirstVideo(0);
            }
        }
        else
        {
            EndFirstVideo(0);
        }
    }

    /// <summary>
    /// The frame argument matches the player's end callback signature and is not used.
    /// </summary>
    private void EndFirstVideo(long _frame)
    {
        isPlayFirstVideo = false;

        girlInfo.Show();
        menu.Show();
        myInfo.Show();
        week.Show();
        giftBag.Show();

        MyGirl.sceneMgr.ykq.ui.live.CheckData();
        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect();

        // The callback is removed before the background clip is loaded, so that clip does not
        // carry it.
        videoBg.endFun = null;

        videoBg.SetIsUpdateCheckEnd(false);

        ConfigDefYKQ.YKQVideo config = MyGirl.configMgr.ykq.GetVideo(MyGirl.sceneMgr.ykq.data.role.indexBgID);
        string path = "";
        if (config != null)
        {
            path = MyGirl.resourcesMgr.load.GetVideo(config.name);
        }
        else
        {
            // When indexBgID has no config, the clip named zjm01 is used.
            path = MyGirl.resourcesMgr.load.GetVideo("zjm01");
        }
        if (!string.IsNullOrEmpty(path))
        {
            videoBg.Pause();
            videoBg.SetUrlFrame(path, true);
            videoBg.Play();
        }

        MyGirl.sound.PlayBgMusic();

        // The guide starts only after the opening video has finished or been skipped.
        MyGirl.sceneMgr.ykq.ui.guide.StartGuide();
    }

    public bool IsPlayFirstVideo()
    {
        return isPlayFirstVideo;
    }

    public void UpdateUi()
    {
        girlInfo.UpdateUi();
        menu.UpdateUi();
        myInfo.UpdateUi();
        live.UpdateUi();
        week.UpdateUi();
        giftBag.UpdateUi();
    }

    //改变背景视频
    public void ChangeBgVideo()
    {
        // Swaps the player to the clip for indexBgID. If the config or its path is missing, the
        // current video stays.
        if (videoBg != null)
        {
            ConfigDefYKQ.YKQVideo config = MyGirl.configMgr.ykq.GetVideo(MyGirl.sceneMgr.ykq.data.role.indexBgID);
            if (config != null)
            {
                string path = MyGirl.resourcesMgr.load.GetVideo(config.name);
                if (!string.IsNullOrEmpty(path))
                {
                    videoBg.Pause();
                    videoBg.SetUrlFrame(path, true);
                    videoBg.Pause();
                }
            }
        }
    }
}
