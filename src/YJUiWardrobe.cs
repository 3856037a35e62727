/*
 * Wardrobe screen that lays out one item per configured wardrobe entry in a three-column grid.
 * Selecting an item previews its video, and the audio buttons play its four voice clips. Selecting
 * or using an item first asks the loading manager whether the videos and audio must be loaded. If
 * so, the lists go to the shared loading UI with this class's start, complete and fail callbacks.
 * These pause the preview while loading, then play the video or change the index background.
 * loadWardrobeVideo and loadBgVideoID carry the pending names from the request to the callback.
 * Init must run before Open or Clear, since they use the audio source and saved scroll position it
 * sets up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class YJUiWardrobe : MonoBehaviour {
    public Sprite selectSprite;
    public Sprite normalSprite;
    public YJUiWardrobeItem wardrobeItemPrefab;
    public Button backBtn;
    public YJUiMyInfo myInfo;
    public MyRawImgVideoPlayer videoPlayer;
    public ScrollRect itemScroll;
    public Button audioBtn0;
    public Button audioBtn1;
    public Button audioBtn2;
    public Button audioBtn3;
    List<YJUiWardrobeItem> itemList = new List<YJUiWardrobeItem>();
    /// <summary>
    /// The content position, width and height are captured once in Init. Clear restores the
    /// position, and CreateItem uses the size.
    /// </summary>
    Vector3 scrollPos;
    float scrollWidth;
    float scrollHeight;
    YJUiWardrobeItem currentSelectItem;  //当前选中的
    /// <summary>
    /// A nonzero value means a selection is locked; Run sets it back to 0 after the configured
    /// interval.
    /// </summary>
    float startSelectTime;      //开始选择的时间（用于防连击）
    String loadWardrobeVideo;   //等待更换的时装视频
    Int32 loadBgVideoID;        //等待更换的背景视频
    AudioSource audioSource;

    #region 对外接口

    public void Init() {
        backBtn.onClick.AddListener(BackBtnClick);
        audioBtn0.onClick.AddListener(Audio0BtnClick);
        audioBtn1.onClick.AddListener(Audio1BtnClick);
        audioBtn2.onClick.AddListener(Audio2BtnClick);
        audioBtn3.onClick.AddListener(Audio3BtnClick);

        myInfo.Init();
        myInfo.SetData(YJUiMyInfo.MyInfoItemType.MONEY, YJUiMyInfo.MyInfoItemType.DIAMOND, YJUiMyInfo.MyInfoItemType.NULL);

        videoPlayer.Init(VideoSource.Url);
        videoPlayer.SetIsUpdateCheckEnd(false);
        videoPlayer.Stop();
        videoPlayer.gameObject.SetActive(false);
        scrollPos = itemScroll.content.localPosition;
        scrollWidth = itemScroll.content.rect.width;
        scrollHeight = itemScroll.content.rect.height;

        // The audio source is added at runtime, so Clear and the audio buttons depend on Init
        // having run.
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
        audioSource.loop = false;

        CreateItem();
        // Close runs last, after the grid is built, leaving the page hidden and reset.
        Close();
    }

    void BackBtnClick() {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.WARDROBE);
    }

    void Audio0BtnClick() {
        // The audio buttons read the current item through the shared wardrobe reference. Before
        // any selection GetCurrentItem is null and nothing plays.
        if (MyGirl.sceneMgr.yj.ui.wardrobe.GetCurrentItem() != null) {
            String audioName = MyGirl.sceneMgr.yj.ui.wardrobe.GetCurrentItem().GetAudio0();
            PlayWardrobeAudio(audioName);
        }
    }

    void Audio1BtnClick() {
        if (MyGirl.sceneMgr.yj.ui.wardrobe.GetCurrentItem() != null) {
            String audioName = MyGirl.sceneMgr.yj.ui.wardrobe.GetCurrentItem().GetAudio1();
            PlayWardrobeAudio(audioName);
        }
    }

    void Audio2BtnClick() {
        if (MyGirl.sceneMgr.yj.ui.wardrobe.GetCurrentItem() != null) {
            String audioName = MyGirl.sceneMgr.yj.ui.wardrobe.GetCurrentItem().GetAudio2();
            PlayWardrobeAudio(audioName);
        }
    }

    void Audio3BtnClick() {
        if (MyGirl.sceneMgr.yj.ui.wardrobe.GetCurrentItem() != null) {
            String audioName = MyGirl.sceneMgr.yj.ui.wardrobe.GetCurrentItem().GetAudio3();
            PlayWardrobeAudio(audioName);
        }
    }

    //产生物体
    void CreateItem() {
        List<ConfigDefYJ.YJWardrobe> dataList = MyGirl.configMgr.yj.GetWardrobeList();
        if (dataList != null && dataList.Count > 0) {
            if (wardrobeItemPrefab != null) {
                float width = wardrobeItemPrefab.GetWidth();
                float height = wardrobeItemPrefab.GetHeight();
                float interval = 10f;
                float intervalH = 10f;
                // Start X of each row. For example, with scrollWidth 600, width 160 and interval
                // 10, it is 300 - 160 - 80 - 10 = 50, and the next two columns sit at 220 and 390.
                float posX = scrollWidth / 2f - width - width / 2f - interval;
                float posY = 0;
                float h = 0;
                Int32 count = 0;
                for (Int32 i = 0; i < dataList.Count; i++) {
                    GameObject go = GameObject.Instantiate(wardrobeItemPrefab.gameObject, itemScroll.content.transform);
                    go.transform.localScale = Vector3.one;
                    go.transform.localPosition = new Vector3(posX, posY, 0);
                    YJUiWardrobeItem item = go.GetComponent<YJUiWardrobeItem>();
                    item.Init();
                    item.SetData(dataList[i]);
                    itemList.Add(item);

                    // h grows by one row at the first item of each row. For example, 7 items make
                    // 3 rows and h = 3 × (height + 10).
                    if (count == 0) {
                        h += height + intervalH;
                    }
                    count++;
                    // After the third item in a row, X resets and Y moves down one row height plus
                    // spacing.
                    if (count >= 3) {
                        posX = scrollWidth / 2f - width - width / 2f - interval;
                        posY -= height + intervalH;
                        count = 0;
                    }
                    else {
                        posX += width + interval;
                    }
                }

                // The content is only ever enlarged, never shrunk below its original height, so
                // short lists keep the designed size.
                if (h > itemScroll.content.rect.height) {
                    itemScroll.content.sizeDelta = new Vector2(scrollWidth, h);
                }
            }
        }
    }

    /// <summary>
    /// 运行函数
    /// </summary>
    public void Run(float _time) {
        // This releases the selection lock once enough time has passed. For example, with an
        // interval of 1 and a selection at 10.2, the lock clears when _time reaches 11.2.
        if (startSelectTime != 0) {
            if (_time - startSelectTime >= MyGirl.configMgr.yj.GetBase().wardrobeSelectInterval) {
                startSelectTime = 0;
            }
        }
    }

    public void Clear() {
        // Clear resets the scroll position, the selection, its lock and the pending load names,
        // and stops both video and audio.
        itemScroll.content.localPosition = scrollPos;
        currentSelectItem = null;
        startSelectTime = 0;
        loadWardrobeVideo = "";
        loadBgVideoID = 0;
        videoPlayer.Stop();
        videoPlayer.gameObject.SetActive(false);
        audioSource.Stop();
        audioSource.clip = null;
    }

    public void UpdateUi() {
        for (Int32 i = 0; i < itemList.Count; i++) {
            itemList[i].UpdateUi();
        }
        myInfo.UpdateUi();
    }

    //更新角色信息
    public void UpdateRoleInfo() {
        myInfo.UpdateUi();
    }

    public void Open() {
        Clear();
        UpdateUi();
        gameObject.SetActive(true);
        // GetVideoItem may select the item matching the index background. If none matches, the
        // first item's video plays without being selected.
        YJUiWardrobeItem item = MyGirl.sceneMgr.yj.ui.wardrobe.GetVideoItem();
        if (item != null) {
            PlayWardrobeVideo(item.GetWardrobeVideoName());
        }
        else {
            videoPlayer.Stop();
            videoPlayer.gameObject.SetActive(false);
        }
    }

    public void Close() {
        Clear();
        gameObject.SetActive(false);
    }
        
        //一个一个选择试穿
    public void SelectItem(YJUiWardrobeItem _item) {
        if (_item != null) {
            // Clicks during the lock window are dropped entirely, and no sprite changes.
            if (startSelectTime == 0) {
                startSelectTime = Time.time;
                // Every item is visited so the chosen one gets the select sprite and all others
                // are reset to normal.
                for (Int32 i = 0; i < itemList.Count; i++) {
                    if (itemList[i] == _item) {
                        currentSelectItem = itemList[i];

                        itemList[i].itemImg.sprite = selectSprite;

                        List<String> videoList = new List<string>();
                        videoList.Add(_item.GetWardrobeVideoName());
                        loadWardrobeVideo = _item.GetWardrobeVideoName();
                        
                        // IsLoadingRes returning true means the video must be loaded first,
                        // through the loading UI. Otherwise it plays at once.
                        if (MyGirl.loadingMgr.loadingRes.IsLoadingRes(videoList, null, null)) {
                            LoadingWardrobe(videoList, null);
                        }
                        else {
                            PlayWardrobeVideo(_item.GetWardrobeVideoName());
                        }
                    }
                    else {
                        itemList[i].itemImg.sprite = normalSprite;
                    }
                }
            }
        }
    }

    //单品使用
    public void UseItem(YJUiWardrobeItem _item) {
        if (_item != null) {
            // An item is usable only when its video ID has a video config entry, whose name is the
            // background video.
            ConfigDefYJ.YJVideo bgData = MyGirl.configMgr.yj.GetVideo(_item.GetVideoID());
            if (bgData != null) {
                List<String> videoList = new List<string>();
                videoList.Add(_item.GetWardrobeVideoName());
                loadWardrobeVideo = _item.GetWardrobeVideoName();

                List<String> audioList = new List<string>();
                audioList.Add(_item.GetAudio0());
                audioList.Add(_item.GetAudio1());
                audioList.Add(_item.GetAudio2());
                audioList.Add(_item.GetAudio3());

                List<String> bgVideoList = new List<string>();
                bgVideoList.Add(bgData.name);
                loadBgVideoID = _item.GetVideoID();

                // Each flag is true when that set still needs loading. When both or neither are
                // true, control falls through to the combined load below.
                Boolean isWardrobe = MyGirl.loadingMgr.loadingRes.IsLoadingRes(videoList, audioList, null);
                Boolean isBg = MyGirl.loadingMgr.loadingRes.IsLoadingRes(bgVideoList, null, null);

                //已经缓存
                if (!isWardrobe && isBg) {
                    // Only the background needs loading: the outfit plays now, and the background
                    // change waits for LoadingBgComplete.
                    PlayWardrobeVideo(_item.GetWardrobeVideoName());
                    LoadingBg(bgVideoList, audioList);
                    return;
                }
                if (isWardrobe && !isBg) {
                    // Only the outfit needs loading: the background changes immediately, and the
                    // outfit plays in LoadingWardrobeComplete.
                    LoadingWardrobe(videoList, audioList);
                    MyGirl.commandMgr.yj.ChangeIndexBg(_item.GetVideoID());
                    return;
                }

                //没有缓存
                videoList.Add(bgData.name);
                LoadingWardrobeAndBg(videoList, audioList);
            }
        }
    }

        //-------------------加载处理
    //加载开始
    void LoadingStart() {
        if (videoPlayer != null) {
            // The preview is paused while loading. The fail and background callbacks resume it.
            videoPlayer.Pause();
        }
    }

    //加载时装
    void LoadingWardrobe(List<String> _videoList, List<String> _audioList) {
        // The callbacks go onto the shared loading UI before LoadingRes starts. Each loader
        // overwrites the previous set, so only the latest request's callbacks fire.
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingStartFun = LoadingStart;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = LoadingWardrobeComplete;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = LoadingWardrobeFail;
        MyGirl.sceneMgr.yj.ui.loadingRes.LoadingRes(_videoList, _audioList, null, true);
    }

    //时装加载完成
    void LoadingWardrobeComplete() {
        // The pending name is played before it is cleared.
        PlayWardrobeVideo(loadWardrobeVideo);
        loadWardrobeVideo = "";
        loadBgVideoID = 0;
    }

    //时装加载失败
    void LoadingWardrobeFail() {
        loadWardrobeVideo = "";
        loadBgVideoID = 0;
        if (videoPlayer != null) {
            videoPlayer.Play();
        }
    }

    //加载Bg
    void LoadingBg(List<String> _videoList, List<String> _audioList) {
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingStartFun = LoadingStart;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = LoadingBgComplete;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = LoadingBgFail;
        MyGirl.sceneMgr.yj.ui.loadingRes.LoadingRes(_videoList, _audioList, null, true);
    }

    //Bg加载完成
    void LoadingBgComplete() {
        if (videoPlayer != null) {
            videoPlayer.Play();
        }
        // ChangeIndexBg reads loadBgVideoID before the reset below zeroes it; reversing the order
        // would send 0.
        MyGirl.commandMgr.yj.ChangeIndexBg(loadBgVideoID);
        loadWardrobeVideo = "";
        loadBgVideoID = 0;
    }

    //Bg加载失败
    void LoadingBgFail() {
        if (videoPlayer != null) {
            videoPlayer.Play();
        }
        loadWardrobeVideo = "";
        loadBgVideoID = 0;
    }

    //加载时装和Bg
    void LoadingWardrobeAndBg(List<String> _videoList, List<String> _audioList) {
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingStartFun = LoadingStart;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = LoadingWardrobeAndBgComplete;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = LoadingWardrobeAndBgFail;
        MyGirl.sceneMgr.yj.ui.loadingRes.LoadingRes(_videoList, _audioList, null, true);
    }

    //时装和Bg加载完成
    void LoadingWardrobeAndBgComplete() {
        // The pending values are consumed before being reset, as in the other complete callbacks.
        PlayWardrobeVideo(loadWardrobeVideo);
        MyGirl.commandMgr.yj.ChangeIndexBg(loadBgVideoID);
        loadWardrobeVideo = "";
        loadBgVideoID = 0;
    }

    //时装和Bg加载失败
    void LoadingWardrobeAndBgFail() {
        if (videoPlayer != null) {
            videoPlayer.Play();
        }
        loadWardrobeVideo = "";
        loadBgVideoID = 0;
    }

    void PlayWardrobeVideo(String _videoName) {
        String videoUrl = MyGirl.resourcesMgr.load.GetVideo(_videoName);
        if (!String.IsNullOrEmpty(videoUrl)) {
            videoPlayer.gameObject.SetActive(true);
            videoPlayer.SetAutoPlay(true);

            // A new URL stops the player and sets the URL before playing. The same URL only
            // resumes.
            if (!videoPlayer.IsSameUrl(videoUrl)) {
                videoPlayer.Stop();
                videoPlayer.SetUrlTime(videoUrl, true, -1d, -1L);
                videoPlayer.Play();
            }
            else {
                videoPlayer.Play();
            }
        }
        else {
            // If no URL is found for the name, the player is stopped and hidden.
            videoPlayer.Stop();
            videoPlayer.gameObject.SetActive(false);
        }
    }

    //播放音频
    void PlayWardrobeAudio(String _audioName) {
        // The clip is loaded from the bundle under the same name used to find the bundle. If the
        // bundle is missing, nothing happens and any current clip keeps playing.
        AssetBundle bundle = MyGirl.resourcesMgr.load.GetResources(_audioName);
        if (bundle != null) {
            if (audioSource.isPlaying) {
                audioSource.Stop();
            }
            audioSource.clip = bundle.LoadAsset<AudioClip>(_audioName);
            // Volume is re-read on each play so music volume changes made after Init apply.
            audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
            audioSource.Play();
        }
    }

    //衣柜放置失败
    public void WardrobeBuyFail(int _result) {
        // The error is reported only while the wardrobe page is the active page.
        if (MyGirl.sceneMgr.yj.ui.IsPageWardrobe()) {
            MyGirl.sceneMgr.yj.ui.errorTip.CompanyWardrobeBuyFail(_result);
        }
    }

    public YJUiWardrobeItem GetCurrentItem() {
        return currentSelectItem;
    }

    //获取视频物体
    public YJUiWardrobeItem GetVideoItem() {
        // An existing selection wins. Otherwise the item whose video is the index background is
        // selected.
        if (currentSelectItem != null) {
            return currentSelectItem;
        }
        else {
            if (itemList !=null && itemList.Count > 0) {
                for (Int32 i = 0; i < itemList.Count; i++) {
                    if (itemList[i].GetVideoID() == MyGirl.sceneMgr.yj.data.role.indexBgID) {
                        // If the selection lock is active, SelectItem changes nothing and this
                        // returns null.
                        SelectItem(itemList[i]);
                        return currentSelectItem;
                    }
                }

                // With no match, the first item is returned but not selected, so GetCurrentItem
                // stays null.
                return itemList[0];
            }
            else {
                return null;
            }                        
        }
    }

    #endregion
}
