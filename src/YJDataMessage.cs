/*
 * Keeps the player's WeiXin and phone plot progress in two lists that the server bulk-loads
 * through SaveWeiXin and SavePhone, and that later calls update one entry at a time. Girls are
 * grouped as YJDataMessageInfo entries, and each entry's weiXin or phone list holds plot entries
 * keyed by event ID plus story ID. Entries built for the WeiXin list have a null phone list, and
 * the reverse holds for the phone list. Add methods append entries, the SaveState methods rewrite
 * the state of a matched entry, and the Get and Is methods search linearly. When a girl gains her
 * first entry through an Add method, the message UI girl list is told about her.
 */
using UnityEngine;
using System.Collections.Generic;
using TalsaTo;

//短信数据
public class YJDataMessage
{

    /// <summary>
    /// The per-girl lookups stop at the first matching girlID, so a second info entry for the same
    /// girl could not be reached by them.
    /// </summary>
    private List<YJDataMessageInfo> weiXinList = new List<YJDataMessageInfo>();
    private List<YJDataMessageInfo> phoneList = new List<YJDataMessageInfo>();

   public void Init()
   {
    }

    //清除
    public void Clear()
    {
        weiXinList.Clear();
        phoneList.Clear();
    }

    //保存微信剧情列表
    public void SaveWeiXin(StoryList[] _data)
    {
        // A null array leaves the current list untouched, while any non-null array, even an empty
        // one, replaces it completely.
        if (_data != null)
        {
            weiXinList.Clear();
            for (int i = 0; i < _data.Length ; ++i)
            {
                YJDataMessageInfo data = new YJDataMessageInfo();
                data.girlID = _data[i].personid;
                data.weiXin = new List<YJDataMessageWeiXin>();

                if (_data[i].affairList != null)
                {
                    for (int j = 0; j < _data[i].affairList.Length ; ++j)
                    {
                        YJDataMessageWeiXin _weiXin = new YJDataMessageWeiXin();
                        _weiXin.eventID = _data[i].affairList[j].affairid;
                        _weiXin.stroyID = _data[i].affairList[j].storyid;
                        _weiXin.state = _data[i].affairList[j].finish;
                        _weiXin.stepList = new List<int>();
                        // The server's selected step IDs are copied in order into stepList, which
                        // IsFirstWeiXinChat later counts.
                        for (int n = 0; n < _data[i].affairList[j].selectlist.Length; ++n)
                        {
                            _weiXin.stepList.Add(_data[i].affairList[j].selectlist[n]);
                        }

                        data.weiXin.Add(_weiXin);
                    }
                }

                this.weiXinList.Add(data);
            }
        }
    }

    //新增微信剧情
    public void AddWeiXin(int _girlID, int _eventID, int _stroyID, int _stepID)
    {
        // Looks for an entry with the same girl, event and story; if one is found, the step is
        // appended to it and nothing new is created.
        for (int i = 0; i < weiXinList.Count; ++i)
        {
            if (weiXinList[i].girlID == _girlID)
            {
                for (int j = 0; j < weiXinList[i].weiXin.Count; ++j)
                {
                    if (weiXinList[i].weiXin[j].eventID == _eventID)
                    {
                        if (weiXinList[i].weiXin[j].stroyID == _stroyID)
                        {
                            // A step ID of 0 means there is no step to record, both here and for a
                            // new entry below.
                            if (_stepID != 0)
                            {
                                weiXinList[i].weiXin[j].stepList.Add(_stepID);
                            }
                            return;
                        }
                    }
                }
            }
        }

        // No entry matched, so a new one starts in the running state (0), and IsRuningWeiXin
        // reports it until SaveWeiXinState changes that state.
        YJDataMessageWeiXin _weiXin = new YJDataMessageWeiXin();
        _weiXin.eventID = _eventID;
        _weiXin.stroyID = _stroyID;
        _weiXin.state = YJDataMessageDef.WEIXIN_STATE_RUNING;
        _weiXin.stepList = new List<int>();
        if (_stepID != 0)
        {
            _weiXin.stepList.Add(_stepID);
        }

        // If the girl already has an info entry, the new plot joins her list and the UI is not
        // notified.
        for (int i = 0; i < weiXinList.Count; ++i)
        {
            if (weiXinList[i].girlID == _girlID)
            {
                weiXinList[i].weiXin.Add(_weiXin);
                return;
            }
        }

        // Only a girl with no info entry at all gets a new one here, and only this branch reaches
        // the UI call below.
        YJDataMessageInfo data = new YJDataMessageInfo();
        data.girlID = _girlID;
        data.weiXin = new List<YJDataMessageWeiXin>();
        data.weiXin.Add(_weiXin);
        this.weiXinList.Add(data);

       // Adds the girl to the message screen's girl list, reached through the global scene manager
       // chain.
       MyGirl.sceneMgr.yj.ui.message.girlList.AddWeiXinGirl(_girlID);
    }

    //保存单个剧情的状态
    public void SaveWeiXinState(int _girlID, int _eventID, int _stroyID, int _state)
    {
        // Matches the girl, then the story and event; with no match the call does nothing, so a
        // state for an entry that was never added is dropped.
        for (int i = 0; i < weiXinList.Count; ++i)
        {
            if (weiXinList[i].girlID == _girlID)
            {
                for (int j = 0; j < weiXinList[i].weiXin.Count; ++j)
                {
                    if (weiXinList[i].weiXin[j].stroyID == _stroyID)
                    {
                        if (weiXinList[i].weiXin[j].eventID == _eventID)
                        {
                            weiXinList[i].weiXin[j].state = _state;
                            return;
                        }
                    }
                }
            }
        }
    }

