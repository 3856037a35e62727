/*
 * Advances one chat conversation through its story config entries, using a small wait state
 * machine. A step whose wechatwait is above MIN_WAIT_TIME is timed outside the item:
 * WeiXinTimeStart is sent, and StartTime or EndTime later set a COMMAND wait. A smaller value
 * starts a local SELF wait of MIN_WAIT_TIME seconds. When Run finds a wait has elapsed, a COMMAND
 * wait reports WeiXinTimeEnd and a SELF wait calls Chat. Chat records the step and advances on its
 * own unless the step offers choices. A nextid of -1 finishes the conversation.
 */
using UnityEngine;

public class YJStroyMessageWeiXinItem
{
    /// <summary>
    /// NULL means no wait is running; SELF is a local wait that ends in Chat; COMMAND is a wait
    /// that ends by reporting WeiXinTimeEnd.
    /// </summary>
    private enum WaitType
    {
        NULL,
        SELF,    //自身
        COMMAND, //指令
    }
    private int girlID;
    private int eventID;
    private int stroyID;

    private WaitType waitType;
    /// <summary>
    /// Time.time at the moment the current wait began.
    /// </summary>
    private float startWaitTime;
    private int waitTime;
    /// <summary>
    /// Threshold in seconds between local and external timing, and also the length of every local
    /// wait.
    /// </summary>
    private const int MIN_WAIT_TIME = 1;


