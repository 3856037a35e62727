/*
 * Drives one dialogue panel of a story sequence. SetData takes a story entry and runs a fixed
 * chain of builders for the background image, dialogue box, text, speaker name, face images,
 * choice buttons, gender marker, video and audio, then forces the faded elements to full opacity.
 * Run, called each tick with the current time, advances an optional alpha fade and reveals the
 * text one character at a time. Clicks either finish that reveal or ask the story owner for the
 * next entry, and video callbacks show choices or advance when playback pauses or ends. Init must
 * run once before anything else, Clear resets the per-entry state, and EndDialogue also silences
 * music and voice.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

//剧情 对话 UI

public class YKQUiStroyDialogue : MonoBehaviour
{
    public Image bg;//对话背景
    /// <summary>
    /// Face images are instantiated as its children, and Clear destroys them; the fade code only
    /// touches them while this object is active.
    /// </summary>
    public GameObject faceBg;//表情背景
    public Image nameImg;//人物姓名背景
    public Text nameText;//人物姓名
    public Text contentText;//对话内容
    public Outline contentOutline;//对话内容描边
    public Image famaleImg;//女性 说话标识
    public Image maleImg;//男性 说话标识
    /// <summary>
    /// The original size and position of its content rect are captured in Init and restored by
    /// Clear, and BtnList enlarges the height when the choices do not fit.
    /// </summary>
    public ScrollRect btnList;//按钮列表
    public Button btn;//背景按钮
    public Button videoFastBtn;//视频快进按钮
    public Button stroyFastBtn;//剧情快进按钮

    /// <summary>
    /// Written into the z component of every position this panel sets: name, text, markers and face
    /// images.
    /// </summary>
    private const float GAMEOBJECT_Y = -2f;//物体的Y轴坐标值

    /// <summary>
    /// These three are snapshots taken in Init before any buttons exist, so Clear can put the
    /// scroll content back to its empty layout.
    /// </summary>
    private float scrollContentWidth;//滑动容器宽度
    private float scrollContentHeight;//滑动容器高度
    private Vector3 scrollPos;//滑动容器坐标位置

    /// <summary>
    /// Holds the spawned choice buttons; Clear destroys their GameObjects and empties the list.
    /// </summary>
    private List<YKQUiStroyDialogueBtn> dialogueBtnList = new List<YKQUiStroyDialogueBtn>();//对话按钮列表
    private List<RawImage> faceImgList = new List<RawImage>();//表情图片列表

    /// <summary>
    /// Null between Clear and the next SetData; BtnClick and the video callbacks read it without a
    /// check, so an entry must be set while they can fire.
    /// </summary>
    private ConfigDefYKQ.YKQStory stroyData;//剧情数据
    /// <summary>
    /// True only for entries with no video and no choice buttons; for those, a click after the text
    /// is fully shown advances the story.
    /// </summary>
    private bool isCanClickBg;//是否可以点击背景

    /// <summary>
    /// Set true by StartDialogue and overwritten from the entry's pausehide only for video entries
    /// with a pause frame and choices.
    /// </summary>
    private bool isHideVideo;//暂停时是否隐藏视频画面

    /// <summary>
    /// The music source loops (Init passes true) and keeps playing across entries while the same
    /// bgm key repeats; voice and general sound do not loop.
    /// </summary>
    private YKQUiStroyDialogueAudio bgAudio;
    private YKQUiStroyDialogueAudio voiceAudio;
    private YKQUiStroyDialogueAudio normalAudio;

    private float fadeTime = 0f;//淡入多久
    private float startFadeTime = 0f;//开始播放淡入动画的时间
    /// <summary>
    /// Alpha gain per millisecond: FadeIn sets it to 1/(fadeTime*1000), so elapsed milliseconds
    /// times this value climb from 0 to 1 over fadeTime seconds.
    /// </summary>
    private float fadeInValue = 0f;//淡入递增值
    /// <summary>
    /// The Text colour from the prefab, captured in Init; entries without a rich-text colour reuse
    /// its RGB with alpha 0.
    /// </summary>
    private Color contentTextColor;

    private string stroyContentString;//剧情文本内容
    private bool isPrintContent = false;//剧情文本内容普通打印完成标记
    private float startPrintContentTime = 0f;//开始打印文本内容时间
    /// <summary>
    /// Seconds between revealed characters, read from the base config in Init.
    /// </summary>
    private float printContentTime = 0f;//文本内容打印间隔时间
    /// <summary>
    /// Number of characters already appended to contentText; reset to 0 when printing starts or
    /// finishes.
    /// </summary>
    private int printContentIndex = 0;//文本内容打印进度

    /// <summary>
    /// Must be called once before SetData or Clear. It captures the empty scroll layout, wires the
    /// button listeners, adds three AudioSource components to this object through the audio
    /// wrappers, and remembers the text colour. The debug buttons show only when IsShowTestObj is
    /// true, and the final Clear hides the video one again.
    /// </summary>
    public void Init()
    {   
        printContentTime = MyGirl.configMgr.ykq.GetYKQBase().stroyContentPrintTime;

        scrollContentWidth = btnList.content.rect.width;
        scrollContentHeight = btnList.content.rect.height;
        scrollPos = btnList.content.transform.localPosition;

        btn.onClick.AddListener(BtnClick);
        videoFastBtn.onClick.AddListener(VideoFastBtnClick);
        videoFastBtn.gameObject.SetActive(MyGirl.dataMgr.gameList.IsShowTestObj());
        stroyFastBtn.onClick.AddListener(StroyFastBtnClick);
        stroyFastBtn.gameObject.SetActive(MyGirl.dataMgr.gameList.IsShowTestObj());

        bgAudio = new YKQUiStroyDialogueAudio();
        bgAudio.Init(gameObject, true);
        voiceAudio = new YKQUiStroyDialogueAudio();
        voiceAudio.Init(gameObject, false);
        normalAudio = new YKQUiStroyDialogueAudio();
        normalAudio.Init(gameObject, false);
        contentTextColor = contentText.color;

        // Clear runs last because it needs the scroll snapshot and the audio wrappers created
        // above.
        Clear();
    }
    /// <summary>
    /// 剧情对话运行
    /// </summary>
    /// <param name="_time"></param>
    public void Run(float _time)
    {
        //淡入
        if(startFadeTime > 0f)
        {
            // Inside fadeTime, alpha grows linearly: fadeTime 2 gives fadeInValue 0.0005, so 0.5 s
            // elapsed yields 500 × 0.0005 = 0.25. After that the fade stops and alpha is pinned at
            // 1.
            if(_time - startFadeTime <= fadeTime)
            {
                //淡入
                float value = ((_time - startFadeTime)*1000) * fadeInValue;
                FadeIning(value);
            }else
            {
                //淡入 结束
                startFadeTime = 0f;
                FadeIning(1f);
            }
        }

        if (isPrintContent)
        {
            // At most one character is added per call, so with printContentTime 0.05 a
            // 20-character line takes at least one second, and longer if frames come slower than
            // the interval.
            if(_time - startPrintContentTime >= printContentTime)
            {
                if(printContentIndex < stroyContentString.Length)
                {
                    contentText.text += stroyContentString.Substring(printContentIndex, 1);//获取一个字符
                    printContentIndex++;

                    // The last character ends printing: ContentTextPrintFinish writes the full
                    // string, and the guide check runs here only when the entry has no video.
                    if (printContentIndex == stroyContentString.Length)
                    {
                        ContentTextPrintFinish();

                        if (string.IsNullOrEmpty(stroyData.video))
                        {
                            MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
                        }
                    }else
                    {
                        // The interval is measured from the previous character, not from the start
                        // of printing.
                        startPrintContentTime = _time;
                    }
                }
            }
        }
    }
    public void UpdateUi() { }
    public void Show()
    {
        gameObject.SetActive(true);
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 开始剧情对话
    /// </summary>
    public void StartDialogue()
    {
        // Only sets the flag that IsHideVideo reports; Show makes the panel visible and SetData
        // fills it.
        isHideVideo = true;
    }
    /// <summary>
    /// 结束剧情对话
    /// </summary>
    public void EndDialogue()
    {
        // Clear resets only the general sound, so music and voice are stopped and emptied here;
        // ending the dialogue therefore silences all three sources.
        Clear();

        bgAudio.Clear();
        voiceAudio.Clear();
    }
    /// <summary> 清空 </summary>
    public void Clear()
    {
        isCanClickBg = false;

        stroyData = null;

        // Video shows this button again for a playable video entry when test objects are enabled.
        videoFastBtn.gameObject.SetActive(false);

        bg.gameObject.SetActive(false);

        nameImg.gameObject.SetActive(false);
        nameText.text = "";

        famaleImg.gameObject.SetActive(false);
        maleImg.gameObject.SetActive(false);

        contentText.text = "";
        contentOutline.enabled = false;

        btnList.gameObject.SetActive(false);
        // Restores the layout captured in Init, undoing any height BtnList added for a long choice
        // list.
        btnList.content.transform.localPosition = scrollPos;
        btnList.content.sizeDelta = new Vector2(scrollContentWidth, scrollContentHeight);

        for (int i = 0; i < dialogueBtnList.Count; i++)
        {
            // DestroyImmediate removes the objects within this frame, so GetComponentsInChildren
            // in the fade code no longer finds old faces after a new SetData.
            Object.DestroyImmediate(dialogueBtnList[i].gameObject);
        }
        dialogueBtnList.Clear();
        for (int i = 0; i < faceImgList.Count; i++)
        {
            Object.DestroyImmediate(faceImgList[i].gameObject);
        }
        faceImgList.Clear();

        normalAudio.Clear();

        startFadeTime = 0f;
        fadeInValue = 0f;

        // Returns the typewriter to idle, so Run does nothing until ContentText starts a new
        // print.
        stroyContentString = "";
        isPrintContent = false;
        startPrintContentTime = 0f;
        printContentIndex = 0;
    }
    /// <summary>
    /// 是否需要隐藏视频
    /// </summary>
    /// <returns></returns>
    public bool IsHideVideo()
    {
        return isHideVideo;
    }

    /// <summary>
    /// 剧情文本点击方法（点击整个剧情文本外框）
    /// </summary>
    public void BtnClick()
    {
        // For a clickable entry, a click during printing only completes the text, and the next
        // click makes everything opaque and advances to nextid. For video or choice entries, a
        // click can only complete the text.
        if (isCanClickBg)
        {
            //下一段剧情

            if (isPrintContent)
            {
                ContentTextPrintFinish();

                MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
            }else
            {
                FadeInImmediately();
                MyGirl.sceneMgr.ykq.ui.stroy.NextStroy(stroyData.nextid);
            }
        }else
        {
            if (isPrintContent)
            {
                ContentTextPrintFinish();
                
                MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
            }
        }
    }
    /// <summary>
    /// 视频快进按钮
    /// </summary>
    private void VideoFastBtnClick()
    {
        // Reachable only while the button is shown, which requires IsShowTestObj.
        MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.Fast();
    }
    /// <summary>
    /// 剧情快进按钮（直接结束当前剧情）
    /// </summary>
    private void StroyFastBtnClick()
    {
        //剧情结束
        MyGirl.sceneMgr.ykq.ui.stroy.NextStroy(-1);
    }

    /// <summary>
    /// 处理剧情数据
    /// </summary>
    /// <param name="_stroyData"></param>
    public void SetData(ConfigDefYKQ.YKQStory _stroyData)
    {
        Debug.Log("stroy : " + _stroyData.id);

        stroyData = _stroyData;

        // An entry advances on a click only when it has neither a video nor any choice; otherwise
        // BtnClick will not move it on.
        if (!string.IsNullOrEmpty(stroyData.video) ||// 当前剧情为视频剧情
            (stroyData.textselect != null && stroyData.textselect.Count > 0))//存在选项按钮
        {
            //当前剧情无法点击
            isCanClickBg = false;
        }else
        {
            //非视频剧情 且不存在选项按钮
            isCanClickBg = true;
        }

        MyGirl.sceneMgr.ykq.data.roleCopy.StartData();

        // The builders run in this order and each reads stroyData; ContentText must come before
        // the final guide check because it decides isPrintContent.
        StroyBg();//剧情背景

        DialogueBg();
        ContentText();//剧情文本
        Name();
        Face();//表情
        BtnList();//选择按钮

        Male();//特性文字（图片）

        // Video runs after BtnList, which has already hidden the choices for paused-video entries,
        // and before Audio, so the entry's own bgm, voice or sound still starts after Video has
        // paused or stopped those sources.
        Video();//视频
        Audio();

        // Name, Male, Face and ContentText create their elements with alpha 0. This call raises
        // every active one to alpha 1 and cancels any running fade; without it they would stay
        // invisible.
        FadeInImmediately();

        // 没有视频 且不存在文本打印效果
        if(!isPrintContent && string.IsNullOrEmpty(stroyData.video))
        {
            MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
        }
    }
    /// <summary>
    /// 淡入
    /// </summary>
    private void FadeIn()
    {
        startFadeTime = Time.time;

        // fadeTime falls back to 1 second when textduration is 0; for example, textduration 0.5
        // gives fadeInValue 1/500 = 0.002 per millisecond.
        fadeTime = 1f;
        if(stroyData.textduration != 0f)
        {
            fadeTime = stroyData.textduration;
        }
        fadeInValue = 1f / (fadeTime * 1000);
    }
    /// <summary>
    /// 设置为 淡入完成 （立即设置超大透明度）
    /// </summary>
    public void FadeInImmediately()
    {
        // Zeroing startFadeTime turns off the fade branch in Run, so a later tick cannot lower the
        // alpha again.
        startFadeTime = 0f;
        fadeInValue = 0f;

        // Both the RawImage and the Image children of the face container are raised, which covers
        // the spawned face pictures.
        if (faceBg.activeSelf)
        {
            RawImage[] rawList = faceBg.GetComponentsInChildren<RawImage>();
            for (int i = 0; i < rawList.Length; i++)
            {
                Color rc = rawList[i].color;
                rc.a = 1f;
                rawList[i].color = rc;
            }
            Image[] list = faceBg.GetComponentsInChildren<Image>();
            if (list != null && list.Length > 0)
            {
                for (int i = 0; i < list.Length; i++)
                {
                    Color c = list[i].color;
                    c.a = 1f;
                    list[i].color = c;
                }
            }
        }
        if (nameImg.gameObject.activeSelf)
        {
            Color c = nameImg.color;
            c.a = 1f;
            nameImg.color = c;
        }
        if (nameText.gameObject.activeSelf)
        {
            Color c = nameText.color;
            c.a = 1f;
            nameText.color = c;
        }
        if (contentText.gameObject.activeSelf)
        {
            Color c = contentText.color;
            c.a = 1f;
            contentText.color = c;
        }
        if (famaleImg.gameObject.activeSelf)
        {
            Color c = famaleImg.color;
            c.a = 1f;
            famaleImg.color = c;
        }
        if (maleImg.gameObject.activeSelf)
        {
            Color c = maleImg.color;
            c.a = 1f;
            maleImg.color = c;
        }
    }
    /// <summary>
    /// 淡入开始
    /// </summary>
    private void FadeIning(float _fade)
    {
        // Targets the same elements as FadeInImmediately but with the given alpha, clamped to at
        // most 1 only from above.
        if (faceBg.activeSelf)
        {
            RawImage[] rawList = faceBg.GetComponentsInChildren<RawImage>();
            for (int i = 0; i < rawList.Length; i++)
            {
                Color rc = rawList[i].color;
                rc.a = _fade > 1f ? 1f : _fade;
                rawList[i].color = rc;
            }
            Image[] list = faceBg.GetComponentsInChildren<Image>();
            if (list != null && list.Length > 0)
            {
                for (int i = 0; i < list.Length; i++)
                {
                    Color c = list[i].color;
                    c.a = _fade;
                    if (c.a > 1f)
                    {
                        c.a = 1f;
                    }
                    list[i].color = c;
                }
            }
        }
        if (nameImg.gameObject.activeSelf)
        {
            Color c = nameImg.color;
            c.a = _fade;
            if (c.a > 1f)
            {
                c.a = 1f;
            }
            nameImg.color = c;
        }
        if (nameText.gameObject.activeSelf)
        {
            Color c = nameText.color;
            c.a = _fade;
            if (c.a > 1f)
            {
                c.a = 1f;
            }
            nameText.color = c;
        }
        if (contentText.gameObject.activeSelf)
        {
            Color c = contentText.color;
            c.a = _fade;
            if (c.a > 1f)
            {
                c.a = 1f;
            }
            contentText.color = c;
        }
        if (famaleImg.gameObject.activeSelf)
        {
            Color c = famaleImg.color;
            c.a = _fade;
            if (c.a > 1f)
            {
                c.a = 1f;
            }
            famaleImg.color = c;
        }
        if (maleImg.gameObject.activeSelf)
        {
            Color c = maleImg.color;
            c.a = _fade;
            if (c.a > 1f)
            {
                c.a = 1f;
            }
            maleImg.color = c;
        }
    }

    /// <summary> 音乐 </summary>
    private void Audio()
    {
        // Music is swapped only when the bgm key differs from the current clip's name, so
        // consecutive entries with the same bgm keep it playing; a missing bundle leaves the old
        // music in place.
        if (!string.IsNullOrEmpty(stroyData.bgm))
        {
            Debug.Log("Audio 1 : " + stroyData.bgm);
            if (!bgAudio.IsSameAudio(stroyData.bgm))
            {
                AssetBundle ab = MyGirl.resourcesMgr.load.GetResources(stroyData.bgm);
                if (ab != null)
                {
                    bgAudio.Stop();
                    // bgmdelay is cast to ulong and stored as the delay that the wrapper's Play
                    // passes on.
                    bgAudio.SetClip(ab.LoadAsset<AudioClip>(stroyData.bgm), (ulong)stroyData.bgmdelay);
                    bgAudio.Play();
                }
            }
        }

        if (!string.IsNullOrEmpty(stroyData.voice))
        {
            Debug.Log("Audio 2 : " + stroyData.voice);

            // Voice and general sound restart on every entry that names one, even when it is the
            // same clip.
            AssetBundle ab = MyGirl.resourcesMgr.load.GetResources(stroyData.voice);
            if (ab != null)
            {
                voiceAudio.SetClip(ab.LoadAsset<AudioClip>(stroyData.voice), (ulong)stroyData.voicedelay);
                voiceAudio.Play();
            }
        }

        if (!string.IsNullOrEmpty(stroyData.audio))
        {
            Debug.Log("Audio 3 : " + stroyData.audio);

            AssetBundle ab = MyGirl.resourcesMgr.load.GetResources(stroyData.audio);
            if (ab != null)
            {
                normalAudio.SetClip(ab.LoadAsset<AudioClip>(stroyData.audio), (ulong)stroyData.audiodelay);
                normalAudio.Play();
            }
        }
    }
    /// <summary> 视频 </summary>
    private void Video()
    {
        // A video entry also needs a URL from the loader; an empty URL gets the same teardown as a
        // non-video entry.
        if (!string.IsNullOrEmpty(stroyData.video))
        {
            Debug.Log("Video : " + stroyData.video);

            Debug.Log("Video start : " + stroyData.startframe);
            Debug.Log("Video end : " + stroyData.endframe);

            string videoUrl = MyGirl.resourcesMgr.load.GetVideo(stroyData.video);
            if (!string.IsNullOrEmpty(videoUrl))
            {
                MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.Show();

                // A positive endframe selects pause mode: end checking is turned off and
                // VideoPause becomes the player's pause callback. Otherwise VideoEnd is the end
                // callback and advances the story.
                if (stroyData.endframe > 0)
                {
                    //长时间视频播放 暂停后 会进行视频回放
                    MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.SetIsUpdateCheckEnd(false);
                    MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.pauseFun = VideoPause;
                    MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.endFun = null;
                }
                else
                {
                    //视频跳过播放（播放结束强制播放下一段剧情）
                    MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.SetIsUpdateCheckEnd(true);
                    MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.pauseFun = null;
                    MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.endFun = VideoEnd;
                }

                videoFastBtn.gameObject.SetActive(MyGirl.dataMgr.gameList.IsShowTestObj());
                
                // Music is paused rather than stopped so that VideoPause and VideoEnd can resume
                // it; voice and general sound are stopped, and Audio may start them again.
                bgAudio.Pause();
                voiceAudio.Stop();
                normalAudio.Stop();

                // When the player already holds this URL it is positioned and played at once;
                // otherwise the URL is loaded and VideoPrepare starts playback. A positive
                // startTime takes priority over startframe.
                if (MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.IsSameUrl(videoUrl))
                {
                    //当前播放器已是该视频
                    MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.prepareFun = null;

                    //当前剧情有视频 则直接播放

                    if (stroyData.startTime > 0)
                    {
                        MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.SetTime(stroyData.startTime, stroyData.endframe);
                    }else
                    {
                        MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.SetFrame(stroyData.startframe, stroyData.endframe);
                    }

                    MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.Play();
                }else
                {
                    //当前播放器不是该视频 加载完成后播放
                    MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.prepareFun = VideoPrepare;

                    if (stroyData.startTime > 0)
                    {
                        MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.SetUrlTime(videoUrl, false, stroyData.startTime, stroyData.endframe);
                    }else
                    {
                        MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.SetUrlFrame(videoUrl, false, stroyData.startframe, stroyData.endframe);
                    }
                }
            }else
            {
                MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.prepareFun = null;
                MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.pauseFun = null;
                MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.endFun = null;
                MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.Stop();
                MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.Hide();

                videoFastBtn.gameObject.SetActive(false);
            }
        }else
        {
            MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.prepareFun = null;
            MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.pauseFun = null;
            MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.endFun = null;
            MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.Stop();
            MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.Hide();
            videoFastBtn.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Prepare callback that Video sets when a new URL is loaded; it starts playback.
    /// </summary>
    private void VideoPrepare(long _frame)
    {
        Debug.Log("VideoPrepare !!!");

        MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.Play();
    }
    /// <summary>
    /// Pause callback for pause-mode videos. It resumes the music that Video paused, then either
    /// shows the choice list hidden by BtnList and runs the guide check, or advances to nextid when
    /// the entry has no choices.
    /// </summary>
    private void VideoPause(long _frame)
    {
        videoFastBtn.gameObject.SetActive(false);

        bgAudio.Play();

        //暂停时处理

        if(stroyData.textselect != null && stroyData.textselect.Count > 0)
        {
            btnList.gameObject.SetActive(true);

            MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
        }else
        {
            MyGirl.sceneMgr.ykq.ui.stroy.NextStroy(stroyData.nextid);
        }
    }
    /// <summary>
    /// End callback for videos without a pause frame: resumes the music and advances to nextid.
    /// </summary>
    private void VideoEnd(long _frame)
    {
        videoFastBtn.gameObject.SetActive(false);

        bgAudio.Play();

        //播放结束
        MyGirl.sceneMgr.ykq.ui.stroy.NextStroy(stroyData.nextid);
    }
    /// <summary> 表现文字 </summary>
    private void Male()
    {
        // Needs a positive textpos and an offset of at least two comma-separated numbers; for
        // example, "120,-40" puts the marker at (120, -40, -2). textpos 2 shows the male marker
        // and 1 the female one, and any other positive value changes neither.
        if (stroyData.textpos > 0 && !string.IsNullOrEmpty(stroyData.textposoffset))
        {
            Debug.Log("Male");

            List<float> vector3List = MyGirl.utilString.CutStringToFloat(stroyData.textposoffset, ',');

            if (stroyData.textpos == 2)
            {
                //男性表现文字
                maleImg.gameObject.SetActive(true);
                famaleImg.gameObject.SetActive(false);

                Color c = maleImg.color;
                c.a = 0f;
                maleImg.color = c;

                maleImg.transform.localPosition = new Vector3(vector3List[0], vector3List[1], GAMEOBJECT_Y);
            }
            else if (stroyData.textpos == 1)
            {
                //女性表现文字
                maleImg.gameObject.SetActive(false);
                famaleImg.gameObject.SetActive(true);

                Color c = famaleImg.color;
                c.a = 0f;
                famaleImg.color = c;

                famaleImg.transform.localPosition = new Vector3(vector3List[0], vector3List[1], GAMEOBJECT_Y);
            }
        }
        else
        {
            famaleImg.gameObject.SetActive(false);
            maleImg.gameObject.SetActive(false);
        }
    }
    /// <summary> 选择按钮 </summary>
    private void BtnList()
    {
        // A choice with an empty func always shows. Otherwise func is analysed, and the choice
        // shows only for an IF or IF_EXPRESSION result that is true; any other result type hides
        // it.
        if (stroyData.textselect != null && stroyData.textselect.Count > 0)
        {
            Debug.Log("BtnList");

            // If the button prefab is missing, no buttons are built, but the list visibility below
            // still applies.
            if (MyGirl.sceneMgr.ykq.resources.stroyDialogueBtn != null)
            {
                // Buttons stack downward from y 0: three 80-high buttons sit at 0, -80 and -160,
                // and count reaches 240. The content is enlarged only if 240 exceeds the captured
                // height, and hidden choices take no space.
                float y = 0f;//第一个按钮Y轴坐标
                float count = 0f;//按钮总高度
                for (int i = 0; i < stroyData.textselect.Count; i++)
                {
                    bool isShowBtn = false;//是否展示当前按钮
                    
                    if(string.IsNullOrEmpty(stroyData.textselect[i].func))
                    {
                        //当前按钮没有 func 判断 直接显示
                        isShowBtn = true;
                    }else
                    {
                        ZL_StringCodeDef.AnalysisResult result = MyGirl.stringCode.Analysis(stroyData.textselect[i].func);
                        if(result.type == ZL_StringCodeDef.AnalysisType.IF ||
                            result.type == ZL_StringCodeDef.AnalysisType.IF_EXPRESSION)
                        {
                            //返回结果为逻辑判断
                            if(result.isTrue)
                            {
                                //逻辑判断结果 条件成立
                                isShowBtn = true;
                            }
                        }
                    }
                    
                    if(isShowBtn)
                    {
                        GameObject btnObj = Object.Instantiate(MyGirl.sceneMgr.ykq.resources.stroyDialogueBtn, btnList.content.transform);
                        btnObj.transform.localScale = Vector3.one;
                        btnObj.transform.localPosition = new Vector3(0f, y, btnList.content.transform.localPosition.z);
                        YKQUiStroyDialogueBtn ykqStroyDialogueBtn = btnObj.GetComponent<YKQUiStroyDialogueBtn>();
                        ykqStroyDialogueBtn.Init();
                        // Each button receives its choice together with the entry's nextid.
                        ykqStroyDialogueBtn.SetData(stroyData.textselect[i], stroyData.nextid);
                        dialogueBtnList.Add(ykqStroyDialogueBtn);

                        y -= ykqStroyDialogueBtn.btnImg.rectTransform.rect.height;
                        count += ykqStroyDialogueBtn.btnImg.rectTransform.rect.height;
                    }
                }

                if(count > scrollContentHeight)
                {
                    btnList.content.sizeDelta = new Vector2(scrollContentWidth, count);
                }
            }

            // For a video with a pause frame, the list stays hidden until VideoPause shows it, and
            // isHideVideo takes the entry's pausehide; otherwise the choices show now and the
            // guide is checked.
            if(!string.IsNullOrEmpty(stroyData.video) && stroyData.endframe > 0)
            {
                isHideVideo = stroyData.pausehide;

                //视频情况 需要视频播放到暂停帧 再显示选项列表
                btnList.gameObject.SetActive(false);
            }else
            {
                btnList.gameObject.SetActive(true);

                MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
            }
        }
        else
        {
            btnList.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 表情
    /// </summary>
    private void Face()
    {
        // Each face entry with a loadable bundle becomes a RawImage under faceBg at its native
        // texture size, placed from its "x,y" offset; entries whose bundle is missing are skipped.
        if (stroyData.face != null && stroyData.face.Count > 0)
        {
            if(faceBg != null)
            {
                if(MyGirl.sceneMgr.ykq.resources.rawImgObj != null)
                {
                    Debug.Log("Face");

                    for (int i = 0; i < stroyData.face.Count; i++)
                    {
                        AssetBundle ab = MyGirl.resourcesMgr.load.GetResources(stroyData.face[i].name);
                        if (ab != null)
                        {
                            GameObject obj = Object.Instantiate(MyGirl.sceneMgr.ykq.resources.rawImgObj, faceBg.transform);
                            obj.transform.localScale = Vector3.one;

                            RawImage img = obj.GetComponent<RawImage>();
                            img.texture = ab.LoadAsset<Texture>(stroyData.face[i].name);

                            List<float> vector3List = MyGirl.utilString.CutStringToFloat(stroyData.face[i].offset, ',');
                            img.SetNativeSize();
                            img.transform.localPosition = new Vector3(vector3List[0], vector3List[1], GAMEOBJECT_Y);

                            // mask tints the face gray, and only the alpha is zeroed afterwards,
                            // so the gray RGB survives FadeInImmediately.
                            if (stroyData.face[i].mask)
                            {
                                img.color = Color.gray;
                            }
                            
                            Color c =img.color;
                            c.a = 0f;
                            img.color = c;

                            faceImgList.Add(img);
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// 名称
    /// </summary>
    private void Name()
    {
        // Needs both a name and a namepos. Colour tags are stripped from the name, and namecolor
        // becomes the text colour, with alpha 0 until FadeInImmediately.
        if (!string.IsNullOrEmpty(stroyData.name) && !string.IsNullOrEmpty(stroyData.namepos))
        {
            Debug.Log("Name ： " + stroyData.namepos);

            nameImg.gameObject.SetActive(true);
            Color c = nameImg.color;
            c.a = 0f;
            nameImg.color = c;

            nameText.text = MyGirl.utilString.DelRichTextColor(stroyData.name);
            c = MyGirl.utilString.StringToColor(stroyData.namecolor);
            c.a = 0f;
            nameText.color = c;

            List<float> vector3List = MyGirl.utilString.CutStringToFloat(stroyData.namepos, ',');
            nameImg.transform.localPosition = new Vector3(vector3List[0], vector3List[1], GAMEOBJECT_Y);
        }
        else
        {
            nameImg.gameObject.SetActive(false);
            nameText.text = "";
        }
    }
    /// <summary> 剧情背景 </summary>
    private void StroyBg()
    {
        // The texture goes onto the story owner's bgImg. A missing bundle keeps the previous
        // texture, while an empty bg hides it and clears it.
        if (!string.IsNullOrEmpty(stroyData.bg))
        {
            Debug.Log("StroyBg : " + stroyData.bg);

            AssetBundle ab = MyGirl.resourcesMgr.load.GetResources(stroyData.bg);
            if (ab != null)
            {
                MyGirl.sceneMgr.ykq.ui.stroy.bgImg.texture = ab.LoadAsset<Texture>(stroyData.bg);
                MyGirl.sceneMgr.ykq.ui.stroy.bgImg.SetNativeSize();
                MyGirl.sceneMgr.ykq.ui.stroy.bgImg.gameObject.SetActive(true);
            }
        }
        else
        {
            MyGirl.sceneMgr.ykq.ui.stroy.bgImg.gameObject.SetActive(false);
            MyGirl.sceneMgr.ykq.ui.stroy.bgImg.texture = null;
        }
    }
    private void DialogueBg()
    {
        // textmask both shows this box and, in ContentText, switches the text to typewriter mode.
        if (stroyData.textmask)
        {
            Debug.Log("DialogueBg");

            bg.gameObject.SetActive(true);
        }
        else
        {
            bg.gameObject.SetActive(false);
        }
    }
    /// <summary> 剧情文本 </summary>
    private void ContentText()
    {
        // Needs both text and a textoffset; otherwise the text is emptied and the outline
        // disabled.
        if (!string.IsNullOrEmpty(stroyData.text) && !string.IsNullOrEmpty(stroyData.textoffset))
        {
            Debug.Log("ContentText");

            // Coloured rich text is flattened: the tag's colour is applied to the whole Text and
            // only the inner characters are stored, so the typewriter never appends raw tag
            // characters.
            if (MyGirl.utilString.IsRichTextColor(stroyData.text))
            {
                //富文本 带颜色

                //剥离出富文本 文本内容
                stroyContentString = MyGirl.utilString.DelRichTextColor(stroyData.text);
                //获取富文本颜色
                Color textColor = MyGirl.utilString.GetRichTextColor(stroyData.text);
                textColor.a = 0f;
                contentText.color = textColor;
            }else
            {
                //非富文本 文本内容
                stroyContentString = stroyData.text;

                //文本UI颜色
                Color textColor = new Color(contentTextColor.r, contentTextColor.g, contentTextColor.b, 0f);
                contentText.color = textColor;
            }

            // Without textmask the full text appears at once; with it, printing starts at
            // Time.time and Run appends one character per printContentTime.
            if (!stroyData.textmask)
            {
                //立即显示 对话文本内容
                isPrintContent = false;
                contentText.text = stroyContentString;
            }else
            {
                contentText.text = "";//清空
                printContentIndex = 0;
                if (!string.IsNullOrEmpty(stroyContentString) && stroyContentString.Length > 0)
                {
                    //开启 对话文本内容 普通打印
                    isPrintContent = true;
                    startPrintContentTime = Time.time;
                }
                else
                {
                    isPrintContent = false;
                    startPrintContentTime = 0f;
                }
            }

            List<float> vector3List = MyGirl.utilString.CutStringToFloat(stroyData.textoffset, ',');
            contentText.transform.localPosition = new Vector3(vector3List[0], vector3List[1], GAMEOBJECT_Y);

            if (stroyData.textoutline)
            {
                contentOutline.enabled = true;
                if (!string.IsNullOrEmpty(stroyData.textoutlinecolor))
                {
                    contentOutline.effectColor = MyGirl.utilString.StringToColor(stroyData.textoutlinecolor);
                }
            }
            else
            {
                contentOutline.enabled = false;
            }

            // Values other than 0, 1 and 2 keep the alignment already set on the Text.
            if (stroyData.textalignment == 1)
            {
                //文本-居左
                contentText.alignment = TextAnchor.MiddleLeft;
            }
            else if (stroyData.textalignment == 2)
            {
                //文本-居右
                contentText.alignment = TextAnchor.MiddleRight;
            }
            else if (stroyData.textalignment == 0)
            {
                //文本-居中
                contentText.alignment = TextAnchor.MiddleCenter;
            }
        }
        else
        {
            contentText.text = "";
            contentOutline.enabled = false;
        }
    }
    /// <summary>
    /// 文本内容 普通打印 结束
    /// </summary>
    private void ContentTextPrintFinish()
    {
        // Shared by Run and BtnClick: it stops the typewriter and shows the whole string, and the
        // caller decides whether to run the guide check.
        isPrintContent = false;
        startPrintContentTime = 0f;
        printContentIndex = 0;

        contentText.text = stroyContentString;
    }
    /// <summary>
    /// 获取对话按钮列表
    /// </summary>
    /// <returns></returns>
    public List<YKQUiStroyDialogueBtn> GetDialogueBtnList()
    {
        // Returns the live list, so the next Clear empties it in place.
        return dialogueBtnList;
    }
    /// <summary>
    /// 是否存在视频
    /// </summary>
    /// <returns></returns>
    public bool IsHavenVideo()
    {
        // Needs a current entry, because Clear sets stroyData to null.
        if(!string.IsNullOrEmpty(stroyData.video))
        {
            return true;
        }
        return false;
    }
}
