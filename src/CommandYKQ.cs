/*
 * Pairs outgoing client requests with handlers for server replies. Each request method builds one
 * CS_ message, copies its arguments into the message fields and passes it to SendCmd from
 * CommandBase. The Rt methods each take the matching SC_ message. Most of them treat result 0 as
 * success and any other value as an error code, which they log and sometimes forward to a UI
 * panel. On success, most handlers act only when MyGirl.dataMgr.stroy.IsYKQ() is true and
 * MyGirl.sceneMgr.ykq is non-null. In that case they write into the ykq data stores first and then
 * refresh the ykq UI panels, which read that data.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;
using RenveVik;

/// <summary>
/// 命令
/// 可晴
/// </summary>
public class CommandYKQ : CommandBase
{

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init()
    {
        
    }

    /// <summary>
    /// 会话开启
    /// </summary>
    public void SessionOpen()
    {
        // The session-open request has no fields. Its reply is handled by RtSessionOpen.
        CS_SESSION_OPEN sendBuff = new CS_SESSION_OPEN();

        // SendCmd is inherited from CommandBase. Every request method in this class ends with this
        // call.
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 会话开启 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtSessionOpen(SC_SESSION_OPEN _buff)
    {
        // A null or empty sessionId counts as "no session". Any other string counts as an open
        // session and starts the heartbeat and check timers.
        if (!string.IsNullOrEmpty(_buff.sessionId))
        {//有会话ID

            // The ID is saved on the story data store. The login data store keeps its own session
            // ID, which RtSessionClose clears through ClearLoginSessionID and which this method
            // does not touch.
            MyGirl.dataMgr.stroy.SaveStroySessionID(_buff.sessionId);
            MyGirl.netMgr.heart.StartHeart();
            MyGirl.netMgr.check.StartCheck();

            // Because of this null check, the reply is still handled when no start/loading scene
            // object exists. In that case only the stored ID and the two timers change.
            if(MyGirl.sceneMgr.startAndLoading != null)
            {
                MyGirl.sceneMgr.startAndLoading.SessionOpen();
            }
        }
        else
        {//没有会话
            // On the no-session path the heartbeat is stopped and the stored story session ID is
            // overwritten with an empty string, so an ID from an earlier session does not remain.
            MyGirl.netMgr.heart.EndHeart();
            MyGirl.dataMgr.stroy.SaveStroySessionID("");
        }

    }
    /// <summary>
    /// 会话关闭
    /// </summary>
    public void SessionClose()
    {
        // The session-close request has no fields. RtSessionClose performs the client-side
        // teardown when the reply arrives.
        CS_SESSION_CLOSE sendBuff = new CS_SESSION_CLOSE();

        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 会话关闭 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtSessionClose(SC_SESSION_CLOSE _buff)
    {
        //清理等待界面
        //清理加载队列
        MyGirl.sceneMgr.waitMask.Clear();

        //关闭心跳
        //关闭检查
        //设置网络阶段
        //关闭网络
        MyGirl.netMgr.heart.EndHeart();
        // The teardown runs in this order: heartbeat and check stop, the phase goes back to NULL,
        // and only then is the connection closed. The timers therefore stop before the connection
        // they use is closed.
        MyGirl.netMgr.check.EndCheck();
        MyGirl.netMgr.SetNetPhase(NetDef.NetPhase.NULL);
        MyGirl.netMgr.Close();

        // The login session ID and the connected flag are cleared. The story session ID saved in
        // RtSessionOpen is left as it is.
        MyGirl.dataMgr.login.ClearLoginSessionID();
        MyGirl.dataMgr.net.SetIsConnect(false);

        //存储连接关闭类型
        MyGirl.dataMgr.net.SaveSessionCloseType(_buff.type);

        // The guide is ended only inside the YKQ story. IsYKQ is tested before ykq is read, so the
        // scene object is used only when that story is current.
        if (MyGirl.dataMgr.stroy.IsYKQ())
        {
            if (MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.ui.guide.EndGuide();
            }
        }

        //回到主菜单
        MyGirl.sceneMgr.OpenScene(SceneDef.SceneType.LOGIN, 0);
    }

    /// <summary>
    /// 登陆
    /// </summary>
    /// <param name="_sign"></param>
    public void Login(string _sign)
    {
        // The sign string is sent unchanged. RtLogin handles the reply.
        CS_Login sendBuff = new CS_Login();
        sendBuff.sign = _sign;
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 登陆 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtLogin(SC_Login _buff)
    {
        // Result 0 means success in every handler in this class that checks a result. Here success
        // tells the start/loading scene that login has finished, if that scene exists.
        if(_buff.result == 0)
        {
            if(MyGirl.sceneMgr.startAndLoading != null)
            {
                MyGirl.sceneMgr.startAndLoading.LoginComplete();
            }
        }
        else
        {
            // A failed login is only logged. No UI is notified and no state is reset.
            Debug.Log("SC_Login : " + _buff.result);
        }
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public void QuitGame()
    {
        // The logout request has no fields. Its reply goes to RtQuitGame.
        CS_LoginOut sendBuff = new CS_LoginOut();
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 退出游戏 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtQuitGame(SC_LoginOut _buff)
    {
        // On success, the game-settings panel hears about completion only when the YKQ story is
        // current and its scene exists.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    MyGirl.sceneMgr.ykq.ui.gameSet.QuitGameComplete();
                }
            }
        }
        else
        {
            // On failure, the game-settings panel is told the quit failed and the error code is
            // logged.
            MyGirl.sceneMgr.ykq.ui.gameSet.QuitGameFail();
            Debug.Log("SC_LoginOut : " + _buff.result);
        }
    }

    /// <summary>
    /// 资源 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtResource(SC_GameResource _buff)
    {
        // A null resource list is skipped, so a message that only carries the end flag is still
        // handled.
        if(_buff.resourcelist != null)
        {
            for (int i = 0; i < _buff.resourcelist.Length; i++)
            {
                // The type, name and ver of each entry are passed to SaveLoadingInfo in list
                // order.
                MyGirl.dataMgr.loading.SaveLoadingInfo(_buff.resourcelist[i].type, _buff.resourcelist[i].name, _buff.resourcelist[i].ver);
            }
        }

        // Loading starts only when a message arrives with end set to true. For example, two
        // messages with 3 and 2 entries, the second marked end, cause five SaveLoadingInfo calls
        // followed by one StartLoading.
        if(_buff.end)
        {
            if(MyGirl.sceneMgr.startAndLoading != null)
            {
                MyGirl.sceneMgr.startAndLoading.StartLoading();
            }
        }
    }

    /// <summary>
    /// 加载完成
    /// </summary>
    public void LoadingFinish()
    {
        // Sent with no fields to report that the client has finished loading.
        CS_LoadingFinish sendBuff = new CS_LoadingFinish();
        this.SendCmd(sendBuff);
    }

    /// <summary>
    /// 开始剧本 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtStart(SC_GameProcess _buff)
    {
        // On success the start/loading scene is asked to start the story, if that scene exists. On
        // failure the code is only logged.
        if (_buff.result == 0)
        {
            if(MyGirl.sceneMgr.startAndLoading != null)
            {
                MyGirl.sceneMgr.startAndLoading.StartStroy();
            }
        }
        else
        {
            Debug.Log("SC_GameProcess : " + _buff.result);
        }
    }

    /// <summary>
    /// 获取角色信息
    /// </summary>
    public void GetMyInfo()
    {
        // The player-info request has no fields. The reply goes to RtGetMyInfo.
        CS_PlayerInfo sendBuff = new CS_PlayerInfo();
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 获取角色信息 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtGetMyInfo(SC_PlayerInfo _buff)
    {
        // The role info is saved before GetMyInfoFinish is called. Anything that method reads from
        // data.role therefore already holds the new player info.
        if(_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //存储角色信息
                    MyGirl.sceneMgr.ykq.data.role.SaveRoleInfo(_buff.playerinfo);

                    //获取角色信息完成
                    MyGirl.sceneMgr.ykq.GetMyInfoFinish();
                }
            }
        }
        else
        {
            // A failure is only logged and leaves the saved role info unchanged.
            Debug.Log("SC_PlayerInfo : " + _buff.result);
        }
    }

    /// <summary>
    /// 获取日历
    /// </summary>
    public void GetCalendar(int _week)
    {
        // The requested week index is passed through unchanged.
        CS_PlayerScheduleList sendBuff = new CS_PlayerScheduleList();
        sendBuff.week = _week;
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 获取日历 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtGetCalendar(SC_PlayerScheduleList _buff)
    {
        // On success, calendar data is always stored before any calendar UI is touched. The UI
        // calls below read from that stored data.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //存储日历
                    MyGirl.sceneMgr.ykq.data.calendar.SaveCalendar(_buff.schedulelist.indexweek, _buff.schedulelist.ScheduleList, _buff.restart);
                    // The current-event position is saved as three separate values: week, day and
                    // time. The saved calendar also receives the restart value from the reply.
                    MyGirl.sceneMgr.ykq.data.calendar.SaveCurrentEvent(_buff.scheduleproceed.week, _buff.scheduleproceed.day, _buff.scheduleproceed.time);

                    // The reply is handled in one of two ways. If the week-selection panel is not
                    // in select mode, this was a normal fetch and the week view is redrawn. If it
                    // is in select mode, the fetch came from switching weeks and only
                    // SelectWeekComplete runs.
                    if(!MyGirl.sceneMgr.ykq.ui.calendar.selectWeek.IsSelectWeek())//正常拉取日历
                    {
                        // Only restart equal to 1 removes every placed event from the week view
                        // before the redraw. Any other value redraws without clearing first.
                        if(_buff.restart == 1)
                        {
                            MyGirl.sceneMgr.ykq.ui.calendar.week.DelAllEvent();
                        }

                        //更新日历
                        //检查事件状态
                        MyGirl.sceneMgr.ykq.ui.calendar.UpdateCalendarAll();
                        // State checking runs after the full calendar update, so it works on the
                        // redrawn view.
                        MyGirl.sceneMgr.ykq.ui.calendar.week.CheckState();
                    }
                    else//切换星期
                    {
                        //选择新的一周 完成
                        MyGirl.sceneMgr.ykq.ui.calendar.selectWeek.SelectWeekComplete();
                    }
                }
            }
        }
        else
        {
            // After logging, a failure is reported to the UI only when it came from switching
            // weeks. A failed normal fetch causes no UI reaction.
            Debug.Log("SC_PlayerScheduleList : " + _buff.result);
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    if(MyGirl.sceneMgr.ykq.ui.calendar.selectWeek.IsSelectWeek())//切换星期
                    {
                        //选择新的一周 失败
                        MyGirl.sceneMgr.ykq.ui.calendar.selectWeek.SelectWeekFail();
                    }
                }
            }
        }
    }

    /// <summary>
    /// 获取事件列表
    /// </summary>
    public void GetEventList()
    {
        // The event-list request has no fields. The reply goes to RtGetEventList.
        CS_PlayerAffairList sendBuff = new CS_PlayerAffairList();
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 获取事件列表 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtGetEventList(SC_PlayerAffairList _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    // The affair list is stored only. No panel is refreshed here.
                    MyGirl.sceneMgr.ykq.data.eventList.SaveEventList(_buff.affairList);
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerAffairList : " + _buff.result);
        }
    }

    /// <summary>
    /// 事件安排
    /// </summary>
    /// <param name="_eventID"></param>
    public void EventArrange(int _eventID, int _day, int _startTime)
    {
        // The schedule ID, day and start time are sent as given. The reply goes to RtEventArrange.
        CS_PlayerSetSchedule sendBuff = new CS_PlayerSetSchedule();
        sendBuff.scheduleID = _eventID;
        sendBuff.day = _day;
        sendBuff.time = _startTime;
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 事件安排 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtEventArrange(SC_PlayerSetSchedule _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    // The flag records whether either the AddEvent or the DelEvent calls below
                    // reported a change. It decides whether the event list is rebuilt with
                    // UpdateList or only has its data refreshed with UpdateListData.
                    bool isChangeEventList = false;

                    //被挤掉的事件处理
                    if (_buff.removeschedulelist != null)
                    {
                        // Displaced entries are handled before added ones. If the same slot is
                        // freed and filled in one reply, it ends up holding the new event in both
                        // data and view. Each displaced entry is addressed by indexday and
                        // indextime.
                        for (int i = 0; i < _buff.removeschedulelist.Length; i++)
                        {
                            //清除日程
                            MyGirl.sceneMgr.ykq.data.calendar.DelCurrentWeekCalendar(_buff.removeschedulelist[i].indexday, _buff.removeschedulelist[i].indextime);

                            //将事件添加到事件列表
                            if (MyGirl.sceneMgr.ykq.data.eventList.AddEvent(_buff.removeschedulelist[i].id))
                            {
                                // Only a true return from AddEvent sets the flag. A false return
                                // leaves the flag as it was.
                                isChangeEventList = true;
                            }

                            //清除已安排表展示
                            MyGirl.sceneMgr.ykq.ui.calendar.week.DelCurrentWeekEvent(_buff.removeschedulelist[i].indexday, _buff.removeschedulelist[i].indextime);
                        }
                    }

                    //安排的事件处理
                    if (_buff.addschedulelist != null)
                    {
                        // The CalendarEvent returned by AddCurrentWeekCalendar is what the week
                        // view receives. The display is therefore built from the stored entry and
                        // not from the raw message. The view call passes the reply's self flag,
                        // whereas RtEventCancel always passes true.
                        for (int i = 0; i < _buff.addschedulelist.Length; i++)
                        {
                            //增加日程
                            YKQDataCalendarWeek.CalendarEvent calendarEvent = MyGirl.sceneMgr.ykq.data.calendar.AddCurrentWeekCalendar(_buff.addschedulelist[i]);

                            //将事件从事件列表里删除
                            if (MyGirl.sceneMgr.ykq.data.eventList.DelEvent(_buff.addschedulelist[i].id))
                            {
                                // As with the removals, only a true return from DelEvent marks the
                                // list as changed.
                                isChangeEventList = true;
                            }

                            //添加已安排表展示
                            MyGirl.sceneMgr.ykq.ui.calendar.week.AddCurrentWeekEvent(calendarEvent, _buff.self);
                        }
                    }

                    //检查当前事件
                    MyGirl.sceneMgr.ykq.data.calendar.CheckCurrentEvent();

                    // Example: one displaced event goes back to the list (AddEvent true) and one
                    // added event leaves it (DelEvent true), so the list is rebuilt. If every call
                    // returned false, only the list data is refreshed.
                    if (isChangeEventList)
                    {
                        //更新列表
                        MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.UpdateList();
                    }
                    else
                    {
                        MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.UpdateListData();
                    }
                }
            }
        }
        else
        {
            // On failure, the error tip gets both the result code and the schedule ID from the
            // reply, so it can show which event failed.
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    MyGirl.sceneMgr.ykq.ui.errorTip.EventArrangeFail(_buff.result, _buff.scheduleID);
                }
            }
            Debug.Log("SC_PlayerSetSchedule : " + _buff.result);
        }
    }

    /// <summary>
    /// 事件取消
    /// </summary>
    /// <param name="_eventID"></param>
    public void EventCancel(int _eventID, int _day, int _startTime)
    {
        // The cancel request has the same three fields as EventArrange. The reply goes to
        // RtEventCancel.
        CS_PlayerScheduleRemove sendBuff = new CS_PlayerScheduleRemove();
        sendBuff.scheduleID = _eventID;
        sendBuff.day = _day;
        sendBuff.time = _startTime;
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 事件取消 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtEventCancel(SC_PlayerScheduleRemove _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    // Handling follows RtEventArrange step by step. The cancel reply also carries
                    // remove and add lists, so the same flag decides how the event list refreshes.
                    bool isChangeEventList = false;

                    //被挤掉的事件处理
                    if (_buff.removeschedulelist != null)
                    {
                        // Removals are applied first, so a slot freed and refilled by one reply
                        // keeps the new event.
                        for (int i = 0; i < _buff.removeschedulelist.Length; i++)
                        {
                            //清除日程
                            MyGirl.sceneMgr.ykq.data.calendar.DelCurrentWeekCalendar(_buff.removeschedulelist[i].indexday, _buff.removeschedulelist[i].indextime);

                            //将事件添加到事件列表
                            if (MyGirl.sceneMgr.ykq.data.eventList.AddEvent(_buff.removeschedulelist[i].id))
                            {
                                // Only a true return from AddEvent marks the event list as
                                // changed.
                                isChangeEventList = true;
                            }

                            //清除已安排表展示
                            MyGirl.sceneMgr.ykq.ui.calendar.week.DelCurrentWeekEvent(_buff.removeschedulelist[i].indexday, _buff.removeschedulelist[i].indextime);
                        }
                    }

                    //安排的事件处理
                    if (_buff.addschedulelist != null)
                    {
                        // The reply has no self field here, so the week view is always told that
                        // added events are the player's own.
                        for (int i = 0; i < _buff.addschedulelist.Length; i++)
                        {
                            //增加日程
                            YKQDataCalendarWeek.CalendarEvent calendarEvent = MyGirl.sceneMgr.ykq.data.calendar.AddCurrentWeekCalendar(_buff.addschedulelist[i]);

                            //将事件从事件列表里删除
                            if (MyGirl.sceneMgr.ykq.data.eventList.DelEvent(_buff.addschedulelist[i].id))
                            {
                                // Only a true return from DelEvent marks the event list as
                                // changed.
                                isChangeEventList = true;
                            }

                            //添加已安排表展示
                            MyGirl.sceneMgr.ykq.ui.calendar.week.AddCurrentWeekEvent(calendarEvent, true);
                        }
                    }

                    //检查当前事件
                    MyGirl.sceneMgr.ykq.data.calendar.CheckCurrentEvent();

                    // The choice is the same as in RtEventArrange: rebuild the list if anything
                    // changed, otherwise refresh its data only.
                    if (isChangeEventList)
                    {
                        //更新列表
                        MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.UpdateList();
                    }
                    else
                    {
                        MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.UpdateListData();
                    }
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    // Unlike the arrange failure, only the result code goes to the error tip.
                    MyGirl.sceneMgr.ykq.ui.errorTip.EventCancelFail(_buff.result);
                }
            }
            Debug.Log("SC_PlayerScheduleRemove : " + _buff.result);
        }
    }

    /// <summary>
    /// 事件开始
    /// </summary>
    /// <param name="_ID"></param>
    public void EventRun(int _ID, int _day, int _startTime)
    {
        // The run request names a placed event by its ID, day and start time.
        CS_PlayerScheduleProceed sendBuff = new CS_PlayerScheduleProceed();
        sendBuff.scheduleID = _ID;
        sendBuff.day = _day;
        sendBuff.time = _startTime;
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 事件开始 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtEventRun(SC_PlayerScheduleProceed _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    // A null schedule list skips saving states and the state check. The story
                    // start below still runs.
                    if (_buff.schedulelist != null)
                    {
                        //存储日历事件状态
                        for (int i = 0; i < _buff.schedulelist.Length; i++)
                        {
                            // Each entry's state is saved one at a time. CheckState runs once,
                            // after the loop.
                            MyGirl.sceneMgr.ykq.data.calendar.SaveCurrentEventState(_buff.schedulelist[i]);
                        }

                        //检查状态
                        MyGirl.sceneMgr.ykq.ui.calendar.week.CheckState();
                    }

                    // sceneType chooses the presenter: 1 opens the story UI, 2 the phone chat and
                    // 3 the WeiXin chat. Any other value starts nothing. All three use the STROY
                    // command type, while RtDailyStroyLineRun uses STROY_LINE.
                    if (_buff.sceneType == 1)
                    {
                        //开始剧本
                        MyGirl.sceneMgr.ykq.ui.stroy.StartStroy(_buff.storyID, YKQUiStroy.CommandType.STROY);
                    }
                    else if (_buff.sceneType == 2)
                    {
                        //开始聊天
                        MyGirl.sceneMgr.ykq.ui.phone.StartChat(_buff.storyID, YKQUiPhone.CommandType.STROY);
                    }
                    else if (_buff.sceneType == 3)
                    {
                        //开始聊天
                        MyGirl.sceneMgr.ykq.ui.weiXin.StartChat(_buff.storyID, YKQUiWeiXin.CommandType.STROY);
                    }
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    // On failure the error tip receives only the result code.
                    MyGirl.sceneMgr.ykq.ui.errorTip.EventRunFail(_buff.result);
                }
            }
            Debug.Log("SC_PlayerScheduleProceed : " + _buff.result);
        }
    }


    /// <summary>
    /// 事件完成
    /// </summary>
    /// <param name="_ID"></param>
    public void EventFinish(int _ID, int _day, int _startTime, List<int> _dialogueIDList)
    {
        // The dialogue list is converted with ToArray without a null check, so callers must pass a
        // list. An empty list sends an empty selection array. DailyStroyLineFinish, by contrast,
        // accepts null.
        CS_PlayerScheduleFinish sendBuff = new CS_PlayerScheduleFinish();
        sendBuff.scheduleID = _ID;
        sendBuff.day = _day;
        sendBuff.time = _startTime;
        sendBuff.selectlist = _dialogueIDList.ToArray();
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 事件完成 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtEventFinish(SC_PlayerScheduleFinish _buff)
    {
        // On success the reward is saved first, then the current event, and then role info is
        // refreshed. The UI update therefore shows values after the reward.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //存储奖励信息
                    MyGirl.sceneMgr.ykq.data.role.SaveRewardInfo(_buff.reward);

                    //存储日历的当前事件
                    MyGirl.sceneMgr.ykq.data.calendar.SaveCurrentEvent(_buff.scheduleproceed.week, _buff.scheduleproceed.day, _buff.scheduleproceed.time);

                    //更新角色信息
                    MyGirl.sceneMgr.ykq.ui.UpdateRoleInfo();

                    // Event states are saved only when the reply has a schedule list. The
                    // week-view state check runs after all of them are saved.
                    if (_buff.schedulelist != null)
                    {
                        //存储日历事件状态
                        for (int i = 0; i < _buff.schedulelist.Length; i++)
                        {
                            MyGirl.sceneMgr.ykq.data.calendar.SaveCurrentEventState(_buff.schedulelist[i]);
                        }

                        //检查状态
                        MyGirl.sceneMgr.ykq.ui.calendar.week.CheckState();
                    }

                    //显示奖励信息
                    MyGirl.sceneMgr.ykq.ui.settlement.SetRewardData(_buff.reward, _buff.itemList);
                    // The reward and item list are set before Show, so the settlement panel opens
                    // with this reply's data.
                    MyGirl.sceneMgr.ykq.ui.settlement.Show();
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerScheduleFinish : " + _buff.result);
        }
    }

    /// <summary>
    /// 进入下一周
    /// </summary>
    /// <param name="_buff"></param>
    public void RtNextWeek(SC_PlayerScheduleNext _buff)
    {
        // Next-week data is always saved with restart 0. Unlike RtGetCalendar, the week view is
        // then cleared on every call, whatever that value is.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //存储日历
                    MyGirl.sceneMgr.ykq.data.calendar.SaveCalendar(_buff.schedulelist.indexweek, _buff.schedulelist.ScheduleList, 0);
                    // The current-event position is saved before the view is cleared and redrawn,
                    // so the redraw uses the new week.
                    MyGirl.sceneMgr.ykq.data.calendar.SaveCurrentEvent(_buff.scheduleproceed.week, _buff.scheduleproceed.day, _buff.scheduleproceed.time);

                    //删除已安排表的事件
                    MyGirl.sceneMgr.ykq.ui.calendar.week.DelAllEvent();

                    //更新日历
                    //检查状态
                    MyGirl.sceneMgr.ykq.ui.calendar.UpdateCalendarAll();
                    // The state check follows the full redraw. The week-selection panel opens only
                    // after that.
                    MyGirl.sceneMgr.ykq.ui.calendar.week.CheckState();

                    //打开选择周界面
                    MyGirl.sceneMgr.ykq.ui.calendar.selectWeek.Open();
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerScheduleNext : " + _buff.result);
        }
    }


    /// <summary>
    /// 获取微信记录 （机器人消息）
    /// </summary>
    public void GetWeiXinRecordList()
    {
        // The WeiXin record request has no fields. Its reply is stored by RtGetWeiXinRecordList.
        CS_PlayerWechatList sendBuff = new CS_PlayerWechatList();
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 获取微信记录 （机器人消息） 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtGetWeiXinRecordList(SC_PlayerWechatList _buff)
    {
        // On success the wechatlist is stored. No panel is refreshed here.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //存储微信记录
                    MyGirl.sceneMgr.ykq.data.weiXin.SaveRecordList(_buff.wechatlist);
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerWechatList : " + _buff.result);
        }
    }

    /// <summary>
    /// 添加微信记录 （玩家消息）
    /// </summary>
    /// <param name="_buff"></param>
    public void RtAddWeiXinRecord(SC_PlayerWechatAdd _buff)
    {
        // This handler uses the same SaveRecordList call as the full fetch, passing the wechatlist
        // of this message.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //存储微信记录
                    MyGirl.sceneMgr.ykq.data.weiXin.SaveRecordList(_buff.wechatlist);
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerWechatAdd : " + _buff.result);
        }
    }

    /// <summary>
    /// 获取手机记录 （机器人消息）
    /// </summary>
    public void GetPhoneRecordList()
    {
        CS_PlayerPhoneList sendBuff = new CS_PlayerPhoneList();
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 获取手机记录 （机器人消息） 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtGetPhoneRecordList(SC_PlayerPhoneList _buff)
    {
        // On success the phonelist is stored. No panel is refreshed here.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //存储手机记录
                    MyGirl.sceneMgr.ykq.data.phone.SaveRecordList(_buff.phonelist);
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerPhoneList : " + _buff.result);
        }
    }

    /// <summary>
    /// 添加手机记录 （玩家消息）
    /// </summary>
    /// <param name="_buff"></param>
    public void RtAddPhoneRecord(SC_PlayerPhoneAdd _buff)
    {
        // This handler uses the same SaveRecordList call as the full phone fetch, passing this
        // message's phonelist.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //存储手机记录
                    MyGirl.sceneMgr.ykq.data.phone.SaveRecordList(_buff.phonelist);
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerPhoneAdd : " + _buff.result);
        }
    }

    /// <summary>
    /// 获取道具列表
    /// </summary>
    public void GetEquipList()
    {
        // The item-list request has no fields. The reply goes to RtGetEquipList.
        CS_PlayerItemList sendBuff = new CS_PlayerItemList();
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 获取道具列表 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtGetEquipList(SC_PlayerItemList _buff)
    {
        // The item list is stored before the three views that show it are refreshed.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //存储道具
                    MyGirl.sceneMgr.ykq.data.equip.SaveEquipList(_buff.itemList);
                    // The bag panel and the myInfo parts of the gallery and the wardrobe are all
                    // refreshed, because each of them shows item data.
                    MyGirl.sceneMgr.ykq.ui.bag.UpdateUi();
                    MyGirl.sceneMgr.ykq.ui.gallery.myInfo.UpdateUi();
                    MyGirl.sceneMgr.ykq.ui.wardrobe.myInfo.UpdateUi();
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerItemList : " + _buff.result);
        }
    }

    /// <summary>
    /// 道具改变 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtEquipChange(SC_PlayerItemChange _buff)
    {
        // This handler reads no result field. Type 0 adds the listed items and type 1 removes
        // them. Any other type changes no data, but the three views below are still refreshed.
        if (MyGirl.dataMgr.stroy.IsYKQ())
        {
            if (MyGirl.sceneMgr.ykq != null)
            {
                if(_buff.type == 0)//增加
                {
                    //增加道具
                    MyGirl.sceneMgr.ykq.data.equip.AddEquip(_buff.itemList);
                }
                else if(_buff.type == 1)//减少
                {
                    //删除道具
                    MyGirl.sceneMgr.ykq.data.equip.DelEquip(_buff.itemList);
                }

                //更新UI
                MyGirl.sceneMgr.ykq.ui.bag.UpdateUi();
                // The refresh runs whatever the type value, so views are redrawn even when no data
                // changed.
                MyGirl.sceneMgr.ykq.ui.gallery.myInfo.UpdateUi();
                MyGirl.sceneMgr.ykq.ui.wardrobe.myInfo.UpdateUi();
            }
        }
    }

    /// <summary>
    /// 使用道具
    /// </summary>
    public void UseEquip(int _ID, int _count)
    {
        // The use-item request carries the item ID and count.
        CS_PlayerUseItem sendBuff = new CS_PlayerUseItem();
        sendBuff.itemid = _ID;
        sendBuff.itemcount = _count;
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 使用道具 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtUseEquip(SC_PlayerUseItem _buff)
    {
        // The prize tip is driven by the item ID and count from the reply, not by the arguments
        // sent earlier.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //使用道具
                    MyGirl.sceneMgr.ykq.ui.prizeTip.UseEquip(_buff.itemid, _buff.itemcount);
                }
            }
        }
        else
        {
            // A failure is only logged and no tip is shown.
            Debug.Log("SC_PlayerUseItem : " + _buff.result);
        }
    }

    /// <summary>
    /// 使用微信道具
    /// </summary>
    public void UseWeiXinEquip(int _ID, int _count, string _weiXin)
    {
        // Besides the item ID and count, this request carries the WeiXin ID string.
        CS_WXVideoChat sendBuff = new CS_WXVideoChat();
        sendBuff.itemid = _ID;
        sendBuff.count = _count;
        sendBuff.wechatid = _weiXin;
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 使用微信道具 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtUseWeiXinEquip(SC_WXVideoChat _buff)
    {
        // Both outcomes open a tip. On success the prize tip also reflects the used item, using
        // the ID and count from the reply.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //使用道具
                    MyGirl.sceneMgr.ykq.ui.prizeTip.UseEquip(_buff.itemid, _buff.count);

                    //显示提示
                    //显示提示
                    MyGirl.sceneMgr.tip.OpenTip("可晴接受了你的邀请", true);
                }
            }
        }
        else
        {
            //显示提示
            MyGirl.sceneMgr.tip.OpenTip("道具使用失败", true);

            // The failure tip is opened before the code is logged. It does not depend on the YKQ
            // checks.
            Debug.Log("SC_WXVideoChat : " + _buff.result);
        }
    }

    /// <summary>
    /// 获取签到信息
    /// </summary>
    public void GetSignInfo()
    {
        // The sign-info request has no fields. The reply goes to RtGetSignInfo.
        CS_PlayerSignInfo sendBuff = new CS_PlayerSignInfo();
        this.SendCmd(sendBuff);
    }

    /// <summary>
    /// 获取签到信息 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtGetSignInfo(SC_PlayerSignInfo _buff)
    {
        // On success, day and type are written straight into the fields of data.sign before the
        // sign panel is refreshed.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //存储签到信息
                    MyGirl.sceneMgr.ykq.data.sign.day = _buff.day;
                    MyGirl.sceneMgr.ykq.data.sign.signType = _buff.type;

                    //更新UI
                    MyGirl.sceneMgr.ykq.ui.sign.UpdateUi();
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerSignInfo : " + _buff.result);
        }
    }

    /// <summary>
    /// 签到
    /// </summary>
    public void Sign()
    {
        // The sign request has no fields.
        CS_PlayerSign sendBuff = new CS_PlayerSign();
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 签到 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtSign(SC_PlayerSign _buff)
    {
        // The success branch changes nothing in this class. Only a failure has a visible effect,
        // through the log.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //签到完成
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerSign : " + _buff.result);
        }
    }

    /// <summary>
    /// 获取相册列表
    /// </summary>
    public void GetMemoryList()
    {
        // The album-list request has no fields.
        CS_PlayerMemory sendBuff = new CS_PlayerMemory();
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 获取相册列表 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtGetMemoryList(SC_PlayerMemory _buff)
    {
        // On success the memory list is stored on data.viedo. No panel is refreshed here.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //存储记忆
                    MyGirl.sceneMgr.ykq.data.viedo.SaveVideoList(_buff.memorylist);
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerMemory : " + _buff.result);
        }
    }

    /// <summary>
    /// 有新的记忆
    /// </summary>
    /// <param name="_buff"></param>
    public void RtAddMemory(SC_AddMemory _buff)
    {
        // New memories are added to the stored list and the gallery is refreshed. The full fetch
        // above does not refresh it.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //存储记忆
                    MyGirl.sceneMgr.ykq.data.viedo.AddVideo(_buff.memorylist);
                    MyGirl.sceneMgr.ykq.ui.gallery.UpdateUi();
                }
            }
        }
        else
        {
            Debug.Log("SC_AddMemory : " + _buff.result);
        }
    }

    /// <summary>
    /// 购买记忆动态
    /// </summary>
    public void BuyMomeryVideo(int _ID)
    {
        // The same unlock message serves both purchases. This one sets momoryid and leaves
        // textureid at its default.
        CS_MomoryUnLocked sendBuff = new CS_MomoryUnLocked();
        sendBuff.momoryid = _ID;
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 购买记忆图片
    /// </summary>
    /// <param name="_ID"></param>
    public void BuyMomeryPicture(int _ID)
    {
        // This one sets textureid and leaves momoryid at its default. The reply for either
        // purchase goes to RtBuyMomery.
        CS_MomoryUnLocked sendBuff = new CS_MomoryUnLocked();
        sendBuff.textureid = _ID;
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 购买记忆返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtBuyMomery(SC_MomoryUnLocked _buff)
    {
        // On success only the myInfo part of the gallery is refreshed. On failure the code goes to
        // the gallery's BuyMomeryFail.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //更新UI
                    MyGirl.sceneMgr.ykq.ui.gallery.myInfo.UpdateUi();
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    MyGirl.sceneMgr.ykq.ui.gallery.BuyMomeryFail(_buff.result);
                }
            }
            Debug.Log("SC_MomoryUnLocked : " + _buff.result);
        }
    }

    /// <summary>
    /// 修改主页背景ID
    /// </summary>
    /// <param name="_ID"></param>
    public void ChangeIndexBg(int _ID)
    {
        // The new background ID is sent as sceneid.
        CS_PlayerChangeSceneId sendBuff = new CS_PlayerChangeSceneId();
        sendBuff.sceneid = _ID;
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 修改主页背景ID 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtChangeIndexBg(SC_PlayerChangeSceneId _buff)
    {
        // The reply's data is not read here. On success the index background, the gallery and the
        // wardrobe are refreshed from whatever they already hold.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //修改主页视频
                    MyGirl.sceneMgr.ykq.ui.index.ChangeBgVideo();

                    //记忆UI更新
                    MyGirl.sceneMgr.ykq.ui.gallery.UpdateUi();

                    //衣橱UI更新
                    MyGirl.sceneMgr.ykq.ui.wardrobe.UpdateUi();
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerChangeSceneId : " + _buff.result);
        }
    }


    /// <summary>
    /// 获取工作计划列表
    /// </summary>
    public void GetMemorandumList()
    {
        // The work-plan list request has no fields.
        CS_PlayerWorkPlanList sendBuff = new CS_PlayerWorkPlanList();
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 工作计划列表 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtGetMemorandumList(SC_PlayerWorkPlanList _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    // The work-plan list is stored before the memorandum panel is refreshed.
                    MyGirl.sceneMgr.ykq.data.memorandum.SaveMemorandumList(_buff.workplanlist);

                    //更新UI
                    MyGirl.sceneMgr.ykq.ui.memorandum.UpdateUi();
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerWorkPlanList : " + _buff.result);
        }
    }

    /// <summary>
    /// 领取工作计划奖励
    /// </summary>
    /// <param name="_index"></param>
    public void MemorandumGetPrize(int _index)
    {
        // The index of the plan whose reward is claimed is sent as idx.
        CS_PlayerWorkPlanReward sendBuff = new CS_PlayerWorkPlanReward();
        sendBuff.idx = _index;
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 领取工作计划奖励 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtMemorandumGetPrize(SC_PlayerWorkPlanReward _buff)
    {
        // On success the memorandum panel is told the reward was claimed. On failure the code is
        // only logged.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //领取成功
                    MyGirl.sceneMgr.ykq.ui.memorandum.GetPrize();
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerWorkPlanReward : " + _buff.result);
        }
    }

    /// <summary>
    /// 工作计划更新
    /// </summary>
    /// <param name="_buff"></param>
    public void RtMemorandumUpdate(SC_PlayerWorkPlanUpdate _buff)
    {
        // Updates go to UpdateMemorandum and not to SaveMemorandumList, and the panel is refreshed
        // afterwards.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //更新工作计划
                    MyGirl.sceneMgr.ykq.data.memorandum.UpdateMemorandum(_buff.workplanlist);
                    MyGirl.sceneMgr.ykq.ui.memorandum.UpdateUi();
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerWorkPlanUpdate : " + _buff.result);
        }
    }

    /// <summary>
    /// 获取事件属性列表
    /// </summary>
    public void GetEventDataList()
    {
        // The event-attribute request has no fields. Its reply is saved on data.role.
        CS_PlayerEventList sendBuff = new CS_PlayerEventList();
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 获取事件属性列表 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtGetEventDataList(SC_PlayerEventList _buff)
    {
        //存储事件属性列表
        MyGirl.sceneMgr.ykq.data.role.SaveEventList(_buff.eventList);
    }



    /// <summary>
    /// 获取商店列表
    /// </summary>
    public void GetShopList()
    {
        // The shop-list request has no fields.
        CS_MarketChargeList sendBuff = new CS_MarketChargeList();
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 获取商店列表 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtGetShopList(SC_MarketChargeList _buff)
    {
        // This handler checks no result and no YKQ state. It stores the bought list, then the
        // first-charge list, and then refreshes the shop panel.
        MyGirl.sceneMgr.ykq.data.shop.SaveBuyList(_buff.buyitemList);
        MyGirl.sceneMgr.ykq.data.shop.SaveFirstList(_buff.chargeList);
        MyGirl.sceneMgr.ykq.ui.shop.UpdateUi();
    }

    /// <summary>
    /// 购买商店物品
    /// </summary>
    public void ShopBuy(int _ID, int _count)
    {
        // The count and the shop item ID are sent as given.
        CS_MarketItem sendBuff = new CS_MarketItem();
        sendBuff.count = _count;
        sendBuff.id = _ID;
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 购买商店物品 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtShopBuy(SC_MarketItem _buff)
    {
        // On success, the completed ID is sent to all four power-purchase tips: index, calendar,
        // daily and story line.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //购买成功
                    MyGirl.sceneMgr.ykq.ui.index.myInfo.buyPowerTip.BuyComplete(_buff.id);
                    MyGirl.sceneMgr.ykq.ui.calendar.myInfo.buyPowerTip.BuyComplete(_buff.id);
                    MyGirl.sceneMgr.ykq.ui.daily.myInfo.buyPowerTip.BuyComplete(_buff.id);
                    MyGirl.sceneMgr.ykq.ui.stroyLine.myInfo.buyPowerTip.BuyComplete(_buff.id);
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    // The flag records whether any of the four tips took up the failure. Each
                    // BuyFail that returns true opens that panel's fail tip, so more than one tip
                    // can open.
                    bool isOpenFailTip = false;

                    //购买失败
                    if(MyGirl.sceneMgr.ykq.ui.index.myInfo.buyPowerTip.BuyFail())
                    {
                        isOpenFailTip = true;
                        MyGirl.sceneMgr.ykq.ui.index.myInfo.OpenBuyPowerFailTip(_buff.result);
                    }

                    if (MyGirl.sceneMgr.ykq.ui.calendar.myInfo.buyPowerTip.BuyFail())
                    {
                        isOpenFailTip = true;
                        MyGirl.sceneMgr.ykq.ui.calendar.myInfo.OpenBuyPowerFailTip(_buff.result);
                    }

                    if (MyGirl.sceneMgr.ykq.ui.daily.myInfo.buyPowerTip.BuyFail())
                    {
                        isOpenFailTip = true;
                        MyGirl.sceneMgr.ykq.ui.daily.myInfo.OpenBuyPowerFailTip(_buff.result);
                    }

                    if (MyGirl.sceneMgr.ykq.ui.stroyLine.myInfo.buyPowerTip.BuyFail())
                    {
                        isOpenFailTip = true;
                        MyGirl.sceneMgr.ykq.ui.stroyLine.myInfo.OpenBuyPowerFailTip(_buff.result);
                    }

                    // The shop panel hears about the failure only when no power tip took it and
                    // the shop is active. For example, if the calendar tip returns true, the shop
                    // is skipped even when it is open.
                    if (!isOpenFailTip)
                    {
                        if (MyGirl.sceneMgr.ykq.ui.shop.gameObject.activeSelf)
                        {
                            MyGirl.sceneMgr.ykq.ui.shop.BuyFail(_buff.result);
                        }
                    }
                }
            }

            Debug.Log("SC_MarketItem : " + _buff.result);
        }
    }

    /// <summary>
    /// 首充 每日活动列表
    /// </summary>
    public void GetActivityList()
    {
        // The activity-list request has no fields.
        CS_BillActivityList sendBuff = new CS_BillActivityList();
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 首充 每日活动列表 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void GetRtActivityList(SC_BillActivityList _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    // The activity list is stored before the activity panel is refreshed.
                    MyGirl.sceneMgr.ykq.data.activity.SaveActivityList(_buff.playeractivitylist);

                    //更新UI
                    MyGirl.sceneMgr.ykq.ui.activity.UpdateUi();
                }
            }
        }
        else
        {
            Debug.Log("SC_BillActivityList : " + _buff.result);
        }
    }

    /// <summary>
    /// 领取 首充 每日活动奖励
    /// </summary>
    public void ActivityPrize(int _ID)
    {
        // The ID of the activity task whose reward is claimed is sent as taskid.
        CS_BillActivityReward sendBuff = new CS_BillActivityReward();
        sendBuff.taskid = _ID;
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 领取 首充 每日活动奖励 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtActivityPrize(SC_BillActivityReward _buff)
    {
        // On success the roleCopy store is ended and then cleared, in that order. No panel is
        // refreshed here.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    MyGirl.sceneMgr.ykq.data.roleCopy.EndData();
                    MyGirl.sceneMgr.ykq.data.roleCopy.Clear();
                }
            }
        }
        else
        {
            Debug.Log("SC_BillActivityReward : " + _buff.result);
        }
    }

    /// <summary>
    /// 获取直播间信息
    /// </summary>
    public void GetLiveInfo()
    {
        // The live-room request has no fields.
        CS_BillBoard sendBuff = new CS_BillBoard();
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 获取直播间信息 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtGetLiveInfo(SC_BillBoard _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    // The whole reply object goes to SaveInfo. The live panel then checks the
                    // stored data.
                    MyGirl.sceneMgr.ykq.data.live.SaveInfo(_buff);

                    //更新UI
                    MyGirl.sceneMgr.ykq.ui.live.CheckData();
                }
            }
        }
        else
        {
            Debug.Log("SC_BillBoard : " + _buff.result);
        }
    }


    /// <summary>
    /// 兑换激活码
    /// </summary>
    public void PlayerKey(string _key)
    {
        // The key string is sent unchanged.
        CS_PlayerApplyKey sendBuff = new CS_PlayerApplyKey();
        sendBuff.applykey = _key;
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 兑换激活码 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtPlayerKey(SC_PlayerApplyKey _buff)
    {
        // The exchange panel is told of completion first. Then each entry in applykeyList produces
        // one prize-tip call with its item ID and count. A null list produces none.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //兑换完成
                    MyGirl.sceneMgr.ykq.ui.gameSet.exchange.ExchangeComplete();

                    //获得物品
                    if (_buff.applykeyList != null)
                    {
                        for (int i = 0; i < _buff.applykeyList.Length; i++)
                        {
                            MyGirl.sceneMgr.ykq.ui.prizeTip.Equip(_buff.applykeyList[i].itemid, _buff.applykeyList[i].itemcount);
                        }
                    }
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    // On failure the code goes to the exchange panel and is logged.
                    MyGirl.sceneMgr.ykq.ui.gameSet.exchange.ExchangeFail(_buff.result);
                }
            }
            Debug.Log("SC_PlayerApplyKey : " + _buff.result);
        }
    }


    /// <summary>
    /// 直播间按钮点击
    /// </summary>
    public void LiveBtnClick()
    {
        // The live-room click request is sent with no fields.
        CS_BillBoardClick sendBuff = new CS_BillBoardClick();
        this.SendCmd(sendBuff);
    }

    /// <summary>
    /// 心跳
    /// </summary>
    public void Heart()
    {
        // The heartbeat request has no fields. RtSessionOpen starts the heartbeat timer and
        // RtSessionClose stops it.
        CS_SESSION_HB sendBuff = new CS_SESSION_HB();
        this.SendCmd(sendBuff);
    }

    /// <summary>
    /// 重置（充值数据请求）
    /// </summary>
    public void ReStart()
    {
        // Call this only while MyGirl.sceneMgr.ykq exists, because the player ID is read from its
        // role data.
        CS_ReStart sendBuff = new CS_ReStart();
        sendBuff.playerid = MyGirl.sceneMgr.ykq.data.role.playerID;
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 重置 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtReStart(SC_ReStart _buff)
    {
        // Both outcomes go to the game-settings story section. A failure also carries the result
        // code.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //重置完成
                    MyGirl.sceneMgr.ykq.ui.gameSet.stroy.ReStartComplete();
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    MyGirl.sceneMgr.ykq.ui.gameSet.stroy.ReStartFail(_buff.result);
                }
            }
            Debug.Log("SC_ReStart : " + _buff.result);
        }
    }


    /// <summary>
    /// 绑定手机号 
    /// </summary>
    public void LinkPhone(string _verificationCode, string _phoneNumber, string _password)
    {
        // The verification code, phone number and password arguments map to authcode, phoneid and
        // password, in that order.
        CS_LinkMobilePhone sendBuff = new CS_LinkMobilePhone();
        sendBuff.authcode = _verificationCode;
        sendBuff.phoneid = _phoneNumber;
        sendBuff.password = _password;
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 绑定手机号 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtLinkPhone(SC_LinkMobilePhone _buff)
    {
        // Both outcomes go to the game-settings phone-register panel. A failure also carries the
        // result code.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //绑定完成
                    MyGirl.sceneMgr.ykq.ui.gameSet.phoneRegister.LinkPhoneComplete();
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //绑定失败
                    MyGirl.sceneMgr.ykq.ui.gameSet.phoneRegister.LinkPhoneFail(_buff.result);
                }
            }
            Debug.Log("SC_LinkMobilePhone : " + _buff.result);
        }
    }

    
    /// <summary>
    /// 绑定微信
    /// </summary>
    public void LinkWeiXin(string _nickName, string _unionID)
    {
        // iconurl is always sent as the fixed string shown. Only the nickname and the union ID
        // come from the arguments.
        CS_LinkWeChat sendBuff = new CS_LinkWeChat();
        sendBuff.iconurl = "1";
        sendBuff.nickname = _nickName;
        sendBuff.wechatuid = _unionID;
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 绑定微信 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtLinkWeiXin(SC_LinkWeChat _buff)
    {
        // Both outcomes go to the game-settings panel. A failure also carries the result code.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //绑定完成
                    MyGirl.sceneMgr.ykq.ui.gameSet.LinkWeiXinComplete();
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //绑定失败
                    MyGirl.sceneMgr.ykq.ui.gameSet.LinkWeiXinFail(_buff.result);
                }
            }
            Debug.Log("RtLinkWeiXin : " + _buff.result);
        }
    }

    
    /// <summary>
    /// 获取衣橱列表
    /// </summary>
    public void GetWardrobeList()
    {
        // The wardrobe-list request has no fields.
        CS_PlayerClothesList sendBuff = new CS_PlayerClothesList();
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 获取衣橱列表 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtGetWardrobeList(SC_PlayerClothesList _buff)
    {
        // The full wardrobe list is stored with SaveVideoList and no panel is refreshed.
        // RtAddWardrobeList does refresh the wardrobe panel.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //存储衣橱
                    MyGirl.sceneMgr.ykq.data.wardrobe.SaveVideoList(_buff.clothesList);
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                }
            }
            Debug.Log("SC_PlayerClothesList : " + _buff.result);
        }
    }
    /// <summary>
    /// 有新的衣橱
    /// </summary>
    /// <param name="_buff"></param>
    public void RtAddWardrobeList(SC_AddClothes _buff)
    {
        // New clothes are added with AddVideo, and then the wardrobe panel is refreshed.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //存储衣橱
                    MyGirl.sceneMgr.ykq.data.wardrobe.AddVideo(_buff.clothesList);
                    MyGirl.sceneMgr.ykq.ui.wardrobe.UpdateUi();
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                }
            }
            Debug.Log("SC_PlayerClothesList : " + _buff.result);
        }
    }


    /// <summary>
    /// 解锁衣橱
    /// </summary>
    public void UnlockWardrobe(int _ID)
    {
        // The ID of the clothing to unlock is sent as clothid.
        CS_UnlockClothes sendBuff = new CS_UnlockClothes();
        sendBuff.clothid = _ID;
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 解锁衣橱 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtUnlockWardrobe(SC_UnlockClothes _buff)
    {
        // The success branch takes no action here. A failure code goes to the wardrobe panel's
        // UnlockWardrobeFail.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //解锁成功
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //解锁失败
                    MyGirl.sceneMgr.ykq.ui.wardrobe.UnlockWardrobeFail(_buff.result);
                }
            }
            Debug.Log("SC_UnlockClothes : " + _buff.result);
        }
    }


    /// <summary>
    /// 解锁皓月 请求
    /// </summary>
    public void UnLockHyVideo()
    {
        // The unlock request for the main video has no fields.
        CS_PlayerMainVideoUnlocked sendBuff = new CS_PlayerMainVideoUnlocked();
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 解锁皓月 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtUnLockHyVideo(SC_PlayerMainVideoUnlocked _buff)
    {
        // Both outcomes go to the gallery panel. A failure also carries the result code.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    MyGirl.sceneMgr.ykq.ui.gallery.BuyHyComplete();
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    MyGirl.sceneMgr.ykq.ui.gallery.BuyHyFail(_buff.result);
                }
            }
            Debug.Log("SC_PlayerMainVideoUnlocked : " + _buff.result);
        }
    }


    /// <summary>
    /// 保存引导ID 请求
    /// </summary>
    public void SaveGuide(int _guideID)
    {
        // The guide ID is sent as step.
        CS_PlayerGuideStep sendBuff = new CS_PlayerGuideStep();
        sendBuff.step = _guideID;
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 保存引导ID 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtSaveGuide(SC_PlayerGuideStep _buff)
    {
        // The success branch takes no action here. A failure is only logged.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerGuideStep : " + _buff.result);
        }
    }

    /// <summary>
    /// 剧本之外的剧情开始
    /// 日常剧本参数
    ///  1 随机
    ///  2 早安
    ///  3 午安 早
    ///  4 午安 中
    ///  5 午安 晚
    ///  6 晚安
    /// </summary>
    /// <param name="_dailyType"></param>
    public void DailyRun(int _dailyType) 
    {
        // One message type serves both daily and story-line starts. DailyRun(2) sends type 2 with
        // schemeid 0, and StroyRun(15) sends type 0 with schemeid 15.
        CS_PlayerProcessScheme sendBuff = new CS_PlayerProcessScheme();
        sendBuff.type = _dailyType;
        sendBuff.schemeid = 0;
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 攻略剧情开始
    /// </summary>
    /// <param name="_ID"></param>
    public void StroyRun(int _ID) 
    {
        // A type of 0 together with a non-zero schemeid marks a story-line start, which is the
        // opposite pairing to DailyRun.
        CS_PlayerProcessScheme sendBuff = new CS_PlayerProcessScheme();
        sendBuff.type = 0;
        sendBuff.schemeid = _ID;
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 日常剧情开始 或 攻略剧情开始 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtDailyStroyLineRun(SC_PlayerProcessScheme _buff)
    {
        // The scenetype mapping is the same as in RtEventRun, but every presenter gets STROY_LINE
        // as its command type.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //剧情开始
                    if (_buff.scenetype == 1)
                    {
                        //开始剧本
                        MyGirl.sceneMgr.ykq.ui.stroy.StartStroy(_buff.storyid, YKQUiStroy.CommandType.STROY_LINE);
                    }
                    else if(_buff.scenetype == 2)
                    {
                        //开始聊天
                        MyGirl.sceneMgr.ykq.ui.phone.StartChat(_buff.storyid, YKQUiPhone.CommandType.STROY_LINE);
                    }
                    else if (_buff.scenetype == 3)
                    {
                        //开始聊天
                        MyGirl.sceneMgr.ykq.ui.weiXin.StartChat(_buff.storyid, YKQUiWeiXin.CommandType.STROY_LINE);
                    }
                }
            }
        }
        else
        {
            // A failure is routed by which panel is active. An active story-line panel gets
            // LoveRunFail and an active daily panel gets RunFail. If both are active, both are
            // called. If neither is, the code is only logged.
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //剧情开始失败
                    if (MyGirl.sceneMgr.ykq.ui.stroyLine.gameObject.activeSelf)
                    {
                        MyGirl.sceneMgr.ykq.ui.stroyLine.LoveRunFail(_buff.result);
                    }

                    if (MyGirl.sceneMgr.ykq.ui.daily.gameObject.activeSelf)
                    {
                        MyGirl.sceneMgr.ykq.ui.daily.RunFail(_buff.result);
                    }
                }
            }

            Debug.Log("SC_PlayerProcessScheme : " + _buff.result);
        }
    }


    /// <summary>
    /// 日常剧情急速开始
    /// </summary>
    /// <param name="_dailyType"></param>
    public void DailyFastRun(int _dailyType)
    {
        // The fast start has the same type and schemeid shape as DailyRun, but uses its own fast
        // message.
        CS_PlayerFastProcessScheme sendBuff = new CS_PlayerFastProcessScheme();
        sendBuff.type = _dailyType;
        sendBuff.schemeid = 0;
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 日常剧情急速开始 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtDailyFastRun(SC_PlayerFastProcessScheme _buff)
    {
        // The type, secend and schemeid from the reply go unchanged to the daily panel's
        // fast-completion method.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //剧情开始
                    MyGirl.sceneMgr.ykq.ui.daily.RunDailyFastCopmlete(_buff.type, _buff.secend, _buff.schemeid);
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    MyGirl.sceneMgr.ykq.ui.daily.RunFail(_buff.result);
                }
            }

            Debug.Log("SC_PlayerFastProcessScheme : " + _buff.result);
        }
    }

    /// <summary>
    /// 解锁日常急速完成 请求
    /// </summary>
    public void UnlockDailyFast()
    {
        // The request to unlock the daily fast run has no fields.
        CS_UnlockPlayerFastScheme sendBuff = new CS_UnlockPlayerFastScheme();
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 解锁日常急速完成 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtUnlockDailyFast(SC_UnlockPlayerFastScheme _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    // The daily panel hears about completion, or about failure together with the
                    // result code.
                    MyGirl.sceneMgr.ykq.ui.daily.BuyFastComplete();
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    MyGirl.sceneMgr.ykq.ui.daily.BuyFastFail(_buff.result);
                }
            }
            Debug.Log("SC_UnlockPlayerFastScheme : " + _buff.result);
        }
    }


    /// <summary>
    /// 攻略完成 或 日常完成
    /// </summary>
    /// <param name="_ID"></param>
    public void DailyStroyLineFinish(int _ID, List<int> _dialogueIDList, int _guideID = 0, int _guideSkip = 0)
    {
        // The guide arguments default to 0. selectlist is left unset when the dialogue list is
        // null, so this method, unlike EventFinish, accepts null.
        CS_PlayerFinishScheme sendBuff = new CS_PlayerFinishScheme();
        sendBuff.schemeid = _ID;
        sendBuff.guideid = _guideID;
        sendBuff.guidestepid = _guideSkip;
        if (_dialogueIDList != null)
        {
            sendBuff.selectlist = _dialogueIDList.ToArray();
        }
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 攻略完成 或 日常完成 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtDailyStroyLineFinish(SC_PlayerFinishScheme _buff)
    {
        // On success the steps run in this order: save the reward, refresh role info, settle the
        // daily panel, then fill and show the settlement panel.
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    //存储奖励信息
                    MyGirl.sceneMgr.ykq.data.role.SaveRewardInfo(_buff.reward);

                    //更新角色信息
                    MyGirl.sceneMgr.ykq.ui.UpdateRoleInfo();

                    //日常的结算
                    MyGirl.sceneMgr.ykq.ui.daily.Settlement();

                    //显示奖励信息
                    MyGirl.sceneMgr.ykq.ui.settlement.SetRewardData(_buff.reward, _buff.itemList);
                    MyGirl.sceneMgr.ykq.ui.settlement.Show();
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    // The daily panel is settled on failure too, before the error tip shows the
                    // result code.
                    MyGirl.sceneMgr.ykq.ui.daily.Settlement();

                    MyGirl.sceneMgr.ykq.ui.errorTip.DailyStroyLineEventFinishFail(_buff.result);
                }
            }
            Debug.Log("SC_PlayerFinishScheme : " + _buff.result);
        }
    }



    /// <summary>
    /// 获取攻略列表
    /// </summary>
    public void GetStroyLine()
    {
        // The story-line list request has no fields.
        CS_PlayerMainSchemeList sendBuff = new CS_PlayerMainSchemeList();
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 获取攻略列表 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtGetStroyLine(SC_PlayerMainSchemeList _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    // The main ID, state and unlock list are stored before the panel refresh. The
                    // love-button effect check then receives true, while RtStroyLineAdd passes
                    // false.
                    MyGirl.sceneMgr.ykq.data.stroyLine.SaveStroyLine(_buff.mainid, _buff.state, _buff.unlocklist);

                    //更新UI
                    MyGirl.sceneMgr.ykq.ui.stroyLine.UpdateUi();

                    MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerMainSchemeList : " + _buff.result);
        }
    }


    /// <summary>
    /// 新增攻略 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtStroyLineAdd(SC_PlayerSchemeAdd _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    // The added story line is stored from its main ID and state before the panel
                    // refresh and before the effect check with false.
                    MyGirl.sceneMgr.ykq.data.stroyLine.AddStroyLine(_buff.mainid, _buff.state);

                    //更新UI
                    MyGirl.sceneMgr.ykq.ui.stroyLine.UpdateUi();

                    MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(false);
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerSchemeAdd : " + _buff.result);
        }
    }



    /// <summary>
    /// 领取体力 请求
    /// </summary>
    public void PowerReceive()
    {
        // The power-claim request has no fields.
        CS_PlayerPowerReward sendBuff = new CS_PlayerPowerReward();
        this.SendCmd(sendBuff);
    }
    /// <summary>
    /// 领取体力 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtPowerReceive(SC_PlayerPowerReward _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                if (MyGirl.sceneMgr.ykq != null)
                {
                    // The claimed power from the reply is applied first. GetMyInfoFinish then
                    // refreshes the basic info, and a tip shows language entry 14 of the ykq
                    // table.
                    MyGirl.sceneMgr.ykq.data.role.PowerReceive(_buff.power);

                    //更新基础信息
                    MyGirl.sceneMgr.ykq.GetMyInfoFinish();

                    //飘字
                    MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.Index(14), true);
                }
            }
        }
        else
        {
            //服务器限制快速重新领取
            MyGirl.sceneMgr.ykq.ui.errorTip.PowerReceiveFail(_buff.result);
            // The failure code goes to the error tip and is logged.
            Debug.Log("SC_PlayerPowerReward : " + _buff.result);
        }
    }
    /// <summary>
    /// 关于玩家领取体力状态的通知 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtPowerReceiveInfo(SC_PlayerNotifyPowerReward _buff)
    {
        // The result field of this notice is stored as the claim state and not checked as an error
        // code. Once stored, the power-button effect on the index panel is turned off.
        if (MyGirl.dataMgr.stroy.IsYKQ())
        {
            if (MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.powerReceive.SaveReceiveState(_buff.result);
                //更新UI
                //更新体力栏显示
                MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(false);
            }
        }
    }


    /// <summary>
    /// 购买充值完成 返回
    /// </summary>
    /// <param name="_buff"></param>
    public void RtPaymentDone(SC_NotifyPaymentDone _buff)
    {
        // The shop configuration is looked up by buyId. An ID with no configuration entry makes
        // the handler do nothing.
        ConfigDefYKQ.YKQShop serverShopCfg = MyGirl.configMgr.ykq.GetShopItem(_buff.buyId);
        if(serverShopCfg != null)
        {
            // Type 4 entries complete the gift-bag purchase with the configuration ID and title,
            // but only inside the YKQ scene.
            if (serverShopCfg.type == 4)//礼包
            {
                if (MyGirl.dataMgr.stroy.IsYKQ())
                {
                    if (MyGirl.sceneMgr.ykq != null)
                    {
                        //购买礼包完成
                        MyGirl.sceneMgr.ykq.ui.index.giftBag.BuyGiftBagComplete(serverShopCfg.id, serverShopCfg.title);
                    }
                }
            }
            else
            {
                // Every other type opens a generic tip, language entry 1 of the ykq shop table,
                // with no YKQ scene check.
                MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.Shop(1), true);
            }
        }
    }
}
