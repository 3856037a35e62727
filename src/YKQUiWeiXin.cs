/*
 * Runs a chat-style story: it loads a story's dialogue rows from config and feeds them one at a
 * time to the chat view. The public StartChat resets state and copies role data. If the story's
 * video, audio or picture resources need loading, it loads them directly on a LAN connection or
 * during the guide. On other connections it first asks the player, showing the download size. Once
 * ready, the private StartChat shows the panel and sends the first row to the chat. The chat then
 * calls NextStroy as lines finish, or the player picks an option and presses send. A dialogue id
 * of -1 ends the story and reports the visited ids to the command manager according to
 * commandType. RecordChat instead redraws only the bubbles of the given row ids, with no timers,
 * audio or options.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

//微聊
public class YKQUiWeiXin : MonoBehaviour
{
    public YKQUiWeiXinChat chat;
    public Button backBtn;
    public Text sendText;

    public Button sendTextBtn;
    public Button sendBtn;
    public Button audioSpeedBtn;

    public enum CommandType
    {
        NULL,
        STROY,
        STROY_LINE,
    }

    /// <summary>
    /// Ids of every row shown, in order. It is passed to the finish command when the story ends.
    /// </summary>
    private List<int> dialogueIDList = new List<int>();

    /// <summary>
    /// Chooses which finish command NextStroy sends on id -1. It is reset to NULL after the report.
    /// </summary>
    CommandType commandType;
    int currentStroyID = 0;
    ConfigDefYKQ.YKQStory[] stroyDataList;
    /// <summary>
    /// Set only by ChatSelectBtnCLick and cleared when sending or reopening the option list. It
    /// gates SendBtnClick, so send does nothing until an option has been picked.
    /// </summary>
    bool isCanSendMsg = false;
    /// <summary>
    /// True while replaying a record. It stops the option list from opening.
    /// </summary>
    bool isRecord;
    YKQUiStroyCheck stroyCheck;
    public void Init()
    {
        stroyCheck = new YKQUiStroyCheck();
        stroyCheck.Init();

        sendText.text = "";
        chat.Init();

        sendTextBtn.onClick.AddListener(SendTextBtnClick);
        sendBtn.onClick.AddListener(SendBtnClick);

        backBtn.onClick.AddListener(BackBtnClick);

        audioSpeedBtn.onClick.AddListener(AudioSpeedBtnClick);
        // The audio-skip button is visible only when the game list says test objects are shown.
        audioSpeedBtn.gameObject.SetActive(MyGirl.dataMgr.gameList.IsShowTestObj());

        commandType = CommandType.NULL;

        // The panel starts hidden and appears only through Show once a chat actually starts.
        Hide();
    }

    public void Run(float _time)
    {
        if (chat != null)
        {
            chat.Run( _time);
        }
    }

    public void Show()
    {
        // Points the prize tip at this panel and clears it before the panel's own state is reset.
        MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(transform);
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();

        Clear();
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    void SendTextBtnClick()
    {
        // Opens the options only when the current row has choices and this is not a replay.
        // Clearing isCanSendMsg forces a fresh pick before the next send.
        if (chat.IsCanOpenBtnList() && !isRecord)
        {
            isCanSendMsg = false;
            MyGirl.sceneMgr.ykq.ui.weiXin.chat.btnList.gameObject.SetActive(true);
        }
    }

    void SendBtnClick()
    {
        // The answer and fallback id come from chat.SelectBtnClick. The answer's result script
        // runs before the jump, so its effects apply before the next row is set.
        if (isCanSendMsg)
        {
            isCanSendMsg = false;

            ConfigDefYKQ.YKQStoryChooseAnswer selectData = chat.GetSelectDialogueData();
            int nextID = chat.GetSelectNextID();

            if (selectData != null)
            {
                sendText.text = "";

                if (!string.IsNullOrEmpty(selectData.result))
                {
                    MyGirl.stringCode.Analysis(selectData.result);
                }

                NextStroy(selectData.id, nextID);
            }
        }
    }

    void BackBtnClick()
    {
        // Leaves without sending any finish command, and restores the background music paused when
        // the chat started.
        Clear();
        MyGirl.sound.PlayBgMusic();
        Hide();
    }

    void AudioSpeedBtnClick()
    {
        chat.AudioSpeed();
    }

    public void UpdateUi()
    {

    }

    public void Clear()
    {
        sendText.text = "";
        currentStroyID = 0;
        dialogueIDList.Clear();
        chat.Clear();
        isCanSendMsg = false;
        isRecord = false;
    }

    public void RecordChat(int _stroyID, List<int> selectList)
    {
        // Rows are drawn in selectList order. For each selected id, every config row with that id
        // is drawn, and ids with no matching row are skipped. If selectList is null nothing is
        // drawn.
        isRecord = true;
        chat.Clear();
        sendText.text = "";
        dialogueIDList.Clear();

        MyGirl.sceneMgr.ykq.ui.settlement.SetEventData(_stroyID);

        MyGirl.sound.PauseBgMusic();

        MyGirl.sceneMgr.ykq.data.roleCopy.CopyData();

        stroyDataList = MyGirl.configMgr.ykq.GetStroyInfo(_stroyID.ToString());
        if (stroyDataList != null && stroyDataList.Length > 0 && selectList != null)
        {
            for (int selectListIndex = 0; selectListIndex < selectList.Count; selectListIndex++)
            {
                for (int stroyListIndex = 0; stroyListIndex < stroyDataList.Length; stroyListIndex++)
                {
                    if (stroyDataList[stroyListIndex].id == selectList[selectListIndex])
                    {
                        // SetRecordData only places the text bubble, so no role-data session,
                        // audio, timer or option list is started.
                        chat.SetRecordData(stroyDataList[stroyListIndex]);
                    }
                }
            }
        }
    }

    public void StartChat(int _stroyID,CommandType _commandType)
    {
        // Each start resets the view and the visited list. It pauses the background music and
        // copies the role data before any row runs.
        commandType = _commandType;
        isRecord = false;
        chat.Clear();
        sendText.text = "";
        dialogueIDList.Clear();

        MyGirl.sceneMgr.ykq.ui.settlement.SetEventData(_stroyID);

        MyGirl.sound.PauseBgMusic();

        MyGirl.sceneMgr.ykq.data.roleCopy.CopyData();

        currentStroyID = _stroyID;
        stroyDataList = MyGirl.configMgr.ykq.GetStroyInfo(currentStroyID.ToString());

        // With no config rows for this id, nothing further happens and the panel stays as it was.
        if (stroyDataList != null && stroyDataList.Length > 0)
        {
            stroyCheck.CheckResList(stroyDataList);
            List<string> videoList = stroyCheck.GetVideoList();
            List<string> audioList = stroyCheck.GetAudioList();
            List<string> pictureList = stroyCheck.GetPictureList();

            if (MyGirl.loadingMgr.loadingRes.IsLoadingRes(videoList, audioList, pictureList))
            {
                // A LAN connection or an active guide skips the size prompt and loads right away.
                if (MyGirl.utilNet.GetState() == NetworkReachability.ReachableViaLocalAreaNetwork || MyGirl.sceneMgr.ykq.ui.guide.IsGuideNow())//wifi或新手引导
                {
                    LoadingRes();

                }else{//数据
                    // On other connections the player confirms first, and the tip's OK button runs
                    // LoadingRes. If the reported size is 0 or less, no prompt appears and the
                    // chat does not start.
                    float resSize = MyGirl.loadingMgr.loadingRes.GetDownloadResSize();
                    if (resSize > 0)
                    {
						List<string> str = new List<string>{resSize.ToString()};
						MyGirl.sceneMgr.tip.OpenTip1(MyGirl.language.General(2, str), true);
                        MyGirl.sceneMgr.tip.okBtnClickFun = LoadingRes;
                    }
                }
            }else{
                StartChat();
            }
        }
    }

    void LoadingRes()
    {
        // The lists are rebuilt here because the ones built in StartChat were locals. This method
        // can run later from the tip callback.
        stroyCheck.CheckResList(stroyDataList);
        List<string> videoList = stroyCheck.GetVideoList();
        List<string> audioList = stroyCheck.GetAudioList();
        List<string> pictureList = stroyCheck.GetPictureList();

        // Callbacks are set before StartLoading so the loader can report completion or failure
        // back to this panel.
        MyGirl.sceneMgr.ykq.ui.loading.loadingComplete = LoadingResComplete;
        MyGirl.sceneMgr.ykq.ui.loading.loadingFail = LoadingResFail;
        MyGirl.sceneMgr.ykq.ui.loading.StartLoading(videoList, audioList, pictureList);
    }

    void LoadingResComplete()
    {
        StartChat();
    }

    void LoadingResFail()
    {
		// On failure only a tip is shown, and the chat does not start.
		MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.General(15,null), true);
    }

    //开始微聊
    void StartChat()
    {
        // Show also calls Clear, which resets the visited list and chat view. The row list and
        // commandType survive, so the first row's id becomes the first entry.
        Show();
        Debug.Log("Dialogue ID : " + stroyDataList[0].id);
        dialogueIDList.Add(stroyDataList[0].id);
        chat.SetData(stroyDataList[0]);
    }

    //下一剧情
    public void NextStroy(int _dialogueID)
    {
        Debug.Log("NextStroy 1 dialogueID : "+ _dialogueID);
        // Closes the role-data session that chat.SetData opened with StartData for the previous
        // row.
        MyGirl.sceneMgr.ykq.data.roleCopy.EndData();

        //界面复原
        if (_dialogueID == -1)
        {
            Debug.Log("last id : "+ _dialogueID);
            // An id of -1 ends the story. The music resumes, the visited ids are reported, and the
            // panel is cleared and hidden.
            MyGirl.sound.PlayBgMusic();
            if (commandType == CommandType.STROY)
            {
                // A calendar event finishes with its event id, day, start time and the visited
                // dialogue ids.
                YKQDataCalendarCurrentEvent currentEvent = MyGirl.sceneMgr.ykq.data.calendar.GetCurrentEvent();
                MyGirl.commandMgr.ykq.EventFinish(currentEvent.eventID, currentEvent.day, currentEvent.startTime, dialogueIDList);

            }else if (commandType == CommandType.STROY_LINE)
            {
                MyGirl.commandMgr.ykq.DailyStroyLineFinish(MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventID(), dialogueIDList);
            }

            commandType = CommandType.NULL;
            Clear();
            Hide();

        }else{
            if (stroyDataList != null && stroyDataList.Length > 0)
            {
                // The first row with a matching id is shown. If no row matches, nothing changes
                // and the chat stays on the current row.
                for (int i = 0; i < stroyDataList.Length; i++)
                {
                    if (stroyDataList[i].id == _dialogueID)
                    {
                        Debug.Log("Next id : "+ _dialogueID);

                        dialogueIDList.Add(_dialogueID);
                        chat.SetData(stroyDataList[i]);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Tries the chosen answer's id as a row id first. Only if no row has that id does it fall back
    /// to _nextID through NextStroy(int), so a fallback of -1 ends the story. For example, answer
    /// id 305 with no such row and _nextID -1 finishes the event.
    /// </summary>
    public void NextStroy(int _dialogueID,int _nextID)
    {
        Debug.Log("NextStroy 2 dialogueID : "+ _dialogueID+"  "+_nextID);

        MyGirl.sceneMgr.ykq.data.roleCopy.EndData();

        if (stroyDataList != null && stroyDataList.Length > 0)
        {
            for (int i = 0; i < stroyDataList.Length; i++)
            {
                if (stroyDataList[i].id == _dialogueID)
                {
                    Debug.Log("Next id : "+ _dialogueID);

                    dialogueIDList.Add(_dialogueID);
                    chat.SetData(stroyDataList[i]);
                    return;
                }
            }

            NextStroy(_nextID);
        }
    }

    /// <summary>
    /// Called from chat.SelectBtnClick. It shows the picked text in the input and allows the next
    /// send.
    /// </summary>
    public void ChatSelectBtnCLick(string _text)
    {
        isCanSendMsg = true;
        sendText.text = _text;
    }

}
