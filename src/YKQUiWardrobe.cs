/*
 * Runs a wardrobe screen that lays out config entries as a three-column scroll grid, plays the
 * selected entry's video and voice clips, and changes the idle background. Show creates the video
 * player and the list items, then selects an entry. Clear destroys everything Show created, and
 * Hide also restarts the index background video. Selecting, using or switching first asks the
 * loading manager whether files must be downloaded. If they must, a tip offers the download, its
 * OK button starts loading, and the loading callbacks finish the action. currentItem,
 * changeIndexBgID and playVideoName carry the choice across those callbacks, and Run expires the
 * switch effect and the selection cooldown.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UnityEngine.Video;

public class YKQUiWardrobe : MonoBehaviour
{
    public YKQUiWardrobeMyInfo myInfo;              // 货币显示
    public Image bgImg;                             // 背景
    public Button backBtn;                          // 返回按钮
    public ScrollRect scroll;                       // 滚动条

    public Button audioBtn0;                        // 声音1
    public Button audioBtn1;                        // 声音2
    public Button audioBtn2;                        // 声音3
    public Button audioBtn3;                        // 声音4

    private float scrollWidth;
    private float scrollHeight;

    private MyRawImgVideoPlayer videoPlayer;                               // 背景视频

    /// <summary>
    /// The video player and the switch effect use this same local position, so the effect sits over
    /// the video.
    /// </summary>
    private Vector3 VIDEO_PLAYER_POS = new Vector3(-438, 0, 0);            // 视频屏幕位置
    private const float VIDEO_PLAYER_WIDTH = 405;
    private const float VIDEO_PLAYER_HEIGHT = 720;
    /// <summary>
    /// Number of items per row in CreateListItem.
    /// </summary>
    private const int COL = 3;

    private List<YKQUiWardrobeListItem> itemList = new List<YKQUiWardrobeListItem>();           // 衣柜列表    
    private YKQUiWardrobeListItem currentItem;

    private AudioSource audioSource;                                    // 声音播放

    /// <summary>
    /// Background ID kept for the tip and loading callbacks, which receive no arguments; Clear
    /// resets it to 0.
    /// </summary>
    private int changeIndexBgID;                                        // 切换待机视频ID
    private string playVideoName;                                       // 播放视频名

    private GameObject changeEffect;                                    // 切换特效
    private float startChangeEffectTime;                                // 开始播放时间
    private const float CHANGE_EFFECT_TIME = 3f;                        // 播放时间

    /// <summary>
    /// Despite its name, this holds the time of the last accepted selection, and 0 means no
    /// cooldown is running. SelectItem ignores calls while it is nonzero, and Run resets it once
    /// the configured interval has passed.
    /// </summary>
    private float itemSelectInterval;                                   // 选中道具间隔

    // 初始化
    public void Init()
    {
        // Each call adds another AudioSource and another set of button listeners, so calling Init
        // more than once stacks them.
        audioSource = this.gameObject.AddComponent<AudioSource>();
        audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
        audioSource.loop = false;

        // Captures the content size before any items exist. Clear restores this size, and
        // CreateListItem only ever enlarges it.
        scrollWidth = scroll.content.rect.width;
        scrollHeight = scroll.content.rect.height;

        startChangeEffectTime = 0;
        itemSelectInterval = 0;

        myInfo.Init();
        backBtn.onClick.AddListener(BackBtnClick);
        audioBtn0.onClick.AddListener(AudioBtn0Click);
        audioBtn1.onClick.AddListener(AudioBtn1Click);
        audioBtn2.onClick.AddListener(AudioBtn2Click);
        audioBtn3.onClick.AddListener(AudioBtn3Click);

        // Clear stops audioSource, so it must run after the component is added above.
        Clear();
        Hide();
    }

    // 声音按钮点击
    private void AudioBtn0Click()
    {
        // The voice buttons do nothing until an item has been selected.
        if (currentItem != null)
        {
            PlayAudio(currentItem.GetAudio0());
        }
    }
    private void AudioBtn1Click()
    {
        if (currentItem != null)
        {
            PlayAudio(currentItem.GetAudio1());
        }
    }
    private void AudioBtn2Click()
    {
        if (currentItem != null)
        {
            PlayAudio(currentItem.GetAudio2());
        }
    }
    private void AudioBtn3Click()
    {
        if (currentItem != null)
        {
            PlayAudio(currentItem.GetAudio3());
        }
    }

    // 返回按钮点击
    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // Restarts the index background video, which is paused elsewhere while the wardrobe is
        // open.
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Play();

        Clear();
        Hide();

        // After closing, the live, guide and menu screens re-check their state, and the effects
        // that Show turned off are turned back on.
        MyGirl.sceneMgr.ykq.ui.live.CheckData();
        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);

        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);
    }

    // 执行
    public void Run(float _time)
    {
        if (changeEffect != null)
        {
            // The effect lasts CHANGE_EFFECT_TIME seconds; for example, if it was created at 10.0,
            // it is destroyed on the first Run with _time of 13.0 or more.
            if (_time - startChangeEffectTime >= CHANGE_EFFECT_TIME)
            {
                DestroyImmediate(changeEffect);
                changeEffect = null;
                startChangeEffectTime = 0;
            }
        }
        if (itemSelectInterval != 0)
        {
            // Ends the selection cooldown; _time must come from the same clock as Time.time, which
            // SelectItem used to set the start value.
            if (_time - itemSelectInterval >= MyGirl.configMgr.ykq.GetYKQBase().wardrobeSelectInterval)
            {
                itemSelectInterval = 0;
            }
        }
    }

    // 显示衣柜
    public void Show()
    {
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();

        MyGirl.sceneMgr.waitMask.SetData(transform, 0);
        MyGirl.sceneMgr.waitMask.Clear();

        // Without the prefab, no video player is created and videoPlayer stays null.
        if (MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj != null)
        {
            GameObject videoPlayerObj = GameObject.Instantiate(MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj, this.transform);
            videoPlayerObj.transform.localScale = Vector3.one;
            videoPlayerObj.transform.localPosition = VIDEO_PLAYER_POS;
            // Sibling index 0 draws the player behind the rest of the panel; VideoPlayerPrepare
            // later moves bgImg to index 0 so that the background goes behind the video.
            videoPlayerObj.transform.SetSiblingIndex(0);
            videoPlayer = videoPlayerObj.GetComponent<MyRawImgVideoPlayer>();
            videoPlayer.Init(VideoSource.Url);
            // Playback starts from this callback once the player reports that it is prepared, not
            // from SetUrlTime.
            videoPlayer.prepareFun = VideoPlayerPrepare;
            videoPlayer.Stop();
            videoPlayer.Hide();
            videoPlayer.videoImg.rectTransform.sizeDelta = new Vector2(VIDEO_PLAYER_WIDTH, VIDEO_PLAYER_HEIGHT);
        }

        this.gameObject.SetActive(true);

        CreateListItem();
        if (itemList != null && itemList.Count > 0)
        {
            // SelectItem is called for an item whose video ID matches the role's current
            // background, and then for item 0 on the last pass. The first call starts the
            // cooldown, so the second call is skipped unless Time.time is 0. As a result, item 0
            // ends up selected only when no ID matched.
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i].GetVideoID() == MyGirl.sceneMgr.ykq.data.role.indexBgID)
                {
                    SelectItem(itemList[i]);
                }
                if (i == itemList.Count - 1)
                {
                    SelectItem(itemList[0]);
                }
            }
        }
    }
    /// <summary>
    /// Hide runs Clear itself, so the list, video player and effect are always destroyed when the
    /// panel is hidden.
    /// </summary>
    public void Hide()
    {
        Clear();

        MyGirl.sceneMgr.ykq.ui.index.videoBg.Play();

        this.gameObject.SetActive(false);
    }

    // 解锁道具失败
    public void UnlockWardrobeFail(int _result)
    {
        MyGirl.sceneMgr.ykq.ui.errorTip.UnlockWardrobeFail(_result);
        // Codes -3 and -6 make the tip's OK button open the shop page that the diamond button
        // opens, and -5 opens the money page. Any other code only shows the error tip.
        if (_result == -3 || _result == -6)
        {
            MyGirl.sceneMgr.tip.okBtnClickFun = UnlockFailTipOkBtnClickRMB;
        }
        else if (_result == -5)
        {
            MyGirl.sceneMgr.tip.okBtnClickFun = UnlockFailTipOkBtnClickMoney;
        }
    }
    private void UnlockFailTipOkBtnClickRMB()
    {
        Clear();
        Hide();
        MyGirl.sceneMgr.ykq.ui.shop.Show(true,false,false);
    }
    private void UnlockFailTipOkBtnClickMoney()
    {
        Clear();
        Hide();
        MyGirl.sceneMgr.ykq.ui.shop.Show(false, true,false);
    }

    // 创建列表
    private void CreateListItem()
    {
        // Items start at x=50, with 40 units between them. For example, with width 200 and
        // GetHeight 300, a row sits at x=50, 290 and 530, and the next row starts at x=50, y=-340.
        // maxY starts at the first item's height and grows by height+space after each full row, so
        // 7 items give 300+2*340=980.
        List<ConfigDefYKQ.YKQWardrobe> _list = MyGirl.configMgr.ykq.GetWardrobeList();
        if (_list != null && MyGirl.sceneMgr.ykq.resources.wardrobeListItem != null)
        {
            int _showCount = 0;
            float startX = 50f;
            float startY = 0;
            float space = 40f;
            float maxY = 0;
            for (int i = 0; i < _list.Count; i++)
            {
                GameObject itemObj = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.wardrobeListItem, scroll.content);
                itemObj.transform.localScale = Vector3.one;
                itemObj.transform.localPosition = new Vector3(startX, startY, 0);
                YKQUiWardrobeListItem item = itemObj.GetComponent<YKQUiWardrobeListItem>();
                item.Init();
                item.SetData(_list[i]);
                itemList.Add(item);

                _showCount++;
                if (maxY == 0)
                {
                    maxY += item.GetHeight();
                }
                if (_showCount < COL)
                {
                    startX += item.GetWidth() + space;
                }
                else
                {
                    _showCount = 0;
                    startX = 50;
                    startY -= (item.GetHeight() + space);
                    maxY += (item.GetHeight() + space);
                }
            }

            // The content is enlarged only when the grid is taller than its current rect, so small
            // lists keep the original size.
            if (maxY > scroll.content.rect.height)
            {
                scroll.content.sizeDelta = new Vector2(scrollWidth, maxY);
            }
        }
    }

    // 刷新
    public void UpdateUi()
    {
        myInfo.UpdateUi();
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].UpdateUi();
        }
    }

    // 清理
    public void Clear()
    {
        // Clear resets the scroll position, destroys the spawned objects, empties the selection
        // state and stops the voice, leaving the panel ready for the next Show.
        scroll.content.transform.localPosition = Vector3.zero;
        scroll.content.sizeDelta = new Vector2(scrollWidth, scrollHeight);

        if (videoPlayer != null)
        {
            DestroyImmediate(videoPlayer.gameObject);
            videoPlayer = null;
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            DestroyImmediate(itemList[i].gameObject);
        }
        itemList.Clear();
        if (changeEffect != null)
        {
            DestroyImmediate(changeEffect);
            changeEffect = null;
        }

        currentItem = null;
        changeIndexBgID = 0;
        playVideoName = "";
        startChangeEffectTime = 0;

        audioSource.Stop();
        audioSource.clip = null;

        itemSelectInterval = 0;
    }

    // 选择道具
    public void SelectItem(YKQUiWardrobeListItem _item)
    {
        // Clicks during the cooldown are dropped. Picking the already current item only restarts
        // the cooldown.
        if (itemSelectInterval == 0)
        {
            itemSelectInterval = Time.time;
            if (currentItem != _item)
            {
                currentItem = _item;

                List<string> _videoList = new List<string>();
                _videoList.Add(currentItem.GetPlayVideoName());
                List<string> _audioList = new List<string>();
                _audioList.Add(currentItem.GetAudio0());
                _audioList.Add(currentItem.GetAudio1());
                _audioList.Add(currentItem.GetAudio2());
                _audioList.Add(currentItem.GetAudio3());
                // When files must be downloaded and the size is positive, the tip asks for
                // confirmation and the video waits for LoadingResComplete; otherwise the video
                // plays at once.
                if (MyGirl.loadingMgr.loadingRes.IsLoadingRes(_videoList, _audioList, null))
                {
                    float _size = MyGirl.loadingMgr.loadingRes.GetDownloadResSize();

                    if (_size > 0)
                    {
                        List<string> _param = new List<string>();
                        _param.Add(_size.ToString());
                        MyGirl.sceneMgr.tip.OpenTip1(MyGirl.language.General(2, _param), true);
                        // currentItem is already set above, and LoadingRes reads from it when the
                        // OK button is pressed.
                        MyGirl.sceneMgr.tip.okBtnClickFun = LoadingRes;
                        return;
                    }
                }
                else
                {
                    PlayItemVideo(currentItem.GetPlayVideoName());
                }
            }
        }
    }
    /// <summary>
    /// Rebuilds the same video and voice lists from currentItem rather than storing them from
    /// SelectItem.
    /// </summary>
    private void LoadingRes()
    {
        List<string> _videoList = new List<string>();
        _videoList.Add(currentItem.GetPlayVideoName());
        List<string> _audioList = new List<string>();
        _audioList.Add(currentItem.GetAudio0());
        _audioList.Add(currentItem.GetAudio1());
        _audioList.Add(currentItem.GetAudio2());
        _audioList.Add(currentItem.GetAudio3());

        MyGirl.sceneMgr.ykq.ui.loading.loadingComplete = LoadingResComplete;
        MyGirl.sceneMgr.ykq.ui.loading.loadingFail = LoadingResFail;
        MyGirl.sceneMgr.ykq.ui.loading.StartLoadingWardrobeRes(_videoList, _audioList);
    }
    private void LoadingResComplete()
    {
        PlayItemVideo(currentItem.GetPlayVideoName());
    }
    private void LoadingResFail()
    {
        MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.General(15),true);
    }
    /// <summary>
    /// A new switch effect is spawned on every call. For the same URL, playback simply resumes; for
    /// a new URL, the player is stopped and reloaded, and VideoPlayerPrepare starts it.
    /// </summary>
    public void PlayItemVideo(string _videoName)
    {
        CreateChangeEffect();

        string _videoUrl = MyGirl.resourcesMgr.load.GetVideo(_videoName);
        if (!String.IsNullOrEmpty(_videoUrl))
        {
            videoPlayer.Show();
            if (!videoPlayer.IsSameUrl(_videoUrl))
            {
                videoPlayer.Stop();
                videoPlayer.SetUrlTime(_videoUrl, true);
            }
            else
            {
                videoPlayer.Play();
            }
        }
    }
    /// <summary>
    /// Runs when the player is prepared. Moving bgImg to index 0 puts it behind the video player,
    /// which Show had placed first.
    /// </summary>
    private void VideoPlayerPrepare(long _frame)
    {
        bgImg.transform.SetSiblingIndex(0);
        videoPlayer.Play();
    }

    // 播放音效
    private void PlayAudio(string _audioName)
    {
        // The asset bundle is looked up by the voice name, and the clip inside it is loaded under
        // that same name. Volume is read again on every play, so music volume changes take effect.
        AssetBundle _audioBundle = MyGirl.resourcesMgr.load.GetResources(_audioName);
        if (_audioBundle != null)
        {
            if (audioSource.isPlaying)
            {
                audioSource.Stop();
            }
            audioSource.clip = _audioBundle.LoadAsset<AudioClip>(_audioName);
            audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
            audioSource.Play();
        }
    }

    // 切换资源类
    public void ChangeIndexBg(int _ID, string _videoName)
    {
        if(!string.IsNullOrEmpty(_videoName))
        {
            changeIndexBgID = _ID;
            playVideoName = _videoName;

            List<string> _videoList = new List<string>();
            _videoList.Add(playVideoName);

            if (MyGirl.loadingMgr.loadingRes.IsLoadingRes(_videoList, null, null))
            {
                float _size = MyGirl.loadingMgr.loadingRes.GetDownloadResSize();
                if (_size > 0)
                {
                    List<string> _param = new List<string>();
                    _param.Add(_size.ToString());
                    MyGirl.sceneMgr.tip.OpenTip1(MyGirl.language.General(2, _param), true);
                    MyGirl.sceneMgr.tip.okBtnClickFun = LoadingBg;
                }
            }
            else
            {
                // Nothing needs downloading, so the change command is sent straight away.
                MyGirl.commandMgr.ykq.ChangeIndexBg(changeIndexBgID);
            }
        }
    }
    /// <summary>
    /// Loads only the background video, using the general loading call instead of the wardrobe one
    /// that LoadingRes uses.
    /// </summary>
    private void LoadingBg()
    {
        List<string> _videoList = new List<string>();
        _videoList.Add(playVideoName);

        MyGirl.sceneMgr.ykq.ui.loading.loadingComplete = LoadingBgComplete;
        MyGirl.sceneMgr.ykq.ui.loading.loadingFail = LoadingBgFail;
        MyGirl.sceneMgr.ykq.ui.loading.StartLoading(_videoList,null,null);
    }
    private void LoadingBgComplete()
    {
        MyGirl.commandMgr.ykq.ChangeIndexBg(changeIndexBgID);
    }
    private void LoadingBgFail()
    {
        MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.General(15),true);
    }
    /// <summary>
    /// The lists passed in are used only for the download check. LoadingIndexBgAndItemVideo
    /// rebuilds them from currentItem and playVideoName.
    /// </summary>
    public void ChangeIndexBgAndItemVideo(List<string> _videoList, List<string> _audioList, int _bgIndexID, string _videoName, YKQUiWardrobeListItem _item)
    {
        currentItem = _item;

        changeIndexBgID = _bgIndexID;
        playVideoName = _videoName;

        if (MyGirl.loadingMgr.loadingRes.IsLoadingRes(_videoList, _audioList, null))
        {
            float _size = MyGirl.loadingMgr.loadingRes.GetDownloadResSize();
            if (_size > 0)
            {
                List<string> _param = new List<string>();
                _param.Add(_size.ToString());
                MyGirl.sceneMgr.tip.OpenTip1(MyGirl.language.General(2, _param), true);
                MyGirl.sceneMgr.tip.okBtnClickFun = LoadingIndexBgAndItemVideo;
            }
        }
        else
        {
            // With nothing to download, this runs the completion step directly: the background
            // command, then the item video.
            LoadingIndexBgAndItemVideoComplete();
        }
    }
    private void LoadingIndexBgAndItemVideo()
    {
        List<string> _videoList = new List<string>();
        _videoList.Add(currentItem.GetPlayVideoName());
        _videoList.Add(playVideoName);
        List<string> _audioList = new List<string>();
        _audioList.Add(currentItem.GetAudio0());
        _audioList.Add(currentItem.GetAudio1());
        _audioList.Add(currentItem.GetAudio2());
        _audioList.Add(currentItem.GetAudio3());

        MyGirl.sceneMgr.ykq.ui.loading.loadingComplete = LoadingIndexBgAndItemVideoComplete;
        MyGirl.sceneMgr.ykq.ui.loading.loadingFail = LoadingIndexBgAndItemVideoFail;
        MyGirl.sceneMgr.ykq.ui.loading.StartLoading(_videoList, _audioList, null);
    }
    private void LoadingIndexBgAndItemVideoComplete()
    {
        MyGirl.commandMgr.ykq.ChangeIndexBg(changeIndexBgID);
        PlayItemVideo(currentItem.GetPlayVideoName());
    }
    private void LoadingIndexBgAndItemVideoFail()
    {
        MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.General(15),true);
    }

    // 创建切换特效
    private void CreateChangeEffect()
    {
        // Any running effect is replaced, which also restarts its 3-second timer.
        if (changeEffect != null)
        {
            DestroyImmediate(changeEffect);
            changeEffect = null;
        }
        if (MyGirl.sceneMgr.ykq.resources.wardrobeChangeEffect != null)
        {
            startChangeEffectTime = Time.time;
            changeEffect = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.wardrobeChangeEffect, this.transform);
            changeEffect.transform.localScale = Vector3.one;
            changeEffect.transform.localPosition = VIDEO_PLAYER_POS;
        }
    }
}