    /// <summary>
    /// Current step; while it is null, every public method does nothing.
    /// </summary>
    private ConfigDefYJ.YJStory stroyData;
    public void Init(int _girlID, int _eventID, int _stroyID, int _step, bool _isNew)
    {
        girlID = _girlID;
        eventID = _eventID;
        stroyID = _stroyID;

        //等待类型
        waitType = WaitType.NULL;
        startWaitTime = 0;
        waitTime = 0;

        // If no entry matches _step, stroyData stays null and the item stays inactive.
        ConfigDefYJ.YJStory[] _storyList = MyGirl.configMgr.yj.GetStroyInfo(stroyID.ToString());
        if (_storyList != null)
        {
            for (int i = 0; i < _storyList.Length; i++)
            {
                if (_storyList[i].id == _step)
                {
                    stroyData = _storyList[i];
                    break;
                }
            }

            if (stroyData != null)
            {
                if (_isNew)
                {
                    CheckStep();
                }
                else
                {
                    //步骤时间
                    if (stroyData.textselect == null || stroyData.textselect.Count <= 0)
                    {
                        //大于1秒,延迟广播
                        if (stroyData.wechatwait > MIN_WAIT_TIME)
                        {
                            // A resumed step with a long wait reports its time end at once instead
                            // of waiting again; for example, wechatwait 5 reports now, while
                            // wechatwait 1 waits 1 s locally and then chats. A resumed choice step
                            // sets no wait.
                            MyGirl.commandMgr.yj.WeiXinTimeEnd(girlID, eventID, stroyID, stroyData.id);
                        }
                        else  //小于等于1秒,直接聊天
                        {
                            waitType = WaitType.SELF;
                            startWaitTime = Time.time;
                            waitTime = MIN_WAIT_TIME;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 检测步骤
    /// </summary>
    private void CheckStep()
    {
        if (stroyData != null)
        {
            // Clears any earlier wait so a finished step cannot fire again.
            waitType = WaitType.NULL;

            //等待时间(大于1开始计算)
            if (stroyData.wechatwait > MIN_WAIT_TIME)
            {
                // For example, wechatwait 3 is timed outside the item, while wechatwait 1 or less
                // is sent after a 1 s local wait.
                MyGirl.commandMgr.yj.WeiXinTimeStart(girlID, eventID, stroyID, stroyData.id);
            }
            else //小于等于1直接发
            {
                waitType = WaitType.SELF;
                startWaitTime = Time.time;
                waitTime = MIN_WAIT_TIME;
            }
        }
    }

    //开始时间(开始计算)
    public void StartTime(int _waitTime)
    {
        if (stroyData != null)
        {
            // No threshold check here: any _waitTime becomes a COMMAND wait.
            waitType = WaitType.COMMAND;
            startWaitTime = Time.time;
            waitTime = _waitTime;
        }
    }

    //结束时间
    public void EndTime(int _waitTime)
    {
        if (stroyData != null)
        {
            // For example, _waitTime 4 starts a 4 s COMMAND wait that ends with another
            // WeiXinTimeEnd report, while 1 or less chats at once.
            if (_waitTime > MIN_WAIT_TIME)
            {
                waitType = WaitType.COMMAND;
                startWaitTime = Time.time;
                waitTime = _waitTime;
            }
            //小于等于1直接发
            else
            {
                Chat();
            }
        }
    }

    /// <summary>
    /// 运行
    /// </summary>
    /// <param name="_time"></param>
    public void Run(float _time)
    {
        if (stroyData != null && waitType != WaitType.NULL)
        {
            // For example, with startWaitTime 10.0 and waitTime 3, the wait fires on the first Run
            // where _time is at least 13.0.
            if (_time - startWaitTime >= waitTime)
            {
                //指令倒计时结束
                if (waitType == WaitType.COMMAND)
                {
                    // The wait is reset before the outside call, so a new wait set during that
                    // call is not overwritten.
                    waitType = WaitType.NULL;
                    startWaitTime = 0;
                    waitTime = 0;

                    MyGirl.commandMgr.yj.WeiXinTimeEnd(girlID, eventID, stroyID, stroyData.id);
                }
                //自身
                else if (waitType == WaitType.SELF)
                {
                    waitType = WaitType.NULL;
                    startWaitTime = 0;
                    waitTime = 0;

                    Chat();
                }
            }
        }
    }

    /// <summary>
    /// 聊天
    /// </summary>
    private void Chat()
    {
        if (stroyData != null)
        {
            // The step is recorded before advancing, so the record always holds the step that was
            // shown.
            MyGirl.commandMgr.yj.AddWeiXinRecord(girlID, eventID, stroyID, stroyData.id);

            //自动到下一步(没有选项的)
            if (stroyData.textselect == null || stroyData.textselect.Count <= 0)
            {
                // Choice steps stop here until Next(int, int) is called with the player's pick.
                Next(stroyData.nextid);
            }
        }
    }

    //下一步
    private void Next(int _nextID)
    {
        //微信完成
        if (_nextID == -1)
        {
            // -1 ends the conversation; stroyData is left unchanged and no wait is set.
            MyGirl.commandMgr.yj.WeiXinFinish(girlID, eventID, stroyID);
        }
        else
        {
            ConfigDefYJ.YJStory[] _stroyList = MyGirl.configMgr.yj.GetStroyInfo(stroyID.ToString());
            if (_stroyList != null)
            {
                for (int i = 0; i < _stroyList.Length; i++)
                {
                    // If no entry has _nextID, stroyData is unchanged and no wait is set.
                    if (_stroyList[i].id == _nextID)
                    {
                        stroyData = _stroyList[i];
                        CheckStep();
                        break;
                    }
                }
            }
        }
    }

    //下一步
    public void Next(int _step, int _nextID)
    {
        ConfigDefYJ.YJStory[] _storyList = MyGirl.configMgr.yj.GetStroyInfo(stroyID.ToString());
        if (_storyList != null)
        {
            for (int i = 0; i < _storyList.Length; i++)
            {
                // The chosen step is entered directly; if it is not in the config, the code falls
                // back to _nextID, where -1 finishes the conversation.
                if (_storyList[i].id == _step)
                {
                    stroyData = _storyList[i];
                    CheckStep();
                    return;
                }
            }
            //没有找到
            Next(_nextID);
        }
    }

    /// <summary>
    /// 检测继续选择
    /// </summary>
    public void CheckContinueSelect()
    {
        if (stroyData != null && stroyData.textselect != null && stroyData.textselect.Count > 0)
        {
            // Re-adds the pending choice step to the chat page, for example after the page is
            // reopened.
            MyGirl.sceneMgr.yj.ui.message.chatPage.AddChat(girlID, eventID, stroyID, stroyData.id);
        }
    }

    public int GetGirlID()
    {
        return girlID;
    }

    public int GetEventID()
    {
        return eventID;
    }

    public int GetStroyID()
    {
        return stroyID;
    }
}
