/*
 * Shows a scrollable gallery of video entries grouped under three categories, and plays a chosen
 * video full screen over it. Init sizes the scroll view and must run before Show. Show resets the
 * state, pauses the index background video and lets the button bar pick the first category, which
 * rebuilds the item list. Items call SelectItem and UnSelectItem, which shift items and resize the
 * scroll content around the widths that CreateVideoList laid out. Playing a video or changing the
 * index background first loads any missing resource after the user confirms. Unlock and purchase
 * results come back through the public Complete and Fail methods, which clear the wait mask or
 * send the user to the shop.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class YKQUiGallery : MonoBehaviour
{
    public Button backBtn;

    public YKQUiGalleryMyInfo myInfo;
    public YKQUiGalleryBuyPage buyPage;

    public YKQUiGalleryBtnBar btnBar;

    public ScrollRect videoScroll;
    /// <summary>
    /// Item components built by CreateVideoList; their order matches the config list and sets both
    /// their x positions and which items SelectItem shifts.
    /// </summary>
    private List<YKQUiGalleryItem> itemList = new List<YKQUiGalleryItem>();

    private float scrollWidth;
    private float scrollHeight;
    /// <summary>
    /// Content position captured in Init; every rebuild and Clear moves the content back here so a
    /// new list starts unscrolled.
    /// </summary>
    private Vector3 scrollPos;
    /// <summary>
    /// Content width saved after the last list build, so UnSelectItem can undo the extra width that
    /// SelectItem adds.
    /// </summary>
    private float scrollCurrentWidth;
    private enum GalleryVideoType
    {
        NULL,
        HY,
        FL,
        ZC,
    }
    /// <summary>
    /// NULL means no category list is built; the Select methods compare against this so they
    /// rebuild only on a change.
    /// </summary>
    private GalleryVideoType galleryVideoType;

    private MyRawImgVideoPlayer myVideoPlayer;
    private Button videoPlayerBackBtn;

    private string playVideoName;
    /// <summary>
    /// Kept so LoadingBgComplete can send the same background ID once a download confirmed in
    /// ChangeIndexBg has finished.
    /// </summary>
    private int changeIndexBgID;

    public void Init()
    {
        // The viewport takes the full canvas width but keeps the content's designed height.
        scrollWidth = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>().rect.width;
        scrollHeight = videoScroll.content.rect.height;

        videoScroll.GetComponent<RectTransform>().sizeDelta = new Vector2(scrollWidth, scrollHeight);
        scrollPos = videoScroll.content.localPosition;

        backBtn.onClick.AddListener(BackBtnClick);

        buyPage.Init();
        myInfo.Init();
        btnBar.Init();

        galleryVideoType = GalleryVideoType.NULL;
        playVideoName = "";
        changeIndexBgID = 0;

        // The gallery starts hidden; Show is the entry point.
        Hide();
    }

    public void Run(float _time)
    {

    }

    public void Show()
    {
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();

        // Setting the category back to NULL before btnBar.Show makes its category selection return
        // true and rebuild the list even if that category was open last time.
        galleryVideoType = GalleryVideoType.NULL;
        playVideoName = "";
        changeIndexBgID = 0;
        scrollCurrentWidth = 0;

        MyGirl.sceneMgr.waitMask.SetData(transform);
        MyGirl.sceneMgr.waitMask.Clear();

        // The index background video is paused while the gallery is open; BackBtnClick resumes it.
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();

        videoScroll.content.localPosition = scrollPos;
        videoScroll.content.sizeDelta = new Vector2(0, scrollHeight);
        myInfo.UpdateUi();
        btnBar.Show();

        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Leaving the gallery undoes what Show did: it resumes the background video, destroys all
        // created objects, and turns back on the button effects that Show switched off.
        MyGirl.sceneMgr.ykq.data.viedo.ClearAddList();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Play();

        Clear();
        Hide();

        MyGirl.sceneMgr.ykq.ui.live.CheckData();
        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();

        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);
    }

    /// <summary>
    /// Destroys the item objects, the video player and its back button at once, unlike
    /// VideoPlayerBackBtnClick, and does not restart the background music.
    /// </summary>
    public void Clear()
    {
        galleryVideoType = GalleryVideoType.NULL;
        playVideoName = "";
        changeIndexBgID = 0;
        scrollCurrentWidth = 0;

        btnBar.Clear();

        videoScroll.content.localPosition = scrollPos;
        videoScroll.content.sizeDelta = new Vector2(0, scrollHeight);

        if (null != myVideoPlayer)
        {
            GameObject.DestroyImmediate(myVideoPlayer.gameObject);
            myVideoPlayer = null;
        }
        if (null != videoPlayerBackBtn)
        {
            GameObject.DestroyImmediate(videoPlayerBackBtn.gameObject);
            videoPlayerBackBtn = null;
        }

        for(int i = 0; i < itemList.Count; i++)
        {
            GameObject.DestroyImmediate(itemList[i].gameObject);
        }
        itemList.Clear();
    }

    public void UpdateUi()
    {
        btnBar.UpdateUi();
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].UpdateUi();
        }
    }

    public void BuyMomeryFail(int _result)
    {
        MyGirl.sceneMgr.ykq.ui.errorTip.BuyMomeryFial(_result);

        // Codes -3 and -6 send the tip's OK button to the shop's first page and -5 and -8 to the
        // second; any other code leaves okBtnClickFun as it was.
        if (-3 == _result || -6 == _result)
        {
            MyGirl.sceneMgr.tip.okBtnClickFun = BuyMomeryFailTipOkBtnClickRMB;
        }
        else if (-5 == _result || -8 == _result)
        {
            MyGirl.sceneMgr.tip.okBtnClickFun = BuyMomeryFailTipOkBtnClickMoney;
        }
    }

    private void BuyMomeryFailTipOkBtnClickRMB()
    {
        Clear();
        Hide();
        MyGirl.sceneMgr.ykq.ui.shop.Show(true, false);
    }

    private void BuyMomeryFailTipOkBtnClickMoney()
    {
        Clear();
        Hide();
        MyGirl.sceneMgr.ykq.ui.shop.Show(false, true);
    }

    /// <summary>
    /// 解锁回忆
    /// </summary>
    public void BuyHy()
    {
        ConfigDefYKQ.YKQBase base1 = MyGirl.configMgr.ykq.GetBase(MyGirl.dataMgr.stroy.GetStroyID());
        // When no base config exists for the current story ID, no tip opens and nothing is sent.
        if (null != base1)
        {
            MyGirl.sceneMgr.tip.okBtnClickFun = BuyHyOkClick;
            List<string> parm = new List<string>();
            parm.Add(base1.huiYiUnlock.ToString());
            MyGirl.sceneMgr.tip.OpenTip1(MyGirl.language.ykq.Gallery(1, parm));
        }
    }

    private void BuyHyOkClick()
    {
        MyGirl.sceneMgr.waitMask.Open("");

        // The wait mask opened here stays up until BuyHyComplete or BuyHyFail is called with the
        // result.
        MyGirl.commandMgr.ykq.UnLockHyVideo();
    }

    public void BuyHyComplete()
    {
        MyGirl.sceneMgr.waitMask.Clear();

        MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.Gallery(2, null));
    }

    public void BuyHyFail(int _result)
    {
        MyGirl.sceneMgr.waitMask.Clear();

        CheckBuyHyFail(_result);
    }

    /// <summary>
    /// 检查解锁回忆失败
    /// </summary>
    private void CheckBuyHyFail(int _result)
    {
        MyGirl.sceneMgr.ykq.ui.errorTip.UnLockHyVideoFail(_result);

        // Only code -1 routes the tip's OK button to the shop; the error text itself comes from
        // errorTip for every code.
        if (-1 == _result)
        {
            MyGirl.sceneMgr.tip.okBtnClickFun = BuyHyFailTipOkBtnClick;
        }
    }

    private void BuyHyFailTipOkBtnClick()
    {
        Clear();
        Hide();
        MyGirl.sceneMgr.ykq.ui.shop.Show(true, false);
    }

    /// <summary>
    /// 切换背景
    /// </summary>
    /// <param name="_ID">切换的背景ID</param>
    /// <param name="_videoName">视频的资源名称</param>
    public void ChangeIndexBg(int _ID, string _videoName)
    {
        // An empty name is ignored. When the resource still has to be downloaded, a tip shows the
        // download size and the command is sent only after the user confirms and the load
        // completes; otherwise the change is sent at once.
        if (!string.IsNullOrEmpty(_videoName))
        {
            changeIndexBgID = _ID;
            playVideoName = _videoName;

            List<string> resNameList = new List<string>();
            resNameList.Add(playVideoName);
            if (MyGirl.loadingMgr.loadingRes.IsLoadingRes(resNameList))
            {
                float downLoadSize = MyGirl.loadingMgr.loadingRes.GetDownloadResSize();

                List<string> parm = new List<string>();
                parm.Add(downLoadSize.ToString());
                MyGirl.sceneMgr.tip.OpenTip1(MyGirl.language.General(2, parm));
                MyGirl.sceneMgr.tip.okBtnClickFun = LoadingBg;
            }
            else
            {
                MyGirl.commandMgr.ykq.ChangeIndexBg(changeIndexBgID);
            }
        }
    }

    private void LoadingBg()
    {
        List<string> resNameList = new List<string>();
        resNameList.Add(playVideoName);
        MyGirl.sceneMgr.ykq.ui.loading.loadingComplete = LoadingBgComplete;
        MyGirl.sceneMgr.ykq.ui.loading.loadingFail = LoadingBgFail;
        MyGirl.sceneMgr.ykq.ui.loading.StartLoading(resNameList);
    }

    private void LoadingBgComplete()
    {
        MyGirl.commandMgr.ykq.ChangeIndexBg(changeIndexBgID);
    }

    private void LoadingBgFail()
    {

    }

    /// <summary>
    /// 播放视频
    /// </summary>
    public void VideoPlay(string _videoName)
    {
        // When the resource still has to be downloaded and the reported size is above zero, a tip
        // asks first and OK starts the load. When the reported size is zero or less in that case,
        // nothing happens. Otherwise the video plays at once.
        if (!string.IsNullOrEmpty(_videoName))
        {
            playVideoName = _videoName;

            List<string> resNameList = new List<string>();
            resNameList.Add(_videoName);
            if (MyGirl.loadingMgr.loadingRes.IsLoadingRes(resNameList))
            {
                float downLoadSize = MyGirl.loadingMgr.loadingRes.GetDownloadResSize();
                if (downLoadSize > 0)
                {
                    List<string> parm = new List<string>();
                    parm.Add(downLoadSize.ToString());
                    MyGirl.sceneMgr.tip.OpenTip1(MyGirl.language.General(2, parm));
                    MyGirl.sceneMgr.tip.okBtnClickFun = LoadingRes;
                }
            }
            else
            {
                VideoPlay();
            }
        }
    }

    private void LoadingRes()
    {
        List<string> resNameList = new List<string>();
        resNameList.Add(playVideoName);
        MyGirl.sceneMgr.ykq.ui.loading.loadingComplete = LoadingResComplete;
        MyGirl.sceneMgr.ykq.ui.loading.loadingFail = LoadingResFail;
        MyGirl.sceneMgr.ykq.ui.loading.StartLoading(resNameList);
    }

    private void LoadingResComplete()
    {
        VideoPlay();
    }

    private void LoadingResFail()
    {
        MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.Gallery(3, null));
    }

    private void VideoPlay()
    {
        // Tears down any player and back button that are still open before creating new ones, so
        // at most one of each exists.
        VideoPlayerBackBtnClick();

        MyGirl.sceneMgr.waitMask.Open("");
        // The background music stops for playback; VideoPlayerBackBtnClick restarts it and clears
        // the wait mask when the video ends or the back button is pressed.
        MyGirl.sound.StopBgMusic();

        if (null != MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj && null != MyGirl.resourcesMgr.lab.canvasRoot)
        {
            CanvasScaler canvasScale = MyGirl.resourcesMgr.lab.canvasScaler;
            Vector2 refRes = canvasScale.referenceResolution;

            GameObject vdObj = GameObject.Instantiate(MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj, gameObject.transform);
            vdObj.transform.localPosition = Vector3.zero;

            myVideoPlayer = vdObj.GetComponent<MyRawImgVideoPlayer>();
            myVideoPlayer.Init(VideoSource.Url);

            myVideoPlayer.endFun = VideoPlayEnd;

            // In a 4:3 scene only the z scale is set to 1. In other scenes the player image is
            // scaled to the canvas size by Check169Scale.
            if (MyGirl.sceneMgr.Is43Scene())
            {
                vdObj.transform.localScale = new Vector3(vdObj.transform.localScale.x, vdObj.transform.localScale.y, 1.0f);
            }
            else
            {
                RectTransform rt = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>();
                MyGirl.sceneMgr.Check169Scale(new Vector3(rt.rect.width, rt.rect.height, 1.0f), myVideoPlayer.videoImg);
            }

            string videoFrame = MyGirl.resourcesMgr.load.GetVideo(playVideoName);
            // If the loader returns no video for the name, the player object still stays on screen
            // with no playback started, until the back button is pressed.
            if (!string.IsNullOrEmpty(videoFrame))
            {
                myVideoPlayer.SetUrlFrame(videoFrame, false);
                myVideoPlayer.endFun = VideoPlayEnd;
                myVideoPlayer.SetIsUpdateCheckEnd(true);
                myVideoPlayer.Play();
            }
        }

        if (null != MyGirl.sceneMgr.ykq.resources.backBtn && null != MyGirl.resourcesMgr.lab.canvasRoot)
        {
            GameObject vdObj = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.backBtn, gameObject.transform);
            vdObj.transform.localScale = Vector3.one;

            MyButton myVideoPlayerBackBtn = vdObj.GetComponent<MyButton>();
            myVideoPlayerBackBtn.Init();

            RectTransform rt = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>();
            // Puts the button in the top right corner. For example, a 1920x1080 canvas and a
            // 100x80 button give (910, 500), which is half the canvas minus half the button on
            // each axis.
            vdObj.transform.localPosition = new Vector3(0 + rt.rect.width / 2 - myVideoPlayerBackBtn.GetWidth() / 2, 0 + rt.rect.height / 2 - myVideoPlayerBackBtn.GetHeight() / 2, 0);

            videoPlayerBackBtn = vdObj.GetComponent<Button>();
            videoPlayerBackBtn.onClick.AddListener(VideoPlayerBackBtnClick);
        }
    }

    /// <summary>
    /// The frame argument is not used; reaching the end closes the player exactly as the back
    /// button does.
    /// </summary>
    private void VideoPlayEnd(long _frame)
    {
        VideoPlayerBackBtnClick();
    }

    private void VideoPlayerBackBtnClick()
    {
        MyGirl.sceneMgr.waitMask.Clear();
        MyGirl.sound.PlayBgMusic();

        if (null != myVideoPlayer)
        {
            GameObject.DestroyImmediate(myVideoPlayer.gameObject);
            myVideoPlayer = null;
        }
        if (null != videoPlayerBackBtn)
        {
            GameObject.DestroyImmediate(videoPlayerBackBtn.gameObject);
            videoPlayerBackBtn = null;
        }
    }

    /// <summary>
    /// Returns false when this category is already shown, so the button bar leaves its highlight
    /// alone; true means the list was rebuilt.
    /// </summary>
    public bool SelectGalleryHY()
    {
        if (galleryVideoType != GalleryVideoType.HY)
        {
            galleryVideoType = GalleryVideoType.HY;
            CreateVideoList();
            return true;
        }

        return false;
    }

    public bool SelectGalleryFL()
    {
        if (galleryVideoType != GalleryVideoType.FL)
        {
            galleryVideoType = GalleryVideoType.FL;
            CreateVideoList();
            return true;
        }

        return false;
    }

    public bool SelectGalleryZC()
    {
        if (galleryVideoType != GalleryVideoType.ZC)
        {
            galleryVideoType = GalleryVideoType.ZC;
            CreateVideoList();
            return true;
        }

        return false;
    }

    private void CreateVideoList()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            GameObject.DestroyImmediate(itemList[i].gameObject);
        }
        itemList.Clear();
        videoScroll.content.localPosition = scrollPos;
        videoScroll.content.sizeDelta = new Vector2(0, scrollHeight);
        scrollCurrentWidth = 0;

        if (null != MyGirl.sceneMgr.ykq.resources.galleryItem)
        {
            List<ConfigDefYKQ.YKQVideo> list = null;
            if (galleryVideoType == GalleryVideoType.HY)
            {
                list = MyGirl.configMgr.ykq.GetVideoList((int)ConfigDefYKQ.YKQVideoType.HY);
            }
            else if (galleryVideoType == GalleryVideoType.FL)
            {
                list = MyGirl.configMgr.ykq.GetVideoList((int)ConfigDefYKQ.YKQVideoType.FL);
            }
            else if (galleryVideoType == GalleryVideoType.ZC)
            {
                list = MyGirl.configMgr.ykq.GetVideoList((int)ConfigDefYKQ.YKQVideoType.ZC);
            }
            if (null != list && list.Count > 0)
            {
                float preX = 0;
                float currentWidth = 0;
                // Each item starts posOffset before the end of the previous one, so neighbours
                // overlap. For example, three items 400 wide sit at x = 0, 300 and 600, and
                // currentWidth ends at 900.
                float posOffset = 100.0f;
                for (int i = 0; i < list.Count; i++)
                {
                    GameObject bg = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.galleryItem, videoScroll.content);
                    bg.transform.localScale = Vector3.one;

                    bg.transform.localPosition = new Vector3(preX, 0, 0);
                    YKQUiGalleryItem item = bg.GetComponent<YKQUiGalleryItem>();
                    item.Init();
                    item.SetData(list[i]);
                    preX += item.GetItemWidth() - posOffset;
                    currentWidth += item.GetItemWidth() - posOffset;

                    itemList.Add(item);

                    // The content only grows, so its width follows the running total whenever that
                    // total passes the current width.
                    if (currentWidth > videoScroll.content.rect.width)
                    {
                        videoScroll.content.sizeDelta = new Vector2(currentWidth, scrollHeight);
                    }
                }

                // Once the items are wider than the space left beside the button bar, extra room
                // of bar width plus posOffset is added. For example, with a 1920 canvas and a 200
                // bar, content of 1800 grows to 2100, while 900 stays as it is.
                if (videoScroll.content.rect.width > scrollWidth - btnBar.GetBarWidth())
                {
                    videoScroll.content.sizeDelta = new Vector2(videoScroll.content.rect.width + btnBar.GetBarWidth() + posOffset, scrollHeight);
                }
                scrollCurrentWidth = videoScroll.content.rect.width;
            }
        }
    }

    /// <summary>
    /// Selection enlarges the item by width times select scale minus width. For example, width 400
    /// and scale 1.5 give an offset of 200. The selected item moves 40 to the right, and every item
    /// after it in the list moves 140. Items before it stay put because the offset is still 0 when
    /// the loop passes them. The content then grows by 140.
    /// </summary>
    public void SelectItem(YKQUiGalleryItem _item)
    {
        if (null != _item)
        {
            float currentOffset = 0;
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i] == _item)
                {
                    currentOffset = itemList[i].GetItemWidth() * itemList[i].GetSelectScale() - itemList[i].GetItemWidth();
                    itemList[i].Select();
                    Vector3 itemPos = itemList[i].transform.localPosition;
                    itemPos.x += currentOffset * 0.2f;
                    itemList[i].transform.localPosition = itemPos;
                }

                if (0 != currentOffset)
                {
                    if (itemList[i] != _item)
                    {
                        Vector3 itemPos = itemList[i].transform.localPosition;
                        itemPos.x += currentOffset * 0.7f;
                        itemList[i].transform.localPosition = itemPos;
                    }
                }
            }

            float contentWidth = videoScroll.content.rect.width + currentOffset * 0.7f;
            videoScroll.content.sizeDelta = new Vector2(contentWidth, scrollHeight);
        }
    }


    /// <summary>
    /// Every item is unselected, not only the given one. The content width goes back to the value
    /// saved by CreateVideoList, even when the item is null.
    /// </summary>
    public void UnSelectItem(YKQUiGalleryItem _item)
    {
        if (null != _item)
        {
            for(int i = 0; i < itemList.Count; i++)
            {
                itemList[i].UnSelect();
            }
        }

        videoScroll.content.sizeDelta = new Vector2(scrollCurrentWidth, scrollHeight);
    }
}
