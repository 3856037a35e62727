/*
 * Plays story dialogues from the story config inside a phone-style chat view. StartChat(id, type)
 * loads a story's dialogue rows, checks whether their video, audio and picture resources need
 * downloading, and if so downloads them before StartChat() shows the first row. NextStroy moves on
 * by dialogue ID and records each shown ID in dialogueIDList. ID -1 ends the story: it resumes the
 * music and sends that list with the finish command chosen by commandType. RecordChat replays
 * chosen rows of an earlier story. The role-data copy is opened at the start and closed with
 * EndData on every advance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;

public class YKQUiPhone : MonoBehaviour
{
    public YKQUiPhoneChat chat;

    public Button backBtn;

    /// <summary>
    /// 聊天状态 1、日常剧情 2、剧情线
    /// </summary>
    public enum CommandType
    {
        NULL = 0,
        STROY = 1,
        STROY_LINE = 2,
    }
    /// <summary>
    /// Set by StartChat(id, type); it decides which finish command NextStroy sends, and is reset to
    /// NULL after ending.
    /// </summary>
    CommandType commandType;

    public Button audioSpeedBtn;

    //当前剧情ID
    private int currentStroyID;

    //对话表数据
    private ConfigDefYKQ.YKQStory[] stroyDataList;

    //资源检测
    private YKQUiStroyCheck stroyCheck;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        stroyCheck = new YKQUiStroyCheck();
        stroyCheck.Init();

        chat.Init();

        backBtn.onClick.AddListener(BackBtnClick);
        audioSpeedBtn.onClick.AddListener(AudioSpeedBtnClick);
        // The audio speed button is visible only when the game list reports test objects should be
        // shown.
        audioSpeedBtn.gameObject.SetActive(MyGirl.dataMgr.gameList.IsShowTestObj());

        commandType = CommandType.NULL;
        Hide();
    }

    /// <summary>
    /// 计时器
    /// </summary>
    /// <param name="_time"></param>
    public void Run(float _time)
    {
        // Forwards the frame time to the chat view.
        if (chat != null)
        {
            chat.Run(_time);
        }
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(transform, 0.0f);
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();
        Clear();
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Leaves without sending any finish command: it clears the state, resumes the music and hides
    /// the view.
    /// </summary>
    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        Clear();
        MyGirl.sound.PlayBgMusic();

        Hide();
    }

    private void AudioSpeedBtnClick()
    {
        chat.AudioSpeed();
    }


    public void UpdateUi()
    {

    }

    public void Clear()
    {
        currentStroyID = 0;
        // Resets the story ID and the visited-ID list along with the chat view; Show calls this on
        // every open.
        dialogueIDList.Clear();
        chat.Clear();
    }
    #region  StroyRecord

    //查看剧情记录
    public void RecordChat(int _stroyID, List<int> selectList)
    {
        //清理数据
        chat.Clear();
        dialogueIDList.Clear();

        //设置事件数据
        MyGirl.sceneMgr.ykq.ui.settlement.SetEventData(_stroyID);

        //背景音乐暂停
        MyGirl.sound.PauseBgMusic();

        //复制数据
        MyGirl.sceneMgr.ykq.data.roleCopy.CopyData();

        //对话表数据-同一段对白的ID是相同的
        stroyDataList = MyGirl.configMgr.ykq.GetStroyInfo(_stroyID.ToString());
    
        // Adds rows in the order of selectList. Every row whose id matches a selected ID is added,
        // so rows sharing an ID all appear, and IDs not found in the story are skipped.
        if(stroyDataList != null && stroyDataList.Length > 0)
        {
            if(selectList != null)
            {
                for(int i = 0; i< selectList.Count; i++ )
                {
                    for (int ds =0; ds < stroyDataList.Length; ds++)
                    {
                        if(stroyDataList[ds].id == selectList[i])
                        {
                            chat.SetRecordData(stroyDataList[ds]);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 开始聊天
    /// </summary>
    /// <param name="_stroyID">剧情ID</param>
    /// <param name="_commandType">聊天状态类型</param>
    public void StartChat(int _stroyID, CommandType _commandType)
    {
        // If the story has no rows, this records the type, clears and pauses, but starts no chat.
        commandType = _commandType;

        //清理数据
        chat.Clear();
        dialogueIDList.Clear();

        //设置事件数据
        MyGirl.sceneMgr.ykq.ui.settlement.SetEventData(_stroyID);

        //背景音乐暂停
        MyGirl.sound.PauseBgMusic();

        //复制数据
        MyGirl.sceneMgr.ykq.data.roleCopy.CopyData();

        //当前剧情ID
        currentStroyID = _stroyID;
        //对话表数据-同一段对白的ID是相同的
        stroyDataList = MyGirl.configMgr.ykq.GetStroyInfo(currentStroyID.ToString());

        //对白表
        if (stroyDataList != null && stroyDataList.Length > 0)
        {
            //检测是否需要缓冲资源
            stroyCheck.CheckResList(stroyDataList);
            // Lists of the resources the story needs that the check found.
            List<string> downloadVideoNameList = stroyCheck.GetVideoList();
            List<string> downloadAudioNameList = stroyCheck.GetAudioList();
            List<string> downloadPictureNameList = stroyCheck.GetPictureList();

            //判断Loading资源是否下载
            if (MyGirl.loadingMgr.loadingRes.IsLoadingRes(downloadVideoNameList, downloadAudioNameList, downloadPictureNameList))
            {
                // On a local-area network, or while the guide is running, the download starts
                // straight away. Otherwise a tip with the download size appears, and LoadingRes
                // runs only when its OK button is pressed.
                if (MyGirl.utilNet.GetState() == NetworkReachability.ReachableViaLocalAreaNetwork ||
                    MyGirl.sceneMgr.ykq.ui.guide.IsGuideNow())
                {
                    LoadingRes();
                }
                else
                {
                    //网络判断
                    float dSize = MyGirl.loadingMgr.loadingRes.GetDownloadResSize();
                    // With a size of zero or less, no tip opens and the chat does not start from
                    // this call.
                    if (dSize > 0)
                    {
                        List<string> sizeList = new List<string>();
                        sizeList.Add(dSize.ToString());
                        MyGirl.sceneMgr.tip.OpenTip1(MyGirl.language.General(2, sizeList), true);
                        MyGirl.sceneMgr.tip.okBtnClickFun = LoadingRes;
                    }
                }
            }
            else
            {
                //开始聊天
                StartChat();
            }
        }
    }

    /// <summary>
    /// Runs later, as a callback, so it redoes the resource check, then sets the completion and
    /// failure callbacks before StartLoading.
    /// </summary>
    private void LoadingRes()
    {
        //检测是否需要缓冲资源
        stroyCheck.CheckResList(stroyDataList);
        List<string> downloadVideoNameList = stroyCheck.GetVideoList();
        List<string> downloadAudioNameList = stroyCheck.GetAudioList();
        List<string> downloadPictureNameList = stroyCheck.GetPictureList();

        MyGirl.sceneMgr.ykq.ui.loading.loadingComplete = LoadingResComplete;
        MyGirl.sceneMgr.ykq.ui.loading.loadingFail = LoadingResFail;
        MyGirl.sceneMgr.ykq.ui.loading.StartLoading(downloadVideoNameList, downloadAudioNameList, downloadPictureNameList);
    }

    private void LoadingResComplete()
    {
        //开始聊天
        StartChat();
    }

    /// <summary>
    /// On a failed download, only an error tip is shown and the chat is not started.
    /// </summary>
    private void LoadingResFail()
    {
        MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.General(15), true);
    }

    /// <summary>
    /// 开始聊天
    /// </summary>
    public void StartChat()
    {
        //显示聊天框界面
        Show();

        // Show clears dialogueIDList and currentStroyID through Clear, so the first row's ID must
        // be recorded after it, as done here.
        Debug.Log("Dialogue ID : " + stroyDataList[0].id);
        dialogueIDList.Add(stroyDataList[0].id);
        //设置剧情显示
        chat.SetData(stroyDataList[0]);
    }
    /// <summary>
    /// Each step first commits the role-data copy with EndData. ID -1 ends the story. Any other ID
    /// shows the first row with that id; an ID not in the story shows nothing new.
    /// </summary>
    public void NextStroy(int _dialogueID)
    {
        Debug.Log("NextStroy 1 dialogueID : " + _dialogueID);

        //提交数据
        MyGirl.sceneMgr.ykq.data.roleCopy.EndData();

        if (_dialogueID == -1)
        {
            //结束对话
            Debug.Log("last id : " + _dialogueID);

            //播放背景音乐
            MyGirl.sound.PlayBgMusic();

            if (commandType == CommandType.STROY)
            {
                // A daily story reports the current calendar event's ID, day and start time
                // together with the visited IDs.
                YKQDataCalendarCurrentEvent currentEvent = MyGirl.sceneMgr.ykq.data.calendar.GetCurrentEvent();
                MyGirl.commandMgr.ykq.EventFinish(currentEvent.eventID, currentEvent.day, currentEvent.startTime, dialogueIDList);
            }
            else if (commandType == CommandType.STROY_LINE)
            {
                MyGirl.commandMgr.ykq.DailyStroyLineFinish(MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventID(), dialogueIDList, 0, 0);
            }

            // The type is reset before Clear and Hide, so a later NextStroy(-1) sends no finish
            // command.
            commandType = CommandType.NULL;

            Clear();
            Hide();
        }
        else
        {
            if (stroyDataList != null &&
            stroyDataList.Length > 0)
            {
                for (int i = 0; i < stroyDataList.Length; i++)
                {
                    if (stroyDataList[i].id == _dialogueID)
                    {
                        Debug.Log("Next id : " + _dialogueID);
                        dialogueIDList.Add(_dialogueID);
                        chat.SetData(stroyDataList[i]);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Tries _dialogueID first and falls back to NextStroy(_nextID), which calls EndData a second
    /// time. For example, 5 not found with _nextID -1 ends the story.
    /// </summary>
    public void NextStroy(int _dialogueID, int _nextID)
    {
        Debug.Log("NextStroy 2 dialogueID : " + _dialogueID + "  " + _nextID);
        //结算数据
        MyGirl.sceneMgr.ykq.data.roleCopy.EndData();

        if (stroyDataList != null &&
            stroyDataList.Length > 0)
        {
            for (int i = 0; i < stroyDataList.Length; i++)
            {
                if (stroyDataList[i].id == _dialogueID)
                {
                    Debug.Log("Next id : " + _dialogueID);
                    dialogueIDList.Add(_dialogueID);
                    chat.SetData(stroyDataList[i]);
                    return;
                }
            }

            NextStroy(_nextID);
        }
    }

    /// <summary>
    /// IDs of the shown rows, in order, sent with the finish commands. Clear, RecordChat and
    /// StartChat(id, type) empty it.
    /// </summary>
    private List<int> dialogueIDList = new List<int>();
    #endregion

}
