/*
 * Drives one full-screen story step from a story config record. SetData fills every part of the
 * panel in a fixed order: background, dialogue box, typed text, name, faces, choice buttons,
 * audio, video. Run is called each frame to type out the dialogue one character at a time. A
 * background click, a button, or a video pause or end callback moves on through NextStroy. Clear
 * resets all of this state and runs before every Open and Close, so a panel never shows leftovers
 * from an earlier session.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Story panel component; Init must run once before Open, SetData or Run, because it creates the
/// audio players and wires the background button.
/// </summary>
public class YJUiStroyPlot : MonoBehaviour {
    public Sprite contentBgNormalSprite;
    public Sprite contentBgMaleSprite;
    public Sprite contentBgFemaleSprite;

    //背景选择按钮
    public YJUiStroyPlotSelectList selectList;

    //视频播放器
    public MyRawImgVideoPlayer videoPlayer;
    public Button bgBtn;
    public RawImage bgImg;
    public Image contentBg;
    public Text contentText;
    public Outline contentTextOutline;

    public Image nameBg;
    public Text nameText;
    public Image maleImg;
    public Image femaleImg;
    public GameObject faceBg;
    /// <summary>
    /// Face images created by Face for the current step; Clear destroys them and empties the list.
    /// </summary>
    private List<RawImage> faceImgList = new List<RawImage>();

    private float videoPlayerWidth = 0;
    private float videoPlayerHeight = 0;

    //剧情配置
    private ConfigDefYJ.YJStory stroyConfig;

    //是否可以点击背景进入下一个剧情
    private bool isCanClickBg = false;

    //一些原始的属性
    private Vector3 contentTextPos;
    private Color contentTextColor;

    //内容是否正在打印
    private string contentString = "";
    /// <summary>
    /// True while Run is still typing contentString into contentText; a background click or the
    /// last step of the typing ends it through ContentTextPrintFinish.
    /// </summary>
    private bool isPrintContent = false;
    /// <summary>
    /// Index of the next character of contentString that Run will append.
    /// </summary>
    private int printContentIndex = 0;
    /// <summary>
    /// Time of the last typed character, in the same clock that Run receives and that ContentText
    /// seeds with Time.time.
    /// </summary>
    private float printContentTime = 0;

    /// <summary>
    /// Copied from the config's pausehide in SetData and read only by Video when the new step has
    /// no video, to decide whether a video left over from earlier is stopped and hidden.
    /// </summary>
    private bool isHideVideo = false;//这块是中断剧情才生效的，正常播放完不关

    /// <summary>
    /// Three separate players so that background music, voice and sound effects can overlap; only
    /// the background music player loops.
    /// </summary>
    private YJUiStroyPlotAudio bgAudio;
    private YJUiStroyPlotAudio voiceAudio;
    private YJUiStroyPlotAudio normalAudio;

    /// <summary>
    /// The video image size is read here, before the player is initialised, so it reflects the size
    /// set in the scene.
    /// </summary>
    public void Init() {
        selectList.Init();

        videoPlayerWidth = videoPlayer.videoImg.rectTransform.rect.width;
        videoPlayerHeight = videoPlayer.videoImg.rectTransform.rect.height;
        videoPlayer.Init(VideoSource.Url);

        // The pause callback starts empty; Video assigns callbacks per step depending on whether
        // the step stops at an end frame.
        videoPlayer.pauseFun = null;

        // The listener is added once here; Init is not meant to run twice on the same panel.
        bgBtn.onClick.AddListener(BgClick);

        //获取原始数据
        contentTextPos = contentText.transform.localPosition;
        contentTextColor = contentText.color;

        //audio
        bgAudio = new YJUiStroyPlotAudio();
        bgAudio.Init(gameObject, true);

        voiceAudio = new YJUiStroyPlotAudio();
        voiceAudio.Init(gameObject, false);

        normalAudio = new YJUiStroyPlotAudio();
        normalAudio.Init(gameObject, false);

        // Ends hidden and cleared, so the panel stays inactive until Open is called.
        Close();
    }

    /// <summary>
    /// Whether or not the step is clickable, a click first finishes any typing. Only the next
    /// click, with typing already done, moves on to nextid. Steps with a video or choices are not
    /// clickable and advance only through the video callbacks or a choice button.
    /// </summary>
    private void BgClick() {
        if (isCanClickBg) {
            //如果内容正在打印则，直接将内容都打印出来
            if (isPrintContent) {
                ContentTextPrintFinish();
                return;
            }

            //进入下一个剧情
            MyGirl.sceneMgr.yj.ui.stroy.NextStroy(stroyConfig.nextid, true);
        } else {
            //如果内容正在打印则，直接将内容都打印出来
            if (isPrintContent) {
                ContentTextPrintFinish();
                return;
            }
        }
    }

    /// <summary>
    /// 每帧更新
    /// </summary>
    public void Run(float _time) {
        // Typing speed comes from the base config's stroyContentPrintTime, checked against the
        // last character time on each call.
        if (isPrintContent) {
            if (_time - printContentTime >= MyGirl.configMgr.yj.GetBase().stroyContentPrintTime) {
                if (printContentIndex < contentString.Length) {
                    contentText.text += contentString.Substring(printContentIndex, 1);
                    printContentIndex++;
                    //打印结束
                    if (printContentIndex == contentString.Length - 1) {
                        // Typing ends when the index reaches Length - 1, and
                        // ContentTextPrintFinish then writes the whole string. For "abc": the
                        // first tick adds 'a' (index 1), the second adds 'b' (index 2 == 2), and
                        // the finish shows "abc".
                        ContentTextPrintFinish();
                        return;
                    } else {
                        //继续打印
                        printContentTime = _time;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 清理面板
    /// </summary>
    public void Clear(bool _isHideVideo = true) {
        //选择按钮
        selectList.Close();

        // With the default true, the video is stopped and hidden and the Facebook banner ad is
        // shown again. With false, a visible video is only paused, so it can be resumed.
        if (_isHideVideo) {
            videoPlayer.Stop();
            videoPlayer.Hide();
            //显示banner广告
            if (MyGirl.sdkMgr.fb != null) {
                MyGirl.sdkMgr.fb.ShowBannerIad();
            }
        } else {
            if (videoPlayer.gameObject.activeSelf) {
                videoPlayer.Pause();
            } else {
                videoPlayer.Stop();
            }
        }
        // Every visual part is switched off here; each SetData helper switches back on only the
        // parts its step uses.
        bgImg.gameObject.SetActive(false);
        contentBg.gameObject.SetActive(false);
        contentText.gameObject.SetActive(false);
        contentTextOutline.enabled = false;
        nameBg.gameObject.SetActive(false);
        nameText.gameObject.SetActive(false);
        maleImg.gameObject.SetActive(false);
        femaleImg.gameObject.SetActive(false);
        faceBg.gameObject.SetActive(false);

        // Clearing the config also makes isCanClickBg false, so background clicks do nothing until
        // the next SetData.
        stroyConfig = null;
        isCanClickBg = false;
        contentString = "";
        isPrintContent = false;
        printContentIndex = 0;
        printContentTime = 0;

        // Face images are destroyed at once, so new faces built right after do not overlap the old
        // ones in the same frame.
        for (int i = 0; i < faceImgList.Count; i++) {
            DestroyImmediate(faceImgList[i].gameObject);
        }
        faceImgList.Clear();

        //音频清理
        bgAudio.Clear();
        voiceAudio.Clear();
        normalAudio.Clear();
    }

    //更新ui
    public void UpdateUi() {
        
    }

    /// <summary>
    /// 开启
    /// </summary>
    public void Open() {
        // Clear runs before the panel is shown, with the video hidden.
        Clear();

        gameObject.SetActive(true);
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void Close() {
        // The same full reset as Open, done before the panel is hidden.
        Clear();

        gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置剧情数据
    /// </summary>
    public void SetData(ConfigDefYJ.YJStory _config) {
        // A null config leaves the panel unchanged.
        if (_config != null) {
            stroyConfig = _config;
            isHideVideo = stroyConfig.pausehide;

            //点击事件
            if (!string.IsNullOrEmpty(stroyConfig.video) || (stroyConfig.textselect != null && stroyConfig.textselect.Count > 0)) {
                // A step with a video or with choices can't be advanced by a background click. It
                // moves on from VideoPause, VideoEnd or a choice button instead.
                isCanClickBg = false;
            } else {
                isCanClickBg = true;
            }

            // Order matters: Audio starts voice and effects before Video, and when the step has a
            // video, Video stops them and pauses the background music. SelectBtnList builds the
            // buttons before Video, which may then wait for VideoPause to show them.
            PlotBg();           //背景
            ContentBg();        //对话框背景
            ContentText();      //对话内容
            Name();             //名字
            Face();             //表情
            SelectBtnList();    //选择按钮
            Audio();            //背景音乐
            Video();            //视频
        }
    }

    /// <summary>
    /// 背景
    /// </summary>
    private void PlotBg() {
        // An empty bg hides the image. A bg name whose asset bundle is not found leaves the image
        // in its previous state.
        if (stroyConfig != null && !string.IsNullOrEmpty(stroyConfig.bg)) {
            Debug.Log("stroy plot bg : " + stroyConfig.bg);
            // The same string serves as both the asset bundle key and the asset name inside it.
            AssetBundle ab = MyGirl.resourcesMgr.load.GetResources(stroyConfig.bg);
            if (ab != null) {
                bgImg.texture = ab.LoadAsset<Texture>(stroyConfig.bg);
                // The image takes the texture's pixel size rather than a fixed layout size.
                bgImg.SetNativeSize();
                bgImg.gameObject.SetActive(true);
            }
        } else {
            bgImg.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 对话框背景
    /// </summary>
    private void ContentBg() {
        // The dialogue box is shown only when textmask is true, which is also the flag that turns
        // on typed text in ContentText.
        if (stroyConfig != null && stroyConfig.textmask) {
            Debug.Log("content bg");
            contentBg.gameObject.SetActive(true);
            // textpos 2 gives the male box and 1 the female box. Any other value, including zero
            // or below, gives the normal box.
            if (stroyConfig.textpos > 0) {
                //Male position
                if (stroyConfig.textpos == 2) {
                    contentBg.sprite = contentBgMaleSprite;
                }
                //Female position
                else if (stroyConfig.textpos == 1) {
                    contentBg.sprite = contentBgFemaleSprite;
                }
                //正常的对话框
                else {
                    contentBg.sprite = contentBgNormalSprite;
                }
            } else {
                //正常的对话框
                contentBg.sprite = contentBgNormalSprite;
            }
        } else {
            contentBg.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 对话内容
    /// </summary>
    private void ContentText() {
        // Text is shown only when both text and textoffset are non-empty. textalignment 1 is left,
        // 2 is right and 0 is centre. Any other value keeps the alignment from the last step that
        // set it.
        if (stroyConfig != null && !string.IsNullOrEmpty(stroyConfig.text) && !string.IsNullOrEmpty(stroyConfig.textoffset)) {
            Debug.Log("content text");
            contentText.gameObject.SetActive(true);

            // Parsed later from textoffset, e.g. "120,-40" becomes local position (120, -40, 0).
            List<float> offsetList;
            //是否有富文本颜色
            if (MyGirl.utilString.IsRichTextColor(stroyConfig.text)) {
                //保存文字
                contentString = MyGirl.utilString.DelRichTextColor(stroyConfig.text);
                //改变文字的颜色
                Color textColor = MyGirl.utilString.GetRichTextColor(stroyConfig.text);
                // The colour comes from the rich-text tag, and contentString keeps the text with
                // the tag removed, so typing never shows tag characters.
                contentText.color = textColor;
            } else {
                //保存文字
                contentString = stroyConfig.text;
                //改变文字的颜色
                Color textColor = new Color(contentTextColor.r, contentTextColor.g, contentTextColor.b);
                // Restores the colour saved in Init, built from r, g and b only, so alpha is
                // always 1.
                contentText.color = textColor;
            }

            //是否同时出现
            if (stroyConfig.textmask == false) {
                // Without the dialogue box, the whole text appears at once and Run does nothing.
                isPrintContent = false;
                contentText.text = contentString;
            } else {
                // Typing starts from an empty label at index 0, timed from Time.time.
                contentText.text = "";
                printContentIndex = 0;
                // Text with only a colour tag can leave contentString empty, and then typing is
                // skipped.
                if(!string.IsNullOrEmpty(contentString) && contentString.Length > 0) {
                    isPrintContent = true;
                    printContentTime = Time.time;
                } else {
                    isPrintContent = false;
                    printContentTime = 0;
                }
            }

            //改变文字显示坐标
            offsetList = MyGirl.utilString.CutStringToFloat(stroyConfig.textoffset, ',');
            // Fewer than two numbers restores the position saved in Init.
            if (offsetList != null && offsetList.Count >= 2) {
                contentText.transform.localPosition = new Vector3(offsetList[0], offsetList[1], 0);
            } else {
                contentText.transform.localPosition = contentTextPos;  
            }
            //文字描边
            if (stroyConfig.textoutline) {
                // An empty textoutlinecolor keeps the outline colour from earlier.
                contentTextOutline.enabled = true;
                if (!string.IsNullOrEmpty(stroyConfig.textoutlinecolor)) {
                    contentTextOutline.effectColor = MyGirl.utilString.StringToColor(stroyConfig.textoutlinecolor);
                }
            } else {
                contentTextOutline.enabled = false;
            }

            //对齐方式
            if (stroyConfig.textalignment == 1) {
                //左对齐
                contentText.alignment = TextAnchor.MiddleLeft;
            } else if (stroyConfig.textalignment == 2) {
                //右对齐
                contentText.alignment = TextAnchor.MiddleRight;
            } else if (stroyConfig.textalignment == 0) {
                //中间对齐
                contentText.alignment = TextAnchor.MiddleCenter;
            }
        } else {
            contentText.gameObject.SetActive(false);
            contentTextOutline.enabled = false;
        }
    }

    /// <summary>
    /// 如果文字还没有打印完则调用这个设置
    /// </summary>
    private void ContentTextPrintFinish() {
        // Shows the full text and resets the typing state, so later Run calls do nothing.
        isPrintContent = false;
        printContentTime = 0;
        printContentIndex = 0;
        contentText.text = contentString;
    }

    /// <summary>
    /// 名字
    /// </summary>
    private void Name() {
        // A name needs both the name and its position. If namepos has fewer than two numbers, the
        // name and its background stay hidden.
        if (stroyConfig != null && !string.IsNullOrEmpty(stroyConfig.name) && !string.IsNullOrEmpty(stroyConfig.namepos)) {
            Debug.Log("name ： " + stroyConfig.name + "  " + stroyConfig.namepos);
            nameText.text = MyGirl.utilString.DelRichTextColor(stroyConfig.name); ;
            // namecolor is converted even when empty. How StringToColor handles that is up to that
            // helper.
            nameText.color = MyGirl.utilString.StringToColor(stroyConfig.namecolor);
            // Only the name background is moved, e.g. "0,300" puts it at (0, 300, 0).
            List<float> posList = MyGirl.utilString.CutStringToFloat(stroyConfig.namepos, ',');
            if (posList != null && posList.Count >= 2) {
                nameBg.gameObject.SetActive(true);
                nameBg.transform.localPosition = new Vector3(posList[0], posList[1], 0);
                nameText.gameObject.SetActive(true);
            } else {
                nameBg.gameObject.SetActive(false);
                nameText.gameObject.SetActive(false);
            }
        } else {
            nameBg.gameObject.SetActive(false);
            nameText.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 表情
    /// </summary>
    private void Face() {
        // Face images are added under faceBg and kept in faceImgList, to be destroyed by Clear.
        if (stroyConfig != null && stroyConfig.face != null && stroyConfig.face.Count > 0 && faceBg != null) {
            Debug.Log("Face");
			faceBg.gameObject.SetActive(true);
			for (int i = 0; i < stroyConfig.face.Count; i++) {
                AssetBundle ab = MyGirl.resourcesMgr.load.GetResources(stroyConfig.face[i].name);
                if (ab != null) {
                    // Each face is a copy of the shared raw-image template from the scene
                    // resources, parented to faceBg.
                    GameObject obj = GameObject.Instantiate(MyGirl.sceneMgr.yj.resources.rawImg.gameObject, faceBg.transform);
                    // The scale is reset after parenting so the copy shows at the texture's native
                    // size.
                    obj.transform.localScale = Vector3.one;
                    RawImage img = obj.GetComponent<RawImage>();
                    img.texture = ab.LoadAsset<Texture>(stroyConfig.face[i].name);
                    img.SetNativeSize();
                    // An offset with fewer than two numbers puts the face at faceBg's origin.
                    List<float> offsetList = MyGirl.utilString.CutStringToFloat(stroyConfig.face[i].offset, ',');
                    if (offsetList != null && offsetList.Count >= 2) {
                        img.transform.localPosition = new Vector3(offsetList[0], offsetList[1], 0);
                    } else {
                        img.transform.localPosition = Vector3.zero;
                    }
                    //是否显示灰色遮罩
                    if (stroyConfig.face[i].mask) {
                        // Greys the face, e.g. for a character who is not speaking. Faces without
                        // the mask keep the template's colour.
                        img.color = Color.gray;
                    }

                    // Faces whose bundle is missing are skipped and not added.
                    faceImgList.Add(img);
                }
            }
		} else {
            faceBg.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 男孩头像
    /// </summary>
    private void Male() {
        // Shows the male portrait for textpos 2 or the female one for 1, placed at textposoffset.
        // With fewer than two offsets, both portraits keep their current state.
        if (stroyConfig != null && stroyConfig.textpos > 0 && !string.IsNullOrEmpty(stroyConfig.textposoffset)) {
            Debug.Log("Male");
            // e.g. "-200,50" places the shown portrait at (-200, 50, 0).
            List<float> offsetList = MyGirl.utilString.CutStringToFloat(stroyConfig.textposoffset, ',');
            if (offsetList != null && offsetList.Count >= 2) {
                //Male position
                if (stroyConfig.textpos == 2) {
                    // Only one portrait is active at a time.
                    maleImg.gameObject.SetActive(true);
                    femaleImg.gameObject.SetActive(false);
                    maleImg.transform.localPosition = new Vector3(offsetList[0], offsetList[1], 0);
                }
                //Female position
                else if (stroyConfig.textpos == 1) {
                    maleImg.gameObject.SetActive(false);
                    femaleImg.gameObject.SetActive(true);
                    femaleImg.transform.localPosition = new Vector3(offsetList[0], offsetList[1], 0);
                }
            }
        } else {
            maleImg.gameObject.SetActive(false);
            femaleImg.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 生成选择按钮
    /// </summary>
    private void SelectBtnList() {
        // Buttons are built even when they will stay hidden, so VideoPause can open them later
        // without rebuilding.
        if (stroyConfig != null && stroyConfig.textselect != null && stroyConfig.textselect.Count > 0 && selectList != null) {
            Debug.Log("SelectBtnList");
            // SetData destroys the previous buttons before building new ones.
            selectList.SetData(stroyConfig);

            //视频在剧情播放到一半的时候弹出来的按钮隐藏
            if (!string.IsNullOrEmpty(stroyConfig.video) && stroyConfig.endframe > 0) {
                // Hidden without clearing, so the buttons built just above survive until
                // VideoPause opens them at the video's end frame.
                selectList.Close(false);
            } else {
                // With no mid-video stop, the choices show at once.
                selectList.Open();
            }
        } else {
            selectList.Close();
        }
    }


    /// <summary>
    /// 音频
    /// </summary>
    private void Audio() {
        // Voice and effect are always restarted, while background music is restarted only when the
        // track changes.
        if (stroyConfig != null) {
            //背景音乐
            if (!string.IsNullOrEmpty(stroyConfig.bgm)) {
                Debug.Log("Audio bgm : " + stroyConfig.bgm);
                // If the playing clip already has this name, the music carries on across steps
                // with no restart or new delay.
                if (!bgAudio.IsSameAudio(stroyConfig.bgm)) {
                    AssetBundle ab = MyGirl.resourcesMgr.load.GetResources(stroyConfig.bgm);
                    if (ab != null) {
                        // The old track is stopped only once the new bundle has loaded. If it
                        // fails to load, the old music keeps playing.
                        bgAudio.Stop();
                        bgAudio.SetClip(ab.LoadAsset<AudioClip>(stroyConfig.bgm), (ulong)stroyConfig.bgmdelay);
                        bgAudio.Play();
                    }
                }
            }
            //人物配音
            if (!string.IsNullOrEmpty(stroyConfig.voice)) {
                Debug.Log("Audio voice : " + stroyConfig.voice);
                // Voice has no same-clip check, so the same name plays again from the start on
                // each step.
                AssetBundle ab = MyGirl.resourcesMgr.load.GetResources(stroyConfig.voice);
                if (ab != null) {
                    voiceAudio.SetClip(ab.LoadAsset<AudioClip>(stroyConfig.voice), (ulong)stroyConfig.voicedelay);
                    voiceAudio.Play();
                }
            }
            //音效
            if (!string.IsNullOrEmpty(stroyConfig.audio)) {
                Debug.Log("Audio audio : " + stroyConfig.audio);
                // Effects follow the same load-and-play path as voice, each with its own delay
                // from the config.
                AssetBundle ab = MyGirl.resourcesMgr.load.GetResources(stroyConfig.audio);
                if (ab != null) {
                    normalAudio.SetClip(ab.LoadAsset<AudioClip>(stroyConfig.audio), (ulong)stroyConfig.audiodelay);
                    normalAudio.Play();
                }
            }
        }
    }

    /// <summary>
    /// 视频
    /// </summary>
    private void Video() {
        // Video plays a config video. With no video, it optionally hides a leftover one, driven by
        // isHideVideo.
        if (stroyConfig != null && !string.IsNullOrEmpty(stroyConfig.video)) {

            Debug.Log("Video : " + stroyConfig.video);
            Debug.Log("Video start : " + stroyConfig.startframe);
            Debug.Log("Video end : " + stroyConfig.endframe);

            // GetVideo returns a URL string; an empty result is treated as a missing video.
            string videoAb = MyGirl.resourcesMgr.load.GetVideo(stroyConfig.video);

            // When a URL exists, the other audio yields to the video's sound. Background music is
            // only paused, so VideoPause and VideoEnd can resume it.
            if (!string.IsNullOrEmpty(videoAb)) {

                // Runs after Audio in SetData, so it pauses or stops tracks that Audio has just
                // started.
                bgAudio.Pause();
                voiceAudio.Stop();
                normalAudio.Stop();

                // The banner ad is hidden only when the player goes from hidden to shown, and is
                // shown again wherever the video is hidden.
                if (!videoPlayer.gameObject.activeSelf) {

                    //隐藏banner广告
                    if (MyGirl.sdkMgr.fb != null) {
                        MyGirl.sdkMgr.fb.HideBannerIad();
                    }
                    videoPlayer.Show();
                }
                // With an end frame, the player pauses there and calls VideoPause, so choices can
                // appear over the paused frame. Without one, it runs to the end and calls
                // VideoEnd.
                if (stroyConfig.endframe > 0) {
                    videoPlayer.SetIsUpdateCheckEnd(false);
                    videoPlayer.pauseFun = VideoPause;
                    videoPlayer.endFun = null;
                } else {
                    videoPlayer.SetIsUpdateCheckEnd(true);
                    videoPlayer.pauseFun = null;
                    videoPlayer.endFun = VideoEnd;
                }
                // When the URL is already loaded, the player seeks and plays at once. A new URL is
                // loaded first, and VideoPrepare starts playback when it is ready.
                if (videoPlayer.IsSameUrl(videoAb)) {
                    videoPlayer.prepareFun = null;
                    // A positive startTime takes priority over startframe. The end frame is passed
                    // either way.
                    if (stroyConfig.startTime > 0) {
                        videoPlayer.SetTime(stroyConfig.startTime, stroyConfig.endframe);
                    } else {
                        videoPlayer.SetFrame(stroyConfig.startframe, stroyConfig.endframe);
                    }
                    videoPlayer.Play();
                } else {
                    // The false passed to SetUrlTime and SetUrlFrame keeps playback from starting
                    // here; VideoPrepare calls Play once the video is prepared.
                    videoPlayer.prepareFun = VideoPrepare;
                    if (stroyConfig.startTime > 0) {
                        videoPlayer.SetUrlTime(videoAb, false, stroyConfig.startTime, stroyConfig.endframe);
                    } else {
                        videoPlayer.SetUrlFrame(videoAb, false, stroyConfig.startframe, stroyConfig.endframe);
                    }
                }
            } else {
                // A missing video clears all callbacks, so no leftover pause or end handler can
                // move the story on.
                videoPlayer.prepareFun = null;
                videoPlayer.pauseFun = null;
                videoPlayer.endFun = null;
                videoPlayer.Stop();
                videoPlayer.Hide();
                //显示banner广告
                if (MyGirl.sdkMgr.fb != null) {
                    MyGirl.sdkMgr.fb.ShowBannerIad();
                }
            }
        } else {
            // Callbacks are always cleared. A paused leftover video is stopped and hidden only
            // when the step's pausehide is set.
            videoPlayer.prepareFun = null;
            videoPlayer.pauseFun = null;
            videoPlayer.endFun = null;
            if (isHideVideo) {
                videoPlayer.Stop();
                videoPlayer.Hide();
                //显示banner广告
                if (MyGirl.sdkMgr.fb != null) {
                    MyGirl.sdkMgr.fb.ShowBannerIad();
                }
            }
        }
    }

    /// <summary>
    /// Starts playback once a newly set URL has been prepared; the frame argument is not used.
    /// </summary>
    private void VideoPrepare(long _frame) {
        Debug.Log("VideoPrepare !!!");
        videoPlayer.Play();
    }

    /// <summary>
    /// 视频暂停，会自动判断是否需要弹出选项按钮
    /// </summary>
    /// <param name="_frame"></param>
    private void VideoPause(long _frame) {
        //背景音乐
        bgAudio.Play();
        // Runs at the end frame. With choices it opens the list kept by SelectBtnList and leaves
        // the video paused. Without choices it clears the callbacks and moves to nextid, so the
        // pause can't fire twice.
        if (stroyConfig.textselect != null && stroyConfig.textselect.Count > 0) {
            //选择按钮开启
            selectList.Open();
        } else {
            videoPlayer.prepareFun = null;
            videoPlayer.pauseFun = null;
            videoPlayer.endFun = null;
            MyGirl.sceneMgr.yj.ui.stroy.NextStroy(stroyConfig.nextid, true);
        }
    }

    /// <summary>
    /// Runs when a video with no end frame finishes. It resumes the paused music, clears all
    /// callbacks and always moves to nextid.
    /// </summary>
    private void VideoEnd(long _frame) {
        //背景音乐
        bgAudio.Play();
        // Callbacks are cleared before NextStroy so the next step's Video starts with none set.
        videoPlayer.prepareFun = null;
        videoPlayer.pauseFun = null;
        videoPlayer.endFun = null;
        MyGirl.sceneMgr.yj.ui.stroy.NextStroy(stroyConfig.nextid, true);
    }
}
