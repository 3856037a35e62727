/*
 * Plays a story as a chain of dialogue rows taken from config. The public StartStroy resets state,
 * snapshots role data, gathers the story's resources through YKQUiStroyCheck and, if any still
 * need loading, loads them first. The private StartStroy then shows the panel, creates a video
 * player and shows the first row. NextStroy moves on by dialogue ID and records each shown ID. An
 * ID of -1 tears the scene down, restores the music and reports the recorded IDs through the
 * finish command that matches commandType.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class YKQUiStroy : MonoBehaviour
{
    public YKQUiStroyDialogue dialogue;
    public RawImage bgImg;
    public MyRawImgVideoPlayer myVideoPlayer;

    /// <summary>
    /// IDs of the rows shown, in order; this list is sent with the finish command.
    /// </summary>
    private List<int> dialogueIDList = new List<int>();

    public enum CommandType
    {
        NULL,
        STROY,
        STROY_LINE,
    }

    /// <summary>
    /// Picks the finish command sent when NextStroy receives -1, and is reset to NULL afterwards.
    /// </summary>
    private CommandType commandType = CommandType.NULL;

    private const float VIDEO_PLAYER_Y = -1;

    private int currentStroyID;

    /// <summary>
    /// Rows of the current story; the first row is the one shown first.
    /// </summary>
    private ConfigDefYKQ.YKQStory[] stroyDataList;

     //动画资源校验模块
    private YKQUiStroyCheck stroyCheck;
    public void Init()
    {
        stroyCheck = new YKQUiStroyCheck();
        stroyCheck.Init();
        dialogue.Init();
        commandType = CommandType.NULL;
        Hide();
       
    }

    /// <summary>
    /// Hands the frame time to the dialogue, which does the per-frame work.
    /// </summary>
    public void Run(float _time)
    {
        if (dialogue != null)
        {
            dialogue.Run(_time);
        }
    }

    public void Show()
    {
        // Hands this panel's transform to the prize tip and clears the tip before the panel
        // becomes visible.
        MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(transform, -2f);
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();
        gameObject.SetActive(true);

    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void UpdateUi()
    {
        dialogue.UpdateUi();
    }

    public void EndStroy()
    {

    }

    public void StartStroy(int _stroyID, CommandType _commandType)
    {
        Debug.Log("StartStroy : " + _stroyID);
        commandType = _commandType;
        // Clears the previous story's rows and IDs before anything can fail, so an empty or
        // missing story leaves no stale data behind.
        stroyDataList = null;
        dialogueIDList.Clear();

        //跳过动画的时候终止已经在记录的特效
        if (MyGirl.sceneMgr.ykq.ui.stroyLine.gameObject.activeSelf)
        {
            MyGirl.sceneMgr.ykq.ui.stroyLine.HideAllEffect();
        }
        //对话结束后，领取奖励并展示动画，展示动画前设置展示动画的ID
        MyGirl.sceneMgr.ykq.ui.settlement.SetEventData(_stroyID);
        MyGirl.sound.PauseBgMusic();
        bgImg.texture = null;
        bgImg.gameObject.SetActive(false);
        currentStroyID = _stroyID;
        // Role data is snapshotted here, and each NextStroy call passes the current state to
        // EndData.
        MyGirl.sceneMgr.ykq.data.roleCopy.CopyData();
        dialogue.StartDialogue();
        dialogue.Clear();
        dialogue.Hide();

        // Stories are looked up by the text form of their ID; a null or empty result ends the call
        // after the reset above, and nothing is shown.
        stroyDataList = MyGirl.configMgr.ykq.GetStroyInfo(currentStroyID.ToString());
        if (stroyDataList != null && stroyDataList.Length > 0)
        {
            stroyCheck.CheckResList(stroyDataList);
            List<string> videoList = stroyCheck.GetVideoList();
            List<string> audioList = stroyCheck.GetAudioList();
            List<string> pictureList = stroyCheck.GetPictureList();
            // When loading is required, it starts at once on a local network or during the guide;
            // otherwise the player is asked first, with the download size in the tip.
            if (MyGirl.loadingMgr.loadingRes.IsLoadingRes(videoList, audioList, pictureList))
            {
                
                if (MyGirl.utilNet.GetState() == NetworkReachability.ReachableViaLocalAreaNetwork || MyGirl.sceneMgr.ykq.ui.guide.IsGuideNow())
                {
                    LoadingRes();
                }
                else
                {
                    float size = MyGirl.loadingMgr.loadingRes.GetDownloadResSize();
                    // If the size is not positive, no tip opens and the story is not started from
                    // this branch.
                    if (size > 0)
                    {
                        List<string> str = new List<string>();
                        str.Add(size.ToString());
                        MyGirl.sceneMgr.tip.OpenTip1(MyGirl.language.General(2, str), true);
                        // Confirming the tip starts the same loading path as the local network
                        // case.
                        MyGirl.sceneMgr.tip.okBtnClickFun = LoadingRes;
                    }
                }
            }
            else
            {
                StartStroy();
            }
        }
    }

    private void LoadingRes()
    {
        // The resources are gathered again so that this callback, which may run later from the
        // tip, uses the current rows.
        stroyCheck.CheckResList(stroyDataList);
        List<string> videoList = stroyCheck.GetVideoList();
        List<string> audioList = stroyCheck.GetAudioList();
        List<string> pictureList = stroyCheck.GetPictureList();
        // Callbacks are set before StartLoading, so success continues into the private StartStroy
        // and failure only shows a message.
        MyGirl.sceneMgr.ykq.ui.loading.loadingComplete = LoadingResComplete;
        MyGirl.sceneMgr.ykq.ui.loading.loadingFail = LoadingResFail;
        MyGirl.sceneMgr.ykq.ui.loading.StartLoading(videoList, audioList, pictureList);
    }

    private void LoadingResComplete()
    {
        StartStroy();
    }

    private void LoadingResFail()
    {
        MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.General(15), true);
    }
    private void StartStroy()
    {
        Show();
        if (MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj != null && MyGirl.resourcesMgr.lab.canvasScaler != null)
        {
            // A fresh player is created for each story and destroyed when NextStroy receives -1.
            GameObject playerObj = GameObject.Instantiate(MyGirl.resourcesMgr.lab.myRawImgVideoPlayerObj, transform);
            playerObj.transform.localScale = Vector3.one;
            playerObj.transform.localPosition = new Vector3(0, 0, 0);
            playerObj.transform.SetSiblingIndex(0);
            // Setting sibling index 0 twice leaves bgImg first and the player second, so the
            // background draws behind the video and the video behind the dialogue.
            bgImg.transform.SetSiblingIndex(0);
            myVideoPlayer = playerObj.GetComponent<MyRawImgVideoPlayer>();
            myVideoPlayer.Init(VideoSource.Url);
            myVideoPlayer.pauseFun = null;
            myVideoPlayer.Stop();
            myVideoPlayer.Hide();

        }




        Debug.Log("Dialogue ID : " + stroyDataList[0].id);

        // The first row is recorded here; later rows are recorded by NextStroy.
        dialogueIDList.Add(stroyDataList[0].id);
        dialogue.SetData(stroyDataList[0]);
        dialogue.Show();
    }

    public void NextStroy(int _dialogueID)
    {
        Debug.Log("NextStroy 1 dialogueID : " + _dialogueID);
        MyGirl.sceneMgr.ykq.data.roleCopy.EndData();
        // -1 ends the story: the player is destroyed, the panel is hidden and the music resumes
        // before the finish command is sent.
        if (_dialogueID == -1)
        {
            Debug.Log("last id : " + _dialogueID);
            if (myVideoPlayer != null)
            {
                DestroyImmediate(myVideoPlayer.gameObject);
                myVideoPlayer = null;
            }


            bgImg.gameObject.SetActive(false);
            dialogue.EndDialogue();
            dialogue.Hide();
            Hide();

            MyGirl.sound.PlayBgMusic();        
            if (commandType == CommandType.STROY)
            {
                YKQDataCalendarCurrentEvent currentEvent = MyGirl.sceneMgr.ykq.data.calendar.GetCurrentEvent();
                // A calendar event reports its event ID, day and start time from the current
                // calendar event, together with the shown row IDs.
                MyGirl.commandMgr.ykq.EventFinish(currentEvent.eventID, currentEvent.day, currentEvent.startTime, dialogueIDList);
            }
            else if (commandType == CommandType.STROY_LINE)
            {
                MyGirl.commandMgr.ykq.DailyStroyLineFinish(currentStroyID, dialogueIDList, 0, 0);
            }
            commandType = CommandType.NULL;




        }
        else
        {
            if (stroyDataList != null && stroyDataList.Length > 0)
            {
                // Linear search by row ID; an ID not among the rows changes nothing on screen.
                for (int i = 0; i < stroyDataList.Length; i++)
                {
                    if (stroyDataList[i].id == _dialogueID)
                    {
                        Debug.Log("Next id : " + _dialogueID);
                        dialogueIDList.Add(_dialogueID);
                        bgImg.gameObject.SetActive(false);
                        // Relies on myVideoPlayer, which the private StartStroy creates when the
                        // story is first shown.
                        myVideoPlayer.pauseFun = null;
                        if (dialogue.IsHideVideo())
                        {
                            myVideoPlayer.Hide();
                        }
                        dialogue.Clear();
                        dialogue.SetData(stroyDataList[i]);
                        break;
                    }
                }
            }
        }





    }

    /// <summary>
    /// If _dialogueID is among the rows, that row is shown; otherwise this falls back to
    /// NextStroy(_nextID), which may end the story when _nextID is -1.
    /// </summary>
    public void NextStroy(int _dialogueID, int _nextID)
    {
        Debug.Log("NextStroy 2 dialogueID : " + _dialogueID + "  " + _nextID);

        MyGirl.sceneMgr.ykq.data.roleCopy.EndData();

        dialogueIDList.Add(_dialogueID);


        if (stroyDataList != null && stroyDataList.Length > 0)
        {
            for (int i = 0; i < stroyDataList.Length; i++)
            {
                if (stroyDataList[i].id == _dialogueID)
                {
                    Debug.Log("Next id : " + _dialogueID);
                    dialogueIDList.Add(_dialogueID);
                    bgImg.gameObject.SetActive(false);
                    myVideoPlayer.pauseFun = null;
                    if (dialogue.IsHideVideo())
                    {
                        myVideoPlayer.Hide();
                    }
                    dialogue.Clear();
                    dialogue.SetData(stroyDataList[i]);
                    return;
                }
            }

            NextStroy(_nextID);
        }
    }

    public int GetCurrentStroyID()
    {
        return currentStroyID;
    }

}
