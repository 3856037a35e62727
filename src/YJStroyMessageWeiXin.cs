/*
 * Runs the chat conversations that step through story config entries, one YJStroyMessageWeiXinItem
 * per active conversation. StartWeiXin begins a story at its first config entry. CheckFinish
 * rebuilds items from saved message data for records in state 0, resuming at or after the last
 * recorded step. Run forwards the frame time to every item. StartTime, EndTime and Select route
 * timing and choice results to the first item matching the girl, event and story IDs, and Finish
 * removes that item. Init must run before use.
 */
using System.Collections.Generic;
using UnityEngine;

public class YJStroyMessageWeiXin
{
    /// <summary>
    /// Active conversations, keyed by the (girl, event, story) triple; every routing method acts
    /// only on the first match, so items with the same triple after it never receive calls.
    /// </summary>
    private List<YJStroyMessageWeiXinItem> weiXinList = new List<YJStroyMessageWeiXinItem>();
    private YJUiStroyCheck check;
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        check = new YJUiStroyCheck();
        check.Init();
    }

    /// <summary>
    /// 清空
    /// </summary>
    public void Clear()
    {
        // Drops all items without notifying them, so their pending waits are abandoned.
        weiXinList.Clear();
    }

    /// <summary>
    /// 运行
    /// </summary>
    /// <param name="_time"></param>
    public void Run(float _time)
    {
        if (weiXinList != null && weiXinList.Count > 0)
        {
            for (int i = 0; i < weiXinList.Count; i++)
            {
                // Each item compares _time with a start value it took from Time.time, so _time
                // must come from the same clock.
                weiXinList[i].Run(_time);
            }
        }
    }

    /// <summary>
    /// 检测完成
    /// </summary>
    public void CheckFinish()
    {
        // Saved message data: one entry per girl, each holding a list of conversation records.
        List<YJDataMessageInfo> _wxInfoList = MyGirl.sceneMgr.yj.data.message.GetWeiXinInfo();
        if (_wxInfoList != null && _wxInfoList.Count > 0)
        {
            for (int i = 0; i < _wxInfoList.Count; i++)
            {
                for (int b = 0; b < _wxInfoList[i].weiXin.Count; b++)
                {
                    // Only records in state 0 are resumed; records in any other state are skipped.
                    if (_wxInfoList[i].weiXin[b].state == 0)
                    {
                        // Stays 0 if the story config is missing, and ContinueWeiXin then creates
                        // no item.
                        int _stepID = 0;
                        if (_wxInfoList[i].weiXin[b].stepList != null && _wxInfoList[i].weiXin[b].stepList.Count > 0)
                        {
                            // Starts from the last recorded step; for example, stepList [101, 102,
                            // 105] starts from 105.
                            _stepID = _wxInfoList[i].weiXin[b].stepList[_wxInfoList[i].weiXin[b].stepList.Count - 1];
                            ConfigDefYJ.YJStory[] _storyList = MyGirl.configMgr.yj.GetStroyInfo(_wxInfoList[i].weiXin[b].stroyID.ToString());
                            if (_storyList != null)
                            {
                                for (int s = 0; s < _storyList.Length; s++)
                                {
                                    // If step 105 has choices, the conversation resumes at 105 so
                                    // the choice can be offered again; otherwise it moves on to
                                    // 105's nextid. If no entry has ID 105, _stepID stays 105.
                                    if (_storyList[s].id == _wxInfoList[i].weiXin[b].stepList[_wxInfoList[i].weiXin[b].stepList.Count - 1])
                                    {
                                        //选择
                                        if (_storyList[s].textselect != null && _storyList[s].textselect.Count > 0)
                                        {
                                            _stepID = _storyList[s].id;
                                        }
                                        //下一步
                                        else
                                        {
                                            _stepID = _storyList[s].nextid;
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            ConfigDefYJ.YJStory[] _storyList = MyGirl.configMgr.yj.GetStroyInfo(_wxInfoList[i].weiXin[b].stroyID.ToString());
                            if (_storyList != null)
                            {
                                // No recorded steps means the conversation restarts at the first
                                // config entry.
                                _stepID = _storyList[0].id;
                            }
                        }

                        // Called once for each resumable record, so several conversations for one
                        // girl can be rebuilt together.
                        ContinueWeiXin(_wxInfoList[i].girlID, _wxInfoList[i].weiXin[b].eventID, _wxInfoList[i].weiXin[b].stroyID, _stepID);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 继续微信
    /// </summary>
    /// <param name="_stepID"></param>
    private void ContinueWeiXin(int _girlID, int _eventID, int _stroyID, int _stepID)
    {
        // An item is created only when the story config exists.
        if (MyGirl.configMgr.yj.GetStroyInfo(_stroyID.ToString()) != null)
        {
            YJStroyMessageWeiXinItem _weiXinItem = new YJStroyMessageWeiXinItem();
            // false marks a resumed conversation: Init does not start a new step wait, and uses
            // the resume rules in the item instead.
            _weiXinItem.Init(_girlID, _eventID, _stroyID, _stepID, false);
            weiXinList.Add(_weiXinItem);
        }
    }

    //开始微信
    public void StartWeiXin(int _girlID, int _eventID, int _stroyID)
    {
        ConfigDefYJ.YJStory[] _storyList = MyGirl.configMgr.yj.GetStroyInfo(_stroyID.ToString());
        if (_storyList != null)
        {
            // The first array entry is the entry step, so the order of entries in the story config
            // matters.
            int _stepID = _storyList[0].id;
            //判断是否要打开页面(女主)
            if (_girlID == MyGirl.configMgr.yj.GetBase().heroineID)
            {
                MyGirl.sound.StopBgMusic();
                MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.MESSAGE_WEIXIN);
                MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.STROY_LINE);
            }

            YJStroyMessageWeiXinItem _weiXinItem = new YJStroyMessageWeiXinItem();
            // true makes Init start the first step's wait immediately.
            _weiXinItem.Init(_girlID, _eventID, _stroyID, _stepID, true);
            weiXinList.Add(_weiXinItem);
        }
    }

    //开始时间(开始计算)
    public void StartTime(int _girlID, int _eventID, int _stroyID, int _waitTime)
    {
        for (int i = 0; i < weiXinList.Count; i++)
        {
            // Stops at the first item with the matching triple.
            if (weiXinList[i].GetGirlID() == _girlID && weiXinList[i].GetEventID() == _eventID && weiXinList[i].GetStroyID() == _stroyID)
            {
                weiXinList[i].StartTime(_waitTime);
                break;
            }
        }
    }

    //结束时间
    public void EndTime(int _girlID, int _eventID, int _stroyID, int _waitTime)
    {
        for (int i = 0; i < weiXinList.Count; i++)
        {
            if (weiXinList[i].GetGirlID() == _girlID && weiXinList[i].GetEventID() == _eventID && weiXinList[i].GetStroyID() == _stroyID)
            {
                weiXinList[i].EndTime(_waitTime);
                break;
            }
        }
    }

    //选择
    public void Select(int _girlID, int _eventID, int _stroyID, int _step, int _nextID)
    {
        for (int i = 0; i < weiXinList.Count; i++)
        {
            if (weiXinList[i].GetGirlID() == _girlID && weiXinList[i].GetEventID() == _eventID && weiXinList[i].GetStroyID() == _stroyID)
            {
                weiXinList[i].Next(_step, _nextID);
                break;
            }
        }
    }

    //完成
    public void Finish(int _girlID, int _eventID, int _stroyID)
    {
        for (int i = 0; i < weiXinList.Count; i++)
        {
            if (weiXinList[i].GetGirlID() == _girlID && weiXinList[i].GetEventID() == _eventID && weiXinList[i].GetStroyID() == _stroyID)
            {
                // break follows RemoveAt, so the shifted indices never affect the loop.
                weiXinList.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// 检测继续选择
    /// </summary>
    public void CheckContinueSelect(int _girlID)
    {
        // Unlike the other routing methods, this has no break, so every item for the girl
        // re-offers its pending choice.
        for (int i = 0; i < weiXinList.Count; i++)
        {
            if (weiXinList[i].GetGirlID() == _girlID)
            {
                weiXinList[i].CheckContinueSelect();
            }
        }
    }
}
