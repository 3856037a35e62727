/*
 * Draws and advances the chat. SetData takes one story row and does one of two things. It may
 * place a bubble at the player's x (textpos 2) or the girl's x (textpos 1). Otherwise it builds
 * option buttons from the row's choices. Player lines start a random 1–2 second timer. Girl lines
 * play their voice and advance when it stops, or use the timer when there is no voice. Run checks
 * both each frame and calls weiXin.NextStroy with the row's nextid. Option clicks are stored
 * through SelectBtnClick and handed to the panel's send field. Bubble layout is tracked with a
 * downward cursor and a running height, and Clear restores the content sizes and positions
 * captured in Init.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//微聊聊天部分
public class YKQUiWeiXinChat : MonoBehaviour
{
    public ScrollRect chatList;
    public ScrollRect btnList;

    private List<YKQUiWeiXinSelectBtn> selectBtnList = new List<YKQUiWeiXinSelectBtn>();

    /// <summary>
    /// Local x positions of girl and player bubbles inside the chat content. CHAT_SPACE_Y is the
    /// vertical gap between bubbles.
    /// </summary>
    const float GIRL_CHAT_X = 115;
    const float MY_CHAT_X = 540;
    const float CHAT_SPACE_Y = 50;

    /// <summary>
    /// Original sizes and positions of both scroll contents, captured once in Init and restored by
    /// Clear.
    /// </summary>
    float chatListContentWidth;
    float chatListContentHeight;
    Vector3 chatListPos;
    float btnListContentWidth;
    float btnListContentHeight;
    Vector3 btnListPos;

    ConfigDefYKQ.YKQStory stroyData;
    YKQUiWeiXinChatAudio myAudio;
    bool isPlayAudio = false;
    /// <summary>
    /// Local y where the next bubble is placed. It moves down, toward negative values, after each
    /// bubble.
    /// </summary>
    float chatItemY;
    float chatListHeight;
    ConfigDefYKQ.YKQStoryChooseAnswer dialogueData;
    int nextID;

    List<YKQUiWeiXinChatItem> chatItemList = new List<YKQUiWeiXinChatItem>();//存储显示的聊天,用于记录和清除

    /// <summary>
    /// Time.time when the auto-advance timer started, where 0 means no timer. nextTime is the
    /// random delay between 1 and 2 seconds.
    /// </summary>
    float waitTime;
    const float NEXT_TIME_MIN = 1;
    const float NEXT_TIME_MAX = 2;
    float nextTime;

    public void Init()
    {
        btnList.gameObject.SetActive(false);

        chatListContentWidth = chatList.content.rect.width;
        chatListContentHeight = chatList.content.rect.height;
        chatListPos = this.chatList.content.transform.localPosition;

        btnListContentWidth = btnList.content.rect.width;
        btnListContentHeight = btnList.content.rect.height;
        btnListPos = this.btnList.content.transform.localPosition;

        myAudio = new YKQUiWeiXinChatAudio();
        myAudio.Init( gameObject, false);
    }

    public void Run(float _time)
    {
        // isPlayAudio is set only in Audio, so replays from a bubble's audio button do not advance
        // the story by themselves.
        if (myAudio != null)
        {
            //声音播放完毕
            if (!myAudio.IsPlaying() && isPlayAudio)
            {
                AudioOver();
            }
        }

        // Example: a timer started at 10.0 with nextTime 1.4 fires on the first Run where _time is
        // at least 11.4.
        if (waitTime > 0 && _time - waitTime >= nextTime)
        {
            // Reset before advancing, because NextStroy can reach SetData and start a new timer
            // that a later reset would wipe out.
            waitTime =  0;

            //时间到，自动点击下一条
            MyGirl.sceneMgr.ykq.ui.weiXin.NextStroy(stroyData.nextid);
        }
    }

    public void Clear()
    {
        isPlayAudio = false;
        chatItemY = 0;
        chatListHeight = 0;
        stroyData = null;
        dialogueData = null;
        nextID = 0;
        waitTime = 0;

        // Bubbles and buttons are destroyed immediately, so the new layout can be built in the
        // same frame.
        for (int i = 0; i < chatItemList.Count; i++)
        {
            DestroyImmediate(chatItemList[i].gameObject);
        }
        chatItemList.Clear();

        for (int i = 0; i < selectBtnList.Count; i++)
        {
            DestroyImmediate(selectBtnList[i].gameObject);
        }
        selectBtnList.Clear();

        chatList.content.transform.localPosition = chatListPos;
        chatList.content.sizeDelta = new Vector2(chatListContentWidth, chatListContentHeight);
        btnList.gameObject.SetActive(false);
        btnList.content.transform.localPosition = btnListPos;
        btnList.content.sizeDelta = new Vector2(btnListContentWidth, btnListContentHeight);

        myAudio.Clear();
    }

    public void SetRecordData(ConfigDefYKQ.YKQStory _stroyData)
    {
        // Record mode places the bubble only, with no role-data session, voice, timer or options.
        this.stroyData = _stroyData;

        if (stroyData.textpos > 0 && !string.IsNullOrEmpty(stroyData.text))
        {
            if (stroyData.textpos == 2)
            {
                MyChat();

            }else if (stroyData.textpos == 1)
            {
                GirlChat();
            }
        }
        //选择按钮不需要
    }

    public void SetData(ConfigDefYKQ.YKQStory _stroyData)
    {
        this.stroyData = _stroyData;

        // Opens a role-data session that the next NextStroy closes with EndData.
        MyGirl.sceneMgr.ykq.data.roleCopy.StartData();

        // A row with text and a textpos above 0 is treated as a message even if it also has
        // choices. Text with a textpos other than 1 or 2 draws nothing and starts no timer.
        if (stroyData.textpos > 0 && !string.IsNullOrEmpty(stroyData.text))
        {
            if (stroyData.textpos == 2)
            {
                MyChat();

                StartWaitNext();//开始计时,到时自动点击下一条聊天
            }
            else if (stroyData.textpos == 1)
            {
                GirlChat();

                Audio();


            }
        }else if (stroyData.textselect != null && stroyData.textselect.Count > 0)
        {
            BtnList();
        }
    }

    //我发出的聊天
    void MyChat()
    {
        if (MyGirl.sceneMgr.ykq.resources.weiXinMyChat != null)
        {
            ChatItem(MyGirl.sceneMgr.ykq.resources.weiXinMyChat,MY_CHAT_X);
        }
    }

    void GirlChat()
    {
        if (MyGirl.sceneMgr.ykq.resources.weiXinGirlChat != null)
        {
            ChatItem(MyGirl.sceneMgr.ykq.resources.weiXinGirlChat,GIRL_CHAT_X);
        }
    }

    void ChatItem(GameObject _chatObj,float _startX)
    {
        GameObject chatItemObj = Instantiate(_chatObj, chatList.content.transform);
        chatItemObj.transform.localScale = Vector3.one;

        YKQUiWeiXinChatItem chatItem = chatItemObj.GetComponent<YKQUiWeiXinChatItem>();
        chatItem.Init();
        chatItemList.Add(chatItem);

        // Line count is the rounded-up character count per line. With width 400 and font size 20,
        // max is 20, so 45 characters give 2 full lines plus 5 left over, which makes 3 lines.
        int max = chatItem.GetTextLineMax();
        int num = stroyData.text.Length/max;
        if (stroyData.text.Length%max > 0)
        {
            num++;
        }
        chatItem.SetLine(num);
        chatItem.SetData(stroyData.text,stroyData.voice,(ulong)stroyData.voicedelay);

        // The bubble sits at the current cursor. The cursor then drops by its height plus the
        // 50-unit gap.
        chatItem.transform.localPosition = new Vector3(_startX,chatItemY,0);

        chatItemY -= chatItem.GetHeight()+CHAT_SPACE_Y;

        //滚动条
        chatListHeight += chatItem.GetHeight()+CHAT_SPACE_Y;
        // Example: with a content height of 1000 and a stacked height of 1150, the content grows
        // to 1150 and shifts up by 150 so the newest bubble stays visible. Later overflows add
        // only the new excess, because the content height has grown too.
        if (chatListHeight > chatList.content.rect.height)
        {
            float add = chatListHeight-chatList.content.rect.height;

            chatList.content.sizeDelta = new Vector2(chatListContentWidth,chatListHeight);
            Vector3 pos = chatList.content.transform.localPosition;
            pos.y += add;
            chatList.content.transform.localPosition = pos;
        }   
    }

    void Audio()
    {
        // The voice is loaded from the bundle that has the same name as the clip. With no voice or
        // no bundle, the row advances by the timer instead.
        if (!string.IsNullOrEmpty(stroyData.voice))
        {
            Debug.Log("Audio : "+ stroyData.voice);
            AssetBundle bundle = MyGirl.resourcesMgr.load.GetResources(stroyData.voice);
            if(bundle != null)
            {
                isPlayAudio = true;
                myAudio.Stop();
                myAudio.SetClip(bundle.LoadAsset<AudioClip>(stroyData.voice),(ulong)stroyData.voicedelay);
                myAudio.Play();
            }else{
                StartWaitNext();//开始计时,到时自动点击下一条聊天
            }
        }else{
            StartWaitNext();//开始计时,到时自动点击下一条聊天
        }
    }

    void AudioOver()
    {
        // Clearing the flag stops Run from firing again, and clearing waitTime stops any pending
        // timer before advancing.
        isPlayAudio = false;
        waitTime = 0;
        myAudio.Stop();

        MyGirl.sceneMgr.ykq.ui.weiXin.NextStroy(stroyData.nextid);//声音播完自动点击下一条聊天
    }

    /// <summary>
    /// Does not set isPlayAudio. If a girl line's voice is still pending, though, the flag stays
    /// true, and the replay's end advances the story.
    /// </summary>
    public void PlayChatAudio(string _audio,ulong _delay)
    {
        if (!string.IsNullOrEmpty(_audio))
        {
            AssetBundle bundle = MyGirl.resourcesMgr.load.GetResources(_audio);
            if(bundle != null)
            {
                myAudio.Stop();
                myAudio.SetClip(bundle.LoadAsset<AudioClip>(_audio),_delay);
                myAudio.Play();
            }
        }
    }

    public void AudioSpeed()
    {
        // Skips straight to the current row's nextid whether or not audio is playing.
        if (myAudio != null)
        {
            AudioOver();
        }
    }

    void BtnList()
    {
        // Old buttons are destroyed and the scroll content is reset before the new choices are
        // built.
        for (int i = 0; i < selectBtnList.Count; i++)
        {
            DestroyImmediate(selectBtnList[i].gameObject);
        }
        selectBtnList.Clear();

        btnList.content.transform.localPosition = btnListPos;
        btnList.content.sizeDelta = new Vector2(btnListContentWidth,btnListContentHeight);

        if (MyGirl.sceneMgr.ykq.resources.weiXinSelectBtn != null)
        {
            float y = 0;
            float height = 0;

            for (int i = 0; i < stroyData.textselect.Count; i++)
            {
                bool isShow = false;
                ZL_StringCodeDef.AnalysisResult result = default;

                // An option with no func always shows. Otherwise it shows only when the func
                // evaluates as an IF or IF_EXPRESSION that is true. Any other result type hides
                // it.
                if (string.IsNullOrEmpty(stroyData.textselect[i].func))
                {
                    isShow = true;
                }else{
                    result = MyGirl.stringCode.Analysis(stroyData.textselect[i].func);
                        
                    if (result.type == ZL_StringCodeDef.AnalysisType.IF || result.type == ZL_StringCodeDef.AnalysisType.IF_EXPRESSION)
                    {
                        if (result.isTrue)
                        {
                            isShow = true;
                        }
                    }
                }

                if (isShow)
                {
                    GameObject selectBtnObj = Instantiate(MyGirl.sceneMgr.ykq.resources.weiXinSelectBtn, btnList.content.transform);
                    selectBtnObj.transform.localScale = Vector3.one;   
                    // Buttons stack downward by each button image's height. The z is taken from
                    // the content's own local z.
                    selectBtnObj.transform.localPosition = new Vector3(0,y,btnList.content.transform.localPosition.z);

                    YKQUiWeiXinSelectBtn selectBtn = selectBtnObj.GetComponent<YKQUiWeiXinSelectBtn>();
                    selectBtn.Init();
                    // Every button gets the row's nextid as the fallback used when the answer id
                    // is not itself a row.
                    selectBtn.SetData(stroyData.textselect[i],stroyData.nextid);
                    selectBtnList.Add(selectBtn);

                    y -= selectBtn.btnImg.rectTransform.rect.height;
                    height += selectBtn.btnImg.rectTransform.rect.height;
                }
            }

            // The content grows only when the buttons' total height is larger than the original
            // height, and it never shrinks below it.
            if (height > btnListContentHeight)
            {
                btnList.content.sizeDelta = new Vector2(btnListContentWidth,height);
            }

            btnList.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Only stores the choice and shows its text in the send field. The story advances when send is
    /// pressed.
    /// </summary>
    public void SelectBtnClick(ConfigDefYKQ.YKQStoryChooseAnswer _dialogueData,int _nextID)
    {
        this.nextID = _nextID;
        this.dialogueData = _dialogueData;

        btnList.gameObject.SetActive(false);

        MyGirl.sceneMgr.ykq.ui.weiXin.ChatSelectBtnCLick(_dialogueData.text);
    }

    public void SendSelect()
    {
        // Same path as the panel's send button: run the answer's result script, then jump by
        // answer id with nextID as the fallback.
        if (dialogueData != null)
        {
            if (!string.IsNullOrEmpty(dialogueData.result))
            {
                MyGirl.stringCode.Analysis(dialogueData.result);
            }
            
            MyGirl.sceneMgr.ykq.ui.weiXin.NextStroy(dialogueData.id,nextID);
        }
    }

    public ConfigDefYKQ.YKQStoryChooseAnswer GetSelectDialogueData()
    {
        return dialogueData;
    }

    public int GetSelectNextID()
    {
        return nextID;
    }

    public bool IsCanOpenBtnList()
    {
        if (stroyData.textselect != null && stroyData.textselect.Count > 0)
        {
            return true;
        }

        return false;
    }

    void StartWaitNext()
    {
        // Sets a random delay between 1 and 2 seconds and stamps the start with Time.time, which
        // Run compares against its _time argument.
        nextTime = Random.Range(NEXT_TIME_MIN, NEXT_TIME_MAX);
        waitTime = Time.time;
    }
}

/// <summary>
/// Wraps an AudioSource added to the given GameObject. The music volume is applied at Init and
/// again on every Play, so volume changes made between lines take effect.
/// </summary>
class YKQUiWeiXinChatAudio
{
    public AudioSource audioSource;
    ulong delay;

    public void Init(GameObject _obj,bool _isLoop)
    {
        if (_obj != null)
        {
            audioSource = _obj.AddComponent<AudioSource>();

            audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
            audioSource.loop = _isLoop;
        }
    }

    public void Clear()
    {
        if (audioSource != null)
        {
            audioSource.Stop();
            audioSource.clip = null;
        }
    }

    /// <summary>
    /// The delay is kept until Play, where AudioSource.Play(ulong) treats it as a sample count.
    /// </summary>
    public void SetClip(AudioClip _clip ,ulong _delay)
    {
        delay = _delay;

        if (audioSource != null)
        {
            audioSource.clip = _clip;
        }
    }

    public void Play()
    {
        if (audioSource != null)
        {
            audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
            audioSource.Play(delay);
        }
    }

    public void Stop()
    {
        if (audioSource != null)
        {
            audioSource.Stop();
        }
    }

    public void Pause()
    {
        if (audioSource != null)
        {
            audioSource.Pause();
        }
    }

    //是否为同名音频
    public bool IsSameAudio(string _name)
    {
        if (audioSource != null && audioSource.clip != null && audioSource.clip.name == _name)
        {
            return true;
        }
        return false;
    }

    public bool IsPlaying()
    {
        return audioSource.isPlaying;
    }
}