    //保存短信列表
    public void SavePhone(StoryList[] _data)
    {
        // Follows the same replace rule as SaveWeiXin: null keeps the old list and anything else
        // rebuilds it, and phone entries carry no step list.
        if (_data != null)
        {
            phoneList.Clear();
            for (int i = 0; i < _data.Length; ++i)
            {
                YJDataMessageInfo data = new YJDataMessageInfo();
                data.girlID = _data[i].personid;
                data.phone = new List<YJDataMessagePhone>();

                if (_data[i].affairList != null)
                {
                    for (int j = 0; j < _data[i].affairList.Length; ++j)
                    {
                        YJDataMessagePhone _phone = new YJDataMessagePhone();
                        _phone.eventID = _data[i].affairList[j].affairid;
                        _phone.stroyID = _data[i].affairList[j].storyid;
                        _phone.state = _data[i].affairList[j].finish;
                        data.phone.Add(_phone);
                    }
                }

                this.phoneList.Add(data);
            }
        }
    }

    //新增短信
    public void AddPhone(int _girlID, int _eventID, int _stroyID, int _state)
    {
        // Unlike AddWeiXin, this makes no search for an existing event and story, so repeating a
        // call adds a duplicate entry with the given state.
        YJDataMessagePhone _phone = new YJDataMessagePhone();
        _phone.eventID = _eventID;
        _phone.stroyID = _stroyID;
        _phone.state = _state;

        // A girl who already has an entry simply gets the new one appended, without a UI
        // notification.
        for (int i = 0; i < phoneList.Count; ++i)
        {
            if (phoneList[i].girlID == _girlID)
            {
                phoneList[i].phone.Add(_phone);
                return;
            }
        }

        YJDataMessageInfo data = new YJDataMessageInfo();
        data.girlID = _girlID;
        data.phone = new List<YJDataMessagePhone>();
        data.phone.Add(_phone);
        this.phoneList.Add(data);

       MyGirl.sceneMgr.yj.ui.message.girlList.AddPhoneGirl(_girlID);
    }

    //保存短信剧情状态
    public void SavePhoneState(int _girlID, int _eventID, int _stroyID, int _state)
    {
        for (int i = 0; i < phoneList.Count; ++i)
        {
            if (phoneList[i].girlID == _girlID)
            {
                for (int j = 0; j < phoneList[i].phone.Count; ++j)
                {
                    if (phoneList[i].phone[j].eventID == _eventID)
                    {
                        if (phoneList[i].phone[j].stroyID == _stroyID)
                        {
                            phoneList[i].phone[j].state = _state;
                            return;
                        }
                    }
                }
            }
        }
    }

    //获得微信信息列表
    public List<YJDataMessageInfo> GetWeiXinInfo()
    {
        // Returns the stored list itself, so callers see later updates and any change they make
        // alters this data.
        return weiXinList;
    }

    //获得微信信息数据
    public List<YJDataMessageWeiXin> GetWeiXinList(int _girlID)
    {
        // Returns the girl's live entry list, or null when she has no info entry yet, for example
        // before SaveWeiXin or AddWeiXin has added her.
        for (int i = 0; i < weiXinList.Count; ++i)
        {
            if (weiXinList[i].girlID == _girlID)
            {
                return weiXinList[i].weiXin;
            }
        }
        return null;
    }

    //是否第一次进入聊天
    public bool IsFirstWeiXinChat(int _girlID, int _eventID, int _stroyID)
    {
        for (int i = 0; i < weiXinList.Count; ++i)
        {
            if (weiXinList[i].girlID == _girlID)
            {
                for (int j = 0; j < weiXinList[i].weiXin.Count; ++j)
                {
                    if (weiXinList[i].weiXin[j].eventID == _eventID)
                    {
                        if (weiXinList[i].weiXin[j].stroyID == _stroyID)
                        {
                            // True only when the matching entry holds exactly one step, as happens
                            // just after AddWeiXin creates it with a non-zero step; zero steps,
                            // two or more steps, or no match all give false.
                            if (weiXinList[i].weiXin[j].stepList.Count == 1)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
        }

        return false;
    }

    //是否还有未完成剧情微信
    public bool IsRuningWeiXin()
    {
        // Scans every girl's entries and returns true at the first one still in state 0; an empty
        // list gives false.
        for (int i = 0; i < weiXinList.Count; ++i)
        {
            for (int j = 0; j < weiXinList[i].weiXin.Count; ++j)
            {
                if (weiXinList[i].weiXin[j].state == YJDataMessageDef.WEIXIN_STATE_RUNING)
                {
                    return true;
                }
            }
        }

        return false;
    }

    //获得电话信息列表
    public List<YJDataMessageInfo> GetPhoneInfo()
    {
        return phoneList;
    }

    //获得电话数据
    public List<YJDataMessagePhone> GetPhoneist(int _girlID)
    {
        // Runs the same search as GetWeiXinList over the phone list, returning the live list or
        // null.
        for (int i = 0; i < phoneList.Count; ++i)
        {
            if (phoneList[i].girlID == _girlID)
            {
                return phoneList[i].phone;
            }
        }

        return null;
    }

    //是否还有未完成剧情电话
    public bool IsRuningPhone()
    {
        for (int i = 0; i < phoneList.Count; ++i)
        {
            for (int j = 0; j < phoneList[i].phone.Count; ++j)
            {
                // Runs the same scan as IsRuningWeiXin, over phone entries and PHONE_STATE_RUNING.
                if (phoneList[i].phone[j].state == YJDataMessageDef.PHONE_STATE_RUNING)
                {
                    return true;
                }
            }
        }

        return false;
    }

}
