/*
 * Turns game actions into network requests and turns the server's replies into client state and
 * screen updates. Each sender builds one CS_ message, copies its arguments into the fields and
 * passes it to SendCmd, which is inherited from CommandBase. Each Rt method takes the matching SC_
 * reply and treats a result of 0 as success. On success it writes the payload into a store under
 * MyGirl.sceneMgr.yj.data or MyGirl.dataMgr, then redraws the panels that show it. On failure it
 * writes the code with Debug.Log, and many handlers also pass the code to a panel's Fail method;
 * most wrap their updates in a check that MyGirl.sceneMgr.yj is non-null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RenveVik;

/// <summary>
/// Keeps no fields of its own. Every method reads and writes shared managers reached through
/// MyGirl, so the order in which replies arrive decides what those stores and panels hold.
/// </summary>
public class CommandYJ : CommandBase
{
    /// <summary>
    /// Overrides CommandBase.Init with an empty body; with no fields there is nothing to prepare.
    /// </summary>
    public override void Init()
    {

    }

    #region 登录
    /// <summary>
    /// 打开
    /// </summary>
    public void SessionOpen()
    {
        // The request carries no fields; the session ID comes back in RtSessionOpen.
        CS_SESSION_OPEN _buff = new CS_SESSION_OPEN();
        SendCmd(_buff);
    }
    /// <summary>
    /// A non-empty sessionId is stored, the heartbeat starts and the loading scene, if present, is
    /// notified. A null or empty sessionId stops the heartbeat and overwrites the stored ID with an
    /// empty string, and the loading scene gets no callback.
    /// </summary>
    public void RtSessionOpen(SC_SESSION_OPEN _buff)
    {
        if(!String.IsNullOrEmpty(_buff.sessionId))
        {
            MyGirl.dataMgr.stroy.SaveStroySessionID(_buff.sessionId);

            // Starting the heartbeat only after a session ID is saved ties it to an open session;
            // EndHeart in the else branch and in RtSessionClose reverses it.
            MyGirl.netMgr.heart.StartHeart();

            // startAndLoading can be null, so only the callback is guarded; the ID and heartbeat
            // are already set by this point.
            if(MyGirl.sceneMgr.startAndLoading != null)
            {
                MyGirl.sceneMgr.startAndLoading.SessionOpen();
            }
        }
        else
        {
            MyGirl.netMgr.heart.EndHeart();

            MyGirl.dataMgr.stroy.SaveStroySessionID("");
        }
    }
    /// <summary>
    /// 主动绝关闭连接
    /// </summary>
    public void SessionClose()
    {
        // Only asks the server to close; all local teardown waits for RtSessionClose.
        CS_SESSION_CLOSE _buff = new CS_SESSION_CLOSE();
        SendCmd(_buff);
    }
    /// <summary>
    /// Teardown runs in a fixed order. Heart and check stop and the phase is reset before
    /// netMgr.Close. The login session ID, connection flag and close type are all updated before
    /// the LOGIN scene opens, so that scene starts with the stored state already cleared.
    /// </summary>
    public void RtSessionClose(SC_SESSION_CLOSE _buff)
    {
        // waitMask is cleared first, before anything else is torn down, so it is not left set
        // across the scene change.
        MyGirl.sceneMgr.waitMask.Clear();

        MyGirl.netMgr.heart.EndHeart();
        MyGirl.netMgr.check.EndCheck();
        MyGirl.netMgr.SetNetPhase(NetDef.NetPhase.NULL);

        MyGirl.netMgr.Close();

        MyGirl.dataMgr.login.ClearLoginSessionID();

        MyGirl.dataMgr.net.SetIsConnect(false);
        // _buff.type is stored as received; this method never branches on it.
        MyGirl.dataMgr.net.SaveSessionCloseType(_buff.type);

        // The second argument is always 0 here; the saved close type and the back-to-login flag
        // are the only per-close data stored before this call.
        MyGirl.sceneMgr.OpenScene(SceneDef.SceneType.LOGIN, 0);
    }
    /// <summary>
    /// 心跳
    /// </summary>
    public void SessionHB()
    {
        // The heartbeat request has no fields; RtSessionHB judges the link from the time value in
        // the reply.
        CS_SESSION_HB _buff = new CS_SESSION_HB();
        SendCmd(_buff);
    }
    public void RtSessionHB(SC_SESSION_HB _buff)
    {
        // A time greater than 0 counts as a good heartbeat and ends the pending check. A time of 0
        // or below is reported through check.NetError with a disconnected-from-server message.
        if(_buff.time > 0)
        {
            MyGirl.netMgr.check.EndCheck();
        }
        else
        {
            MyGirl.netMgr.check.NetError("与服务器连接断开");
        }
    }
    /// <summary>
    /// 登录
    /// </summary>
    public void Login(string _sign)
    {
        CS_Login _buff = new CS_Login();
        // The sign string goes out unchanged; this class neither builds nor checks it.
        _buff.sign = _sign;
        SendCmd(_buff);
    }
    public void RtLogin(SC_Login _buff)
    {
        // Result 0 moves the loading scene on through LoginComplete; any other code is only
        // logged, and the loading scene gets no callback.
        if(_buff.result == 0)
        {
            if(MyGirl.sceneMgr.startAndLoading != null)
            {
                MyGirl.sceneMgr.startAndLoading.LoginComplete();
            }
        }
        else
        {
            Debug.Log("SC_Login : " + _buff.result);
        }
    }
    /// <summary>
    /// 退出游戏
    /// </summary>
    public void QuitGame()
    {
        // No fields are set; RtQuitGame decides from the result whether to go on and close the
        // session.
        CS_LoginOut _buff = new CS_LoginOut();
        SendCmd(_buff);
    }
    public void RtQuitGame(SC_LoginOut _buff)
    {
        // A successful logout continues only while the yj scene exists. The back-to-login flag is
        // set before SessionClose, so it is already stored when RtSessionClose later clears the
        // session and opens the LOGIN scene.
        if(_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.dataMgr.login.SetIsBackToSceneLogin(true);

                MyGirl.commandMgr.yj.SessionClose();
            }
        }
        else
        {
            Debug.Log("SC_LoginOut : " + _buff.result);
        }
    }
    /// <summary>
    /// 游戏资源加载配置
    /// </summary> 
    public void RtResource(SC_GameResource _buff)
    {
        // resourcelist may be null. Then nothing is saved, but the end flag below is still
        // checked.
        if(_buff.resourcelist != null)
        {
            for (int i = 0; i < _buff.resourcelist.Length; i++)
            {
                // Each entry is saved as its type, name and ver in list order; a reply with three
                // entries makes three SaveLoadingInfo calls.
                MyGirl.dataMgr.loading.SaveLoadingInfo(_buff.resourcelist[i].type, _buff.resourcelist[i].name, _buff.resourcelist[i].ver);
            }
        }
        // A reply with end false only adds entries. Loading starts with the first reply whose end
        // is true, after that reply's own entries have been saved.
        if (_buff.end)
        {
            if (MyGirl.sceneMgr.startAndLoading != null)
            {
                MyGirl.sceneMgr.startAndLoading.StartLoading();
            }
        }
    }
    /// <summary>
    /// 资源加载完成
    /// </summary>
    public void LoadingFinish()
    {
        // No fields are set, so sending the message is itself the signal.
        CS_LoadingFinish _buff = new CS_LoadingFinish();
        SendCmd(_buff);
    }
    /// <summary>
    /// 进入游戏
    /// </summary>
    public void RtStart(SC_GameProcess _buff)
    {
        // Result 0 tells the loading scene to start the story through StartStroy; other codes are
        // only logged.
        if(_buff.result == 0)
        {
            if (MyGirl.sceneMgr.startAndLoading != null)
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
    /// 取玩家信息
    /// </summary>
    public void GetMyInfo()
    {
        // Empty request; the player info arrives in RtGetMyInfo.
        CS_PlayerInfo _buff = new CS_PlayerInfo();
        SendCmd(_buff);
    }
    /// <summary>
    /// On success the role info is saved first. Every later step, the background check, the role
    /// info redraw, the two wardrobe panels and CheckIsInitFirst, therefore works from the new
    /// data.
    /// </summary>
    public void RtGetMyInfo(SC_PlayerInfo _buff)
    {
        if(_buff.result == 0)
        {
            if(MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.role.SaveRoleInfo(_buff.playerinfo);

                // IsChangeBgVideo is asked after SaveRoleInfo, so the indexBgID handed to
                // ChangeBgVideo is the value just saved; when it reports no change the video is
                // not replaced.
                if(MyGirl.sceneMgr.yj.data.role.IsChangeBgVideo())
                {
                    MyGirl.sceneMgr.yj.ui.index.ChangeBgVideo(MyGirl.sceneMgr.yj.data.role.indexBgID);
                }

                MyGirl.sceneMgr.yj.ui.UpdateRoleInfo();
                MyGirl.sceneMgr.yj.ui.company.wardrobe.UpdateUi();
                MyGirl.sceneMgr.yj.ui.wardrobe.UpdateUi();

                // CheckIsInitFirst runs last, after the data is saved and the panels have been
                // redrawn.
                MyGirl.sceneMgr.yj.CheckIsInitFirst();
            }
        }
        else
        {
            Debug.Log("SC_PlayerInfo : " + _buff.result);
        }
    }
    /// <summary>
    /// 取背包列表
    /// </summary>
    public void GetEquipList()
    {
        // Empty request; the bag contents arrive in RtGetEquipList.
        CS_PlayerItemList _buff = new CS_PlayerItemList();
        SendCmd(_buff);
    }
    public void RtGetEquipList(SC_PlayerItemList _buff)
    {
        // InitDataFinish is called before the result check, so it runs on success and on failure
        // alike; the bag data and its three panels change only when the result is 0.
        MyGirl.sceneMgr.yj.InitDataFinish();

        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.bag.SaveEquipList(_buff.itemList);
                MyGirl.sceneMgr.yj.ui.bag.UpdateUi();
                MyGirl.sceneMgr.yj.ui.gallery.myInfo.UpdateUi();
                MyGirl.sceneMgr.yj.ui.UpdateRoleInfo();
            }
        }
        else
        {
            Debug.Log("SC_PlayerItemList : " + _buff.result);
        }
    }
    /// <summary>
    /// 背包物品变化
    /// </summary>
    public void RtEquipChange(SC_PlayerItemChange _buff)
    {
        // Type 0 adds the listed items and type 1 removes them; any other type changes no data.
        // The three panels are still redrawn in every case while the yj scene exists.
        if(MyGirl.sceneMgr.yj != null)
        {
            if(_buff.type == 0)
            {
                MyGirl.sceneMgr.yj.data.bag.AddEquip(_buff.itemList);
            }
            else if(_buff.type == 1)
            {
                MyGirl.sceneMgr.yj.data.bag.DelEquip(_buff.itemList);
            }

            MyGirl.sceneMgr.yj.ui.bag.UpdateUi();
            MyGirl.sceneMgr.yj.ui.gallery.myInfo.UpdateUi();
            MyGirl.sceneMgr.yj.ui.UpdateRoleInfo();
        }
    }
    /// <summary>
    /// 使用道具
    /// </summary>
    /// <param name="_ID"></param> 道具ID
    /// <param name="_count"></param> 使用数量
    public void UseEquip(int _ID, int _count)
    {
        // The item id and count go out as given; the reply returns the id and count that
        // UseComplete receives.
        CS_PlayerUseItem _buff = new CS_PlayerUseItem();
        _buff.itemid = _ID;
        _buff.itemcount = _count;
        SendCmd(_buff);
    }
    public void RtUseEquip(SC_PlayerUseItem _buff)
    {
        // Both outcomes go to bag.equipUse. On failure the raw result code is passed to UseFail
        // and is also logged.
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.bag.equipUse.UseComplete(_buff.itemid,_buff.itemcount);
            }
        }
        else
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.bag.equipUse.UseFail(_buff.result);
            }
            Debug.Log("SC_PlayerUseItem : " + _buff.result);
        }
    }
    /// <summary>
    /// 使用微信道具
    /// </summary>
    /// <param name="_ID"></param> 道具ID
    /// <param name="_count"></param> 使用数量
    public void UseWeiXinEquip(int _ID, int _count,string _weiXin)
    {
        // Like UseEquip, with a third field holding the chat id string. This message type has its
        // own reply, handled by RtUseWeiXinEquip.
        CS_WXVideoChat _buff = new CS_WXVideoChat();
        _buff.itemid = _ID;
        _buff.count = _count;
        _buff.wechatid = _weiXin;
        SendCmd(_buff);
    }
    public void RtUseWeiXinEquip(SC_WXVideoChat _buff)
    {
        // Mirrors RtUseEquip but reports to bag.equipWeiXinUse, and it reads the reply's count
        // field rather than itemcount.
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.bag.equipWeiXinUse.UseComplete(_buff.itemid, _buff.count);
            }
        }
        else
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.bag.equipWeiXinUse.UseFail(_buff.result);
            }
            Debug.Log("SC_WXVideoChat : " + _buff.result);
        }
    }
    /// <summary>
    /// 取充值列表
    /// </summary>
    public void GetShopList()
    {
        // Empty request; the charge list and the purchase counts arrive together in RtGetShopList.
        CS_MarketChargeList _buff = new CS_MarketChargeList();
        SendCmd(_buff);
    }
    public void RtGetShopList(SC_MarketChargeList _buff)
    {
        // InitDataFinish runs before the result check, so it runs whatever the result is. On
        // success three shop tables are saved before the shop panel and the index gift panel
        // redraw, so both panels read the new ids and counts.
        MyGirl.sceneMgr.yj.InitDataFinish();

        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.shop.SaveBuyID(_buff.chargeList);
                // buylimiitemList and buyitemList go to two separate stores, SaveAllBuyCount and
                // SaveBuyCount; the field names are used exactly as the message defines them.
                MyGirl.sceneMgr.yj.data.shop.SaveAllBuyCount(_buff.buylimiitemList);
                MyGirl.sceneMgr.yj.data.shop.SaveBuyCount(_buff.buyitemList);

                MyGirl.sceneMgr.yj.ui.shop.UpdateUi();
                MyGirl.sceneMgr.yj.ui.index.gift.UpdateUi();
            }
        }
        else
        {
            Debug.Log("SC_MarketChargeList : " + _buff.result);
        }
    }
    /// <summary>
    /// 购买物品 （现金与钻石）
    /// </summary>
    /// <param name="_ID"></param> 商城ID
    /// <param name="_count"></param> 数量
    public void ShopBuy(int _ID, int _count)
    {
        // Count and id are copied straight from the arguments; the reply returns the id that
        // RtShopBuy passes on.
        CS_MarketItem _buff = new CS_MarketItem();
        _buff.count = _count;
        _buff.id = _ID;
        SendCmd(_buff);
    }
    public void RtShopBuy(SC_MarketItem _buff)
    {
        // Every buy reply reaches both shop.equipBuy and tip.buyPower, success or failure.
        // buyPower is always given the shop id, while equipBuy only gets the result code on
        // failure.
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.shop.equipBuy.BuyComplete();
                MyGirl.sceneMgr.yj.ui.tip.buyPower.BuyComplete(_buff.id);
            }
        }
        else
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.shop.equipBuy.BuyFail(_buff.result);
                MyGirl.sceneMgr.yj.ui.tip.buyPower.BuyFail(_buff.id);
            }

            Debug.Log("SC_MarketItem : " + _buff.result);
        }
    }
    /// <summary>
    /// 取签到状态
    /// </summary>
    public void GetSignInfo()
    {
        // Empty request; the sign-in state arrives in RtGetSignInfo.
        CS_PlayerSignInfo _buff = new CS_PlayerSignInfo();
        SendCmd(_buff);
    }
    public void RtGetSignInfo(SC_PlayerSignInfo _buff)
    {
        // InitDataFinish runs before the result check. On success the day and type from the reply
        // are saved, then the sign panel and the left menu redraw from them.
        MyGirl.sceneMgr.yj.InitDataFinish();

        if(_buff.result == 0)
        {
            if(MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.sign.SaveSign(_buff.day,_buff.type);
                MyGirl.sceneMgr.yj.ui.index.sign.UpdateUi();
                MyGirl.sceneMgr.yj.ui.index.leftMenu.UpdateUi();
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
        CS_PlayerSign _buff = new CS_PlayerSign();
        SendCmd(_buff);
    }
    public void RtSign(SC_PlayerSign _buff)
    {
        // Success needs no handling here; only a non-zero result is logged.
        if(_buff.result != 0)
        {
            Debug.Log("SC_PlayerSign : " + _buff.result);
        }
    }
    /// <summary>
    /// 活动概要列表
    /// </summary>
    public void GetActivityList()
    {
        // Empty request; the activity summaries arrive in RtGetActivityList.
        CS_BillActivityList _buff = new CS_BillActivityList();
        SendCmd(_buff);
    }
    public void RtGetActivityList(SC_BillActivityList _buff)
    {
        // InitDataFinish runs before the result check. On success the saved activity list feeds
        // both the index activity list and the shop's iadPage.
        MyGirl.sceneMgr.yj.InitDataFinish();

        if (_buff.result == 0)
        {
            if(MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.activity.SaveList(_buff.playeractivitylist);
                MyGirl.sceneMgr.yj.ui.index.activity.UpdateList();
                MyGirl.sceneMgr.yj.ui.shop.iadPage.UpdateUi();
            }
        }
        else
        {
            Debug.Log("SC_BillActivityList : " + _buff.result);
        }
    }
    /// <summary>
    /// 新增活动推送
    /// </summary>
    public void RtActivityAdd(SC_BillActivityAddList _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                // SaveAddList returns a flag. When it is true the activity list is rebuilt with
                // UpdateList; when it is false only UpdateUi runs on the list that already exists.
                bool _haveNew = MyGirl.sceneMgr.yj.data.activity.SaveAddList(_buff.playeractivitylist);

                if(_haveNew)
                {
                    MyGirl.sceneMgr.yj.ui.index.activity.UpdateList();
                }
                else
                {
                    MyGirl.sceneMgr.yj.ui.index.activity.UpdateUi();
                }
            }
        }
        else
        {
            Debug.Log("SC_BillActivityAddList : " + _buff.result);
        }
    }
    /// <summary>
    /// 领取活动奖励
    /// </summary>
    /// <param name="_ID"></param> 任务ID
    public void ActivityPrize(int _ID)
    {
        CS_BillActivityReward _buff = new CS_BillActivityReward();
        // Only the task id is sent. RtActivityPrize acts on its reply only when the result is
        // non-zero.
        _buff.taskid = _ID;
        SendCmd(_buff);
    }
    public void RtActivityPrize(SC_BillActivityReward _buff)
    {
        if (_buff.result != 0)
        {
            Debug.Log("SC_BillActivityReward : " + _buff.result);
        }
    }
    /// <summary>
    /// 兑换礼包
    /// </summary>
    /// <param name="_key"></param>
    public void Exchange(string _key)
    {
        CS_PlayerApplyKey _buff = new CS_PlayerApplyKey();
        _buff.applykey = _key;
        SendCmd(_buff);
    }
    public void RtExchange(SC_PlayerApplyKey _buff)
    {
        // On success the returned applykeyList goes to exchange.ExchangeComplate. Any non-zero
        // code shows the same invalid-gift-code tip, whichever code it is.
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.index.exchange.ExchangeComplate(_buff.applykeyList);
            }
        }
        else
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.tip.Open1("无效的礼包码");
            }
            Debug.Log("SC_PlayerApplyKey : " + _buff.result);
        }
    }
    /// <summary>
    /// 微信进度列表
    /// </summary>
    public void GetWeiXinRecordList()
    {
        // Empty request; the chat progress list arrives in RtGetWeiXinRecordList.
        CS_PlayerWechatList _buff = new CS_PlayerWechatList();
        SendCmd(_buff);
    }
    public void RtGetWeiXinRecordList(SC_PlayerWechatList _buff)
    {
        // InitDataFinish runs before the result check. SaveWeiXin stores the list before
        // CheckFinish is called, so that check sees the saved progress.
        MyGirl.sceneMgr.yj.InitDataFinish();

        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.message.SaveWeiXin(_buff.wechatlist);
                MyGirl.sceneMgr.yj.stroyMsg.weiXin.CheckFinish();
             }
        }
        else
        {
            Debug.Log("SC_PlayerWechatList : " + _buff.result);
        }
    }
    /// <summary>
    /// 新增微信聊天
    /// </summary>
    public void AddWeiXinRecord(int _girlID, int _eventID, int _stroyID, int _step)
    {
        // The person, affair, story and step ids together name one chat step; RtAddWeiXinRecord
        // receives the same four values back.
        CS_PlayerWechatAdd _buff = new CS_PlayerWechatAdd();
        _buff.personid = _girlID;
        _buff.affairid = _eventID;
        _buff.storyid = _stroyID;
        _buff.stepid = _step;
        SendCmd(_buff);
    }
    /// <summary>
    /// Every successful reply records the step, but only a stepid above 0 touches the chat page.
    /// RtWeiXinStart records step 0 for a new story, which puts nothing on the page; a later reply
    /// with stepid 3 both records it and adds a chat line.
    /// </summary>
    public void RtAddWeiXinRecord(SC_PlayerWechatAdd _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.message.AddWeiXin(_buff.personid, _buff.affairid, _buff.storyid, _buff.stepid);

                if(_buff.stepid > 0)
                {
                    // IsFirstWeiXinChat is asked after AddWeiXin has stored this step. When it
                    // returns true, the split line is drawn before the chat line is added.
                    if (MyGirl.sceneMgr.yj.data.message.IsFirstWeiXinChat(_buff.personid,_buff.affairid,_buff.storyid))
                    {
                        MyGirl.sceneMgr.yj.ui.message.chatPage.DrawSplitLine();
                    }

                    MyGirl.sceneMgr.yj.ui.message.chatPage.AddChat(_buff.personid, _buff.affairid, _buff.storyid, _buff.stepid);
                }
            }
        }
        else
        {
            Debug.Log("SC_PlayerWechatAdd : " + _buff.result);
        }
    }
    /// <summary>
    /// 微信剧本开始
    /// </summary>
    public void RtWeiXinStart(SC_PlayerWechatStart _buff)
    {
        // The story is stored at step 0 before StartWeiXin is called, so message data already
        // holds it when that call runs with the same three ids.
        if(_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.message.AddWeiXin(_buff.personid, _buff.affairid, _buff.storyid, 0);
                MyGirl.sceneMgr.yj.stroyMsg.weiXin.StartWeiXin(_buff.personid, _buff.affairid, _buff.storyid);
            }
        }
        else
        {
            Debug.Log("SC_PlayerWechatStart : " + _buff.result);
        }
    }
    /// <summary>
    /// 完成一段对话
    /// </summary>
    public void WeiXinFinish(int _girlID, int _eventID, int _stroyID)
    {
        // Sends only the three ids that name the story; the finish flag comes back in the reply.
        CS_PlayerWechatFinish _buff = new CS_PlayerWechatFinish();
        _buff.personid = _girlID;
        _buff.affairid = _eventID;
        _buff.storyid = _stroyID;
        SendCmd(_buff);
    }
    public void RtWeiXinFinish(SC_PlayerWechatFinish _buff)
    {
        // The finish state is saved first. Then the story messenger's Finish runs, and then the
        // girl list and bottom menu redraw from the updated data.
        if(_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.message.SaveWeiXinState(_buff.personid, _buff.affairid, _buff.storyid,_buff.finish);
                MyGirl.sceneMgr.yj.stroyMsg.weiXin.Finish(_buff.personid,_buff.affairid,_buff.storyid);
                MyGirl.sceneMgr.yj.ui.message.girlList.UpdateUi();
                MyGirl.sceneMgr.yj.ui.index.bottomMenu.UpdateUi();
            }
        }
        else
        {
            Debug.Log("SC_PlayerWechatFinish : " + _buff.result);
        }
    }
    /// <summary>
    /// 开始微信时间
    /// </summary>
    public void WeiXinTimeStart(int _girlID, int _eventID, int _stroyID, int _step)
    {
        // All four ids go out as given. The remaining time is not computed here; it comes back in
        // the reply.
        CS_PlayerWechatStartTime _buff = new CS_PlayerWechatStartTime();
        _buff.personid = _girlID;
        _buff.affairid = _eventID;
        _buff.storyid = _stroyID;
        _buff.stepid = _step;
        SendCmd(_buff);
    }
    public void RtWeiXinTimeStart(SC_PlayerWechatStartTime _buff)
    {
        // The server's remaintime is passed to StartTime unchanged, together with the three story
        // ids.
        if(_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.stroyMsg.weiXin.StartTime(_buff.personid, _buff.affairid, _buff.storyid, _buff.remaintime);
            }
        }
        else
        {
            Debug.Log("SC_PlayerWechatStartTime : " + _buff.result);
        }
    }
    /// <summary>
    /// 结束微信时间
    /// </summary>
    public void WeiXinTimeEnd(int _girlID, int _eventID, int _stroyID, int _step)
    {
        // Same four fields as WeiXinTimeStart, sent as a separate finish-time message.
        CS_PlayerWechatFinishTime _buff = new CS_PlayerWechatFinishTime();
        _buff.personid = _girlID;
        _buff.affairid = _eventID;
        _buff.storyid = _stroyID;
        _buff.stepid = _step;
        SendCmd(_buff);
    }
    public void RtWeiXinTimeEnd(SC_PlayerWechatFinishTime _buff)
    {
        // EndTime also receives the server's remaintime unchanged; failures are only logged.
        if(_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.stroyMsg.weiXin.EndTime(_buff.personid,_buff.affairid,_buff.storyid,_buff.remaintime);
            }
        }
        else
        {
            Debug.Log("SC_PlayerWechatFinishTime : " + _buff.result);
        }
    }
    /// <summary>
    /// 电话进度列表
    /// </summary>
    public void GetPhoneRecordList()
    {
        // Empty request; the call progress list arrives in RtGetPhoneRecordList.
        CS_PlayerPhoneList _buff = new CS_PlayerPhoneList();
        SendCmd(_buff);
    }
    public void RtGetPhoneRecordList(SC_PlayerPhoneList _buff)
    {
        // InitDataFinish runs before the result check. Only the phone data is saved; no panel is
        // redrawn here.
        MyGirl.sceneMgr.yj.InitDataFinish();

        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.message.SavePhone(_buff.phonelist);
            }
        }
        else
        {
            Debug.Log("SC_PlayerPhoneList : " + _buff.result);
        }
    }
    /// <summary>
    /// 电话剧本开始
    /// </summary>
    public void RtPhoneStart(SC_PlayerPhoneStart _buff)
    {
        if(_buff.result == 0)
        {
            // The pushed call is added, with the same four values including finish, both to
            // message data and to the phone page.
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.message.AddPhone(_buff.personid,_buff.affairid,_buff.storyid,_buff.finish);
                MyGirl.sceneMgr.yj.ui.message.phonePage.AddPhone(_buff.personid, _buff.affairid, _buff.storyid, _buff.finish);
            }
        }
        else
        {
            Debug.Log("SC_PlayerPhoneStart : " + _buff.result);
        }
    }
    /// <summary>
    /// 完成一段对话
    /// </summary>
    public void PhoneFinish(int _girlID, int _eventID, int _stroyID)
    {
        // Sends only the three ids that name the call story; the finish flag comes back in the
        // reply.
        CS_PlayerPhoneFinish _buff = new CS_PlayerPhoneFinish();
        _buff.personid = _girlID;
        _buff.affairid = _eventID;
        _buff.storyid = _stroyID;
        SendCmd(_buff);
    }
    public void RtPhoneFinish(SC_PlayerPhoneFinish _buff)
    {
        // The phone state is saved and the matching phone page entry updated, then the girl list
        // and bottom menu redraw, in the same order as RtWeiXinFinish.
        if(_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.message.SavePhoneState(_buff.personid, _buff.affairid, _buff.storyid, _buff.finish);
                MyGirl.sceneMgr.yj.ui.message.phonePage.SetState(_buff.personid, _buff.affairid, _buff.storyid, _buff.finish);
                MyGirl.sceneMgr.yj.ui.message.girlList.UpdateUi();
                MyGirl.sceneMgr.yj.ui.index.bottomMenu.UpdateUi();
            }
        }
        else
        {
            Debug.Log("SC_PlayerPhoneFinish : " + _buff.result);
        }
    }
    /// <summary>
    /// 取主线剧情进度列表
    /// </summary>
    public void GetStroyLine()
    {
        // Empty request; the main story progress arrives in RtGetStroyLine.
        CS_PlayerMainSchemeList _buff = new CS_PlayerMainSchemeList();
        SendCmd(_buff);
    }
    public void RtGetStroyLine(SC_PlayerMainSchemeList _buff)
    {
        // InitDataFinish runs before the result check. mainid, state and unlocklist are saved
        // together before the story line panel redraws.
        MyGirl.sceneMgr.yj.InitDataFinish();

        if (_buff.result == 0)
        {
            if(MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.stroyLine.SaveStroyLine(_buff.mainid,_buff.state,_buff.unlocklist);
                MyGirl.sceneMgr.yj.ui.stroyLine.UpdateUi();
            }
        }
        else
        {
            Debug.Log("SC_PlayerMainSchemeList : " + _buff.result);
        }
    }
    /// <summary>
    /// 主线新增1条剧本
    /// </summary>
    public void RtStroyLineAdd(SC_PlayerSchemeAdd _buff)
    {
        if (_buff.result == 0)
        {
            if(MyGirl.sceneMgr.yj != null)
            {
                // A pushed addition saves one mainid and state pair through AddStroyLine, then the
                // panel redraws.
                MyGirl.sceneMgr.yj.data.stroyLine.AddStroyLine(_buff.mainid, _buff.state);
                MyGirl.sceneMgr.yj.ui.stroyLine.UpdateUi();
            }
        }
        else
        {
            Debug.Log("SC_PlayerSchemeAdd : " + _buff.result);
        }
    }
    /// <summary>
    /// 进入剧本
    /// </summary>
    public void StroyLineRun(int _ID)
    {
        CS_PlayerProcessScheme _buff = new CS_PlayerProcessScheme();
        _buff.schemeid = _ID;
        // Requests built by this method always carry type 0.
        _buff.type = 0;
        SendCmd(_buff);
    }
    public void RtStroyLineRun(SC_PlayerProcessScheme _buff)
    {
        // On success, only scenetype 1 or 2 calls StartStroy with schemeid and storyid; any other
        // scenetype leaves the UI as it is. Any failure goes to StartStroyFail with the code.
        if (_buff.result == 0)
        {
            if(MyGirl.sceneMgr.yj != null)
            {
                if(_buff.scenetype == 1)
                {
                    MyGirl.sceneMgr.yj.ui.stroy.StartStroy(_buff.schemeid, _buff.storyid);
                }
                else if(_buff.scenetype == 2)
                {
                    MyGirl.sceneMgr.yj.ui.stroy.StartStroy(_buff.schemeid, _buff.storyid);
                }
            }
        }
        else
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.stroy.StartStroyFail(_buff.result);
            }

            Debug.Log("SC_PlayerProcessScheme : " + _buff.result);
        }
    }
    /// <summary>
    /// 剧情结束
    /// </summary>
    /// <param name="_ID"></param>
    public void StroyLineFinish(int _ID, List<int> _dialogueIDList, int _guideID = 0, int _guideSkip = 0)
    {
        CS_PlayerFinishScheme _buff = new CS_PlayerFinishScheme();
        _buff.schemeid = _ID;
        // guideid and guidestepid take the default value 0 when the caller passes no guide values.
        _buff.guideid = _guideID;
        _buff.guidestepid = _guideSkip;

        // With a null list, selectlist keeps the value the message was built with. Otherwise the
        // chosen dialogue ids are copied in list order, so [12, 15] becomes {12, 15}.
        if(_dialogueIDList != null)
        {
            _buff.selectlist = _dialogueIDList.ToArray();
        }

        SendCmd(_buff);
    }
    public void RtStroyLineFinish(SC_PlayerFinishScheme _buff)
    {
        // StroySettlement applies the reward to role data before the settlement panel opens and
        // receives the reward, items, storyid and affairid. UpdateRoleInfo runs last, so the role
        // info it shows already includes the reward.
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.role.StroySettlement(_buff.reward);

                MyGirl.sceneMgr.yj.ui.stroySettlement.Open();

                MyGirl.sceneMgr.yj.ui.stroySettlement.SetData(_buff.reward,_buff.itemList,_buff.storyid,_buff.affairid); 

                MyGirl.sceneMgr.yj.ui.UpdateRoleInfo();
            }
        }
        else
        {
            Debug.Log("SC_PlayerFinishScheme : " + _buff.result);
        }
    }
    /// <summary>
    /// 取邮箱列表
    /// </summary>
    public void GetMailList()
    {
        // Empty request; the mailbox contents arrive in RtGetMailList.
        CS_MailList _buff = new CS_MailList();
        SendCmd(_buff);
    }
    public void RtGetMailList(SC_MailList _buff)
    {
        // InitDataFinish runs before the result check. The mail list and newMailNum are saved
        // together before the mail panel redraws.
        MyGirl.sceneMgr.yj.InitDataFinish();

        if (_buff.result == 0)
        {
            if(MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.mail.SaveMail(_buff.list, _buff.newMailNum);
                MyGirl.sceneMgr.yj.ui.mail.UpdateUi();
            }
        }
        else
        {
            Debug.Log("SC_MailList : " + _buff.result);
        }
    }
    /// <summary>
    /// 删除邮件
    /// </summary>
    public void DelMail(List<int> _IDList)
    {
        // A null or empty list sends nothing, so no SC_DeleteMail reply follows. Otherwise the ids
        // are copied into an array of the same length, so [3, 8] gives mailId {3, 8}.
        if(_IDList != null && _IDList.Count > 0)
        {
            CS_DeleteMail _buff = new CS_DeleteMail();
            _buff.mailId = new int[_IDList.Count];

            for (int i = 0; i < _IDList.Count; i++)
            {
                _buff.mailId[i] = _IDList[i];
            }

            SendCmd(_buff);
        }
    }
    public void RtDelMail(SC_DeleteMail _buff)
    {
        // The reply returns the deleted ids. Local data drops exactly those, then the mail panel
        // and bottom menu redraw.
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.mail.DelMail(_buff.mailId);
                MyGirl.sceneMgr.yj.ui.mail.UpdateUi();
                MyGirl.sceneMgr.yj.ui.index.bottomMenu.UpdateUi();
            }
        }
        else
        {
            Debug.Log("SC_DeleteMail : " + _buff.result);
        }
    }
    /// <summary>
    /// 领取附件
    /// </summary>
    /// <param name="_IDList"></param>
    public void GetMail(List<int> _IDList)
    {
        // Same guard and copy as DelMail: a null or empty list sends no request.
        if(_IDList != null && _IDList.Count > 0)
        {
            CS_GetMailAttachment _buff = new CS_GetMailAttachment();
            _buff.mailId = new int[_IDList.Count];

            for (int i = 0; i < _IDList.Count; i++)
            {
                _buff.mailId[i] = _IDList[i];
            }

            SendCmd(_buff);
        }
    }
    public void RtGetMail(SC_GetMailAttachment _buff)
    {
        // The returned ids are marked as collected, and the mail panel runs UpdateState rather
        // than UpdateUi.
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.mail.GetMail(_buff.mailId);
                MyGirl.sceneMgr.yj.ui.mail.UpdateState();
                MyGirl.sceneMgr.yj.ui.index.bottomMenu.UpdateUi();
            }
        }
        else
        {
            Debug.Log("SC_GetMailAttachment : " + _buff.result);
        }
    }
    /// <summary>
    /// 阅读邮件
    /// </summary>
    /// <param name="_ID"></param>
    public void ReadMail(int _ID)
    {
        CS_ReadMail _buff = new CS_ReadMail();
        _buff.mailId = _ID;
        SendCmd(_buff);
    }
    public void RtReadMail(SC_ReadMail _buff)
    {
        if (_buff.result == 0)
        {
            // The update needs both the yj scene and a non-null head. The mail id is read from
            // head, while the body text comes from content.
            if(MyGirl.sceneMgr.yj != null && _buff.head != null)
            {
                MyGirl.sceneMgr.yj.ui.mail.readPage.ReadMailComplete(_buff.head.mailId, _buff.content);
                MyGirl.sceneMgr.yj.ui.index.bottomMenu.UpdateUi();
            }
        }
        else
        {
            Debug.Log("SC_ReadMail : " + _buff.result);
        }
    }
    /// <summary>
    /// 收到新邮件
    /// </summary>
    public void RtNewMail(SC_NewMailNotify _buff)
    {
        // Adds the pushed mail head, then redraws the mail panel and bottom menu; this message has
        // no result check.
        MyGirl.sceneMgr.yj.data.mail.AddMail(_buff.mailHead);
        MyGirl.sceneMgr.yj.ui.mail.UpdateUi();
        MyGirl.sceneMgr.yj.ui.index.bottomMenu.UpdateUi();
    }
    /// <summary>
    /// 装备交友
    /// </summary>
    public void LuckdrawGirl(int _count)
    {
        CS_RollLotteryCharacter _buff = new CS_RollLotteryCharacter();
        // The draw count goes out as given; the reply's count and item list are what the luckDraw
        // panel receives.
        _buff.count = _count;
        SendCmd(_buff);
    }
    public void RtLuckdrawGirl(SC_RollLotteryCharacter _buff)
    {
        // Success passes the reply's count and itemList to LuckdrawGirlComplete. Failure goes to
        // LuckdrawFail, the same method RtLuckdrawEquip uses.
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.luckDraw.LuckdrawGirlComplete(_buff.count,_buff.itemList);
            }
        }
        else
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.luckDraw.LuckdrawFail(_buff.result);
            }

            Debug.Log("SC_RollLotteryCharacter : " + _buff.result);
        }
    }
    /// <summary>
    /// 装备招聘
    /// </summary>
    public void LuckdrawEquip(int _count)
    {
        CS_RollLotteryEquip _buff = new CS_RollLotteryEquip();
        _buff.count = _count;
        SendCmd(_buff);
    }
    public void RtLuckdrawEquip(SC_RollLotteryEquip _buff)
    {
        // Handled like RtLuckdrawGirl, except that the success call is LuckdrawEquipComplete.
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.luckDraw.LuckdrawEquipComplete(_buff.count,_buff.itemList);
            }
        }
        else
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.luckDraw.LuckdrawFail(_buff.result);
            }

            Debug.Log("SC_RollLotteryEquip : " + _buff.result);
        }
    }
    /// <summary>
    /// 取服饰列表
    /// </summary>
    public void GetWardrobeList()
    {
        CS_PlayerClothesList _buff = new CS_PlayerClothesList();
        SendCmd(_buff);
    }
    public void RtGetWardrobeList(SC_PlayerClothesList _buff)
    {
        // InitDataFinish runs before the result check. The clothes list is only saved; no panel is
        // redrawn here.
        MyGirl.sceneMgr.yj.InitDataFinish();

        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.wardrobe.SaveWardrobeList(_buff.clothesList);
            }
        }
        else
        {
            Debug.Log("SC_PlayerClothesList : " + _buff.result);
        }
    }
    /// <summary>
    /// 取解锁服饰
    /// </summary>
    public void UnlockWardrobe(int _ID)
    {
        CS_UnlockClothes _buff = new CS_UnlockClothes();
        _buff.clothid = _ID;
        SendCmd(_buff);
    }
    public void RtUnlockWardrobe(SC_UnlockClothes _buff)
    {
        // Only failure is handled. Both company.wardrobe and the standalone wardrobe panel get
        // WardrobeBuyFail with the code; a successful unlock changes nothing in this method.
        if(_buff.result != 0)
        {
            if(MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.company.wardrobe.WardrobeBuyFail(_buff.result);
                MyGirl.sceneMgr.yj.ui.wardrobe.WardrobeBuyFail(_buff.result);
            }

            Debug.Log("SC_UnlockClothes : " + _buff.result);
        }
    }
    /// <summary>
    /// 剧情新增服饰推送
    /// </summary>
    public void RtAddWardrobe(SC_AddClothes _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                // Pushed clothes are added through AddWardrobeList, then both wardrobe panels
                // redraw.
                MyGirl.sceneMgr.yj.data.wardrobe.AddWardrobeList(_buff.clothesList);
                MyGirl.sceneMgr.yj.ui.company.wardrobe.UpdateUi();
                MyGirl.sceneMgr.yj.ui.wardrobe.UpdateUi();
            }
        }
        else
        {
            Debug.Log("SC_AddClothes : " + _buff.result);
        }
    }
    /// <summary>
    /// 取女主列表
    /// </summary>
    public void GetCharacterList()
    {
        //发送取女主列表
        CS_PlayerCharacterList _buff = new CS_PlayerCharacterList();
        SendCmd(_buff);
    }
    public void RtGetCharacterList(SC_PlayerCharacterList _buff)
    {
        // InitDataFinish runs before the result check. On success the characters are saved and
        // company.character redraws.
        MyGirl.sceneMgr.yj.InitDataFinish();

        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.character.SaveCharacter(_buff.characterInfolist);
                MyGirl.sceneMgr.yj.ui.company.character.UpdateUi();
            }
        }
        else
        {
            Debug.Log("SC_PlayerCharacterList : " + _buff.result);
        }
    }
    public void RtAddCharacter(SC_PlayerCharacterAdd _buff)
    {
        // Adds the pushed characters, then redraws company.index, character and characterInfo;
        // this message has no result check.
        MyGirl.sceneMgr.yj.data.character.AddCharacter(_buff.characterInfolist);

        MyGirl.sceneMgr.yj.ui.company.index.UpdateUi();
        MyGirl.sceneMgr.yj.ui.company.character.UpdateUi();
        MyGirl.sceneMgr.yj.ui.company.characterInfo.UpdateUi();
    }
    /// <summary>
    /// 女主升级
    /// </summary>
    public void characterLevelUp(int _ID)
    {
        CS_PlayerCharacterLevelUp _buff = new CS_PlayerCharacterLevelUp();
        // The message spells the field persionid; it carries the character id.
        _buff.persionid = _ID;
        SendCmd(_buff);
    }
    public void RtcharacterLevelUp(SC_PlayerCharacterLevelUp _buff)
    {
        // On success the server's exp and level are stored and the company panels redraw, with
        // character.UpdateUi given the id. A level-up sound then plays for that character.
        // Failures go to errorTip.CharacterLevelUpFail.
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.character.LevelUpCharacter(_buff.persionid,_buff.exp,_buff.level);
                MyGirl.sceneMgr.yj.ui.company.index.UpdateUi();
                MyGirl.sceneMgr.yj.ui.company.character.UpdateUi(_buff.persionid);
                MyGirl.sceneMgr.yj.ui.company.characterInfo.UpdateUi();
                MyGirl.sceneMgr.yj.sound.PlayCharacterLevelUpSound(_buff.persionid);
            }
        }
        else
        {
            if(MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.errorTip.CharacterLevelUpFail(_buff.result);
            }

            Debug.Log("SC_PlayerCharacterLevelUp : " + _buff.result);
        }
    }
    /// <summary>
    /// 女主消耗道具
    /// </summary>
    public void CharacterUseExpEquip(int _ID, int _equipID, int _count)
    {
        CS_PlayerUseExpItem _buff = new CS_PlayerUseExpItem();
        _buff.persionid = _ID;
        _buff.itemid = _equipID;
        _buff.itemcount = _count;
        SendCmd(_buff);
    }
    public void RtCharacterUseExpEquip(SC_PlayerUseExpItem _buff)
    {
        // Only a non-zero result is logged; success changes nothing here.
        if (_buff.result != 0)
        {
            Debug.Log("SC_PlayerUseExpItem : " + _buff.result);
        }
    }
    /// <summary>
    /// 女主换装
    /// </summary>
    public void ChangeCharacterSkin(int _ID, string _skin)
    {
        CS_PlayerChangeSkin _buff = new CS_PlayerChangeSkin();
        // Fills only the skin field. ChangeCharacterVideoSkin uses the same message type with idle
        // instead, and the replies to both go to RtChangeCharacterSkin.
        _buff.persionid = _ID;
        _buff.skin = _skin;
        SendCmd(_buff);
    }
    /// <summary>
    /// 女主视频制装
    /// </summary>
    public void ChangeCharacterVideoSkin(int _ID, string _skin)
    {
        CS_PlayerChangeSkin _buff = new CS_PlayerChangeSkin();
        _buff.persionid = _ID;
        // Fills idle instead of skin, so the skin field keeps the value the message was built
        // with.
        _buff.idle = _skin;
        SendCmd(_buff);
    }
    public void RtChangeCharacterSkin(SC_PlayerChangeSkin _buff)
    {
        // Both skin and idle from the reply are passed to ChangeSkin, so this one handler serves
        // both senders above. Three company panels then redraw.
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.character.ChangeSkin(_buff.persionid,_buff.skin, _buff.idle);
                MyGirl.sceneMgr.yj.ui.company.character.UpdateUi();
                MyGirl.sceneMgr.yj.ui.company.characterInfo.UpdateUi();
                MyGirl.sceneMgr.yj.ui.company.characterWardrobe.UpdateUi();
            }
        }
        else
        {
            Debug.Log("SC_PlayerChangeSkin : " + _buff.result);
        }
    }
    /// <summary>
    /// 道具合成
    /// </summary>
    public void Compose(int _composeID)
    {
        CS_SynthesisItem _buff = new CS_SynthesisItem();
        _buff.itemId = _composeID;
        SendCmd(_buff);
    }
    public void RtCompose(SC_SynthesisItem _buff)
    {
        // Success redraws only company.character. Any failure shows the same composition-failed
        // tip, whatever the code.
        if(_buff.result == 0)
        {
            //合成成功
            if(MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.company.character.UpdateUi();
            }
        }
        else
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.tip.Open1("合成失败");
            }

            Debug.Log("SC_SynthesisItem : " + _buff.result);
        }
    }
    /// <summary>
    /// 更换主界面女主
    /// </summary>
    public void ChangeIndexBg(int _bgVideoID)
    {
        CS_PlayerChangeSceneId _buff = new CS_PlayerChangeSceneId();
        _buff.sceneid = _bgVideoID;
        SendCmd(_buff);
    }
    public void RtChangeIndexBg(SC_PlayerChangeSceneId _buff)
    {
        // The video is switched to the sceneid the reply returns, then a tip confirms that the
        // main screen has changed.
        if(_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.index.ChangeBgVideo(_buff.sceneid);

                MyGirl.sceneMgr.yj.ui.tip.Open1("主界面女主形象已更换，快去看看吧！");
            }
        }
        else
        {
            Debug.Log("SC_PlayerChangeSceneId : " + _buff.result);
        }
    }
    /// <summary>
    /// 取关卡列表
    /// </summary>
    public void GetChapterList()
    {
        CS_PlayerInstanceList _buff = new CS_PlayerInstanceList();
        SendCmd(_buff);
    }
    public void RtGetChapterList(SC_PlayerInstanceList _buff)
    {
        // InitDataFinish runs before the result check. The instance list is saved before the
        // chapter panel redraws.
        MyGirl.sceneMgr.yj.InitDataFinish();

        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.chapter.SaveChapterList(_buff.instancelist);
                MyGirl.sceneMgr.yj.ui.chapter.UpdateUi();
            }
        }
        else
        {
            Debug.Log("SC_PlayerInstanceList : " + _buff.result);
        }
    }
    /// <summary>
    /// 完成关卡
    /// </summary>
    public void ChapterFinish(int _nodeID,List<int> _characterIDList)
    {
        CS_PlayerFinishInstance _buff = new CS_PlayerFinishInstance();
        _buff.instanceid = _nodeID;
        // The character id list is copied into an array in list order.
        _buff.characterids = _characterIDList.ToArray();
        SendCmd(_buff);
    }
    public void RtChapterFinish(SC_PlayerFinishInstance _buff)
    {
        // On success the result is saved and the chapter panel redrawn, then the select page is
        // hidden. The animation is then opened, given the result and reward list, and started;
        // SetData comes before StartAni, so the animation starts with this reply's data.
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.chapter.FinishChapter(_buff.playerInstanceResult);
                MyGirl.sceneMgr.yj.ui.chapter.UpdateUi();
                MyGirl.sceneMgr.yj.ui.chapter.selectPage.gameObject.SetActive(false);
                MyGirl.sceneMgr.yj.ui.chapter.animation.Open();
                MyGirl.sceneMgr.yj.ui.chapter.animation.SetData(_buff.playerInstanceResult,_buff.rewardlist);
                MyGirl.sceneMgr.yj.ui.chapter.animation.StartAni();
            }
        }
        else
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                // A failure stays on the select page, which receives the code through
                // ChapterFinishFail.
                MyGirl.sceneMgr.yj.ui.chapter.selectPage.ChapterFinishFail(_buff.result);
            }

            Debug.Log("SC_PlayerFinishInstance : " + _buff.result);
        }
    }
    /// <summary>
    /// 剧情更新关卡信息
    /// </summary>
    public void RtChapterAdd(SC_PlayerInstanceAdd _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                // Pushed instances are added through AddChapter, then the chapter panel redraws.
                MyGirl.sceneMgr.yj.data.chapter.AddChapter(_buff.instancelist);
                MyGirl.sceneMgr.yj.ui.chapter.UpdateUi();
            }
        }
        else
        {
            Debug.Log("SC_PlayerInstanceAdd : " + _buff.result);
        }
    }
    /// <summary>
    /// Sends an empty CS_PlayerMemory; its SC_PlayerMemory reply is handled by RtGetGalleryList.
    /// </summary>
    public void GetGalleryList()
    {
        CS_PlayerMemory _buff = new CS_PlayerMemory();
        SendCmd(_buff);
    }
    public void RtGetGalleryList(SC_PlayerMemory _buff)
    {
        // InitDataFinish runs before the result check. Only the video data is saved; nothing is
        // redrawn.
        MyGirl.sceneMgr.yj.InitDataFinish();

        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.video.SaveVideoList(_buff.memorylist);
            }
        }
        else
        {
            Debug.Log("SC_PlayerMemory : " + _buff.result);
        }
    }
    public void RtAddGallery(SC_AddMemory _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {

                // Pushed memories are added to the video data before the gallery redraws.
                MyGirl.sceneMgr.yj.data.video.AddVideo(_buff.memorylist);

                MyGirl.sceneMgr.yj.ui.gallery.UpdateUi();
            }
        }
        else
        {
            Debug.Log("SC_AddMemory : " + _buff.result);
        }
    }
    /// <summary>
    /// 解锁主页面完整视频
    /// </summary>
    public void GalleryUnLockHy()
    {
        CS_PlayerMainVideoUnlocked _buff = new CS_PlayerMainVideoUnlocked();
        SendCmd(_buff);
    }
    public void RtGalleryUnLockHy(SC_PlayerMainVideoUnlocked _buff)
    {
        // Success calls UnlockHYComplete, and failure passes the code to UnlockHYFail.
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.gallery.UnlockHYComplete();
            }
        }
        else
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.gallery.UnlockHYFail(_buff.result);
            }

            Debug.Log("SC_PlayerMainVideoUnlocked : " + _buff.result);
        }
    }
    /// <summary>
    /// The memory id goes in a field spelled momoryid; the reply is handled by RtGalleryBuyMomery.
    /// </summary>
    public void GalleryBuyMomeryVideo(int _ID)
    {
        CS_MomoryUnLocked _buff = new CS_MomoryUnLocked();
        _buff.momoryid = _ID;
        SendCmd(_buff);
    }
    public void RtGalleryBuyMomery(SC_MomoryUnLocked _buff)
    {
        // Success only redraws the gallery; no data is saved in this method. Failure goes to
        // BuyMomeryFail.
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.gallery.UpdateUi();
            }
        }
        else
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.gallery.BuyMomeryFail(_buff.result);
            }

            Debug.Log("SC_MomoryUnLocked : " + _buff.result);
        }
    }
    /// <summary>
    /// 保存指引步骤
    /// </summary>
    /// <param name="_guideID"></param>
    public void SaveGuide(int _guideID)
    {
        CS_PlayerGuideStep _buff = new CS_PlayerGuideStep();
        // The guide id is sent in the step field.
        _buff.step = _guideID;
        SendCmd(_buff);
    }
    public void RtSaveGuide(SC_PlayerGuideStep _buff)
    {
        // Success needs no action; only a non-zero result is logged.
        if(_buff.result == 0)
        {
            //做记录日志，不用逻辑处理
        }
        else
        {
            Debug.Log("SC_PlayerGuideStep : " + _buff.result);
        }
    }
    /// <summary>
    /// 支付成功通知
    /// </summary>
    public void RtPaymentDone(SC_NotifyPaymentDone _buff)
    {
        // The config lookup feeds only the two log lines. _config may be null, and the second log
        // checks for that before reading adjustToken.
        ConfigDefYJ.YJShop _config = MyGirl.configMgr.yj.GetShopItem(_buff.buyId);

        Debug.Log(" _config ::" + _buff.buyId);

        Debug.Log(" _config ::" + (_config != null ? _config.adjustToken : null));

        // While the yj scene exists, a recharge-success tip is shown and the SDK manager receives
        // "success"; otherwise neither happens.
        if (MyGirl.sceneMgr.yj != null)
        {
            MyGirl.sceneMgr.yj.ui.tip.Open1("充值成功");
            MyGirl.sdkMgr.PayCallBack("success");
        }

        // This applies only when net.topIadShow is set and the buy id is 401 or 19402. A
        // PlayerPrefs key made of the account string followed by the id is set to 1, so account
        // abc and id 401 give the key abc401.
        if(MyGirl.dataMgr.net.topIadShow)
        {
            if (_buff.buyId == 401 || _buff.buyId == 19402)
            {
                // The stored user name is used when it is non-empty; otherwise the FB uid is used.
                string _account = string.IsNullOrEmpty(MyGirl.dataMgr.account.GetUser()) ? MyGirl.dataMgr.account.GetFBUid() : MyGirl.dataMgr.account.GetUser();

                // HasKey limits the write to the first time; later payments with the same account
                // and id leave the key as it is.
                if(!PlayerPrefs.HasKey(_account + _buff.buyId.ToString()))
                {
                    PlayerPrefs.SetInt(_account + _buff.buyId.ToString(), 1);
                    // PlayerPrefs.Save writes the change to disk now rather than waiting for the
                    // application to quit.
                    PlayerPrefs.Save();
                }
            }
        }
    }
    /// <summary>
    /// 修改昵称
    /// </summary>
    public void Rename(string _name)
    {
        CS_ModifyName _buff = new CS_ModifyName();
        // The nickname goes out as given. A rejection comes back as a non-zero result that
        // RenameFail receives.
        _buff.nickname = _name;
        SendCmd(_buff);
    }
    public void RtRename(SC_ModifyName _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.rename.RenameComplete();
            }
        }
        else
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.rename.RenameFail(_buff.result);
            }

            Debug.Log("SC_ModifyName : " + _buff.result);
        }
    }
    /// <summary>
    /// 获取当前排行榜
    /// </summary>
    public void GetCurrentRankList()
    {
        CS_CharacterFavorRankList _buff = new CS_CharacterFavorRankList();
        SendCmd(_buff);
    }
    public void RtGetCurrentRankList(SC_CharacterFavorRankList _buff)
    {
        // This handler does not call InitDataFinish, unlike RtGetLastRankList. Success saves the
        // current list before GetCurrentRankComplete runs; failure goes to GetCurrentRankFail.
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.rank.SaveCurrentRankList(_buff.characterFavorList);
                MyGirl.sceneMgr.yj.ui.index.rank.GetCurrentRankComplete();
            }
        }
        else
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.index.rank.GetCurrentRankFail(_buff.result);
            }

            Debug.Log("SC_CharacterFavorRankList : " + _buff.result);
        }
    }
    /// <summary>
    /// 获取过去排行榜
    /// </summary>
    public void GetLastRankList()
    {
        CS_LastCharacterFavorRankList _buff = new CS_LastCharacterFavorRankList();
        SendCmd(_buff);
    }
    public void RtGetLastRankList(SC_LastCharacterFavorRankList _buff)
    {
        // InitDataFinish runs before the result check. The last rank list is saved before
        // GetLastRankComplete runs.
        MyGirl.sceneMgr.yj.InitDataFinish();

        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.rank.SaveLastRankList(_buff.lastcharacterFavorList);
                MyGirl.sceneMgr.yj.ui.index.rank.GetLastRankComplete();
            }
        }
        else
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.index.rank.GetLastRankFail(_buff.result);
            }

            Debug.Log("SC_LastCharacterFavorRankList : " + _buff.result);
        }
    }
    /// <summary>
    /// 提交排行榜数据
    /// </summary>
    /// <param name="_ID"></param> 女主Id
    /// <param name="_favorNum"></param> 好感度增加数量
    public void RankListFavor(int _ID,int _favorNum)
    {
        CS_CharacterFavor _buff = new CS_CharacterFavor();
        // The character id and the favor amount go out as given.
        _buff.characterid = _ID;
        _buff.favornum = _favorNum;
        SendCmd(_buff);
    }
    public void RtRankListFavor(SC_CharacterFavor _buff)
    {
        // Success saves the returned favor entry, redraws the rank panel, then refreshes the item
        // for characterFavorList.characterid.
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.rank.SaveRankFavor(_buff.characterFavorList);
                MyGirl.sceneMgr.yj.ui.index.rank.UpdateUi();
                MyGirl.sceneMgr.yj.ui.index.rank.UpdateCurrentItem(_buff.characterFavorList.characterid);

                // Rewards are shown only when the list is non-null and non-empty. Each reward
                // becomes one YJDataBagItem, so itemid 5 with itemcount 2 becomes equipID 5 and
                // count 2.
                if (_buff.rewarditems != null && _buff.rewarditems.Length > 0)
                {
                    List<YJDataBagItem> _equipList = new List<YJDataBagItem>();

                    for (int i = 0; i < _buff.rewarditems.Length; i++)
                    {
                        YJDataBagItem _equip = new YJDataBagItem();
                        _equip.equipID = _buff.rewarditems[i].itemid;
                        _equip.count = _buff.rewarditems[i].itemcount;
                        _equipList.Add(_equip);
                    }

                    MyGirl.sceneMgr.yj.ui.equipNumInfo.SetData(_equipList);
                }
            }
        }
        else
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.errorTip.RankFavorFail(_buff.result);
            }

            Debug.Log("SC_CharacterFavor : " + _buff.result);
        }
    }
    /// <summary>
    /// 获取约会信息
    /// </summary>
    public void GetInvitationInfo()
    {
        CS_PlayerInvitationInfo _buff = new CS_PlayerInvitationInfo();
        SendCmd(_buff);
    }
    public void RtGetInvitationInfo(SC_PlayerInvitationInfo _buff)
    {
        // InitDataFinish runs before the result check. SaveInfo takes the whole reply, then the
        // top menu and invitation panel update.
        MyGirl.sceneMgr.yj.InitDataFinish();

        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.invitation.SaveInfo(_buff);

                MyGirl.sceneMgr.yj.ui.index.topMenu.UpdateUi();
                MyGirl.sceneMgr.yj.ui.index.invitation.GetInfoComplete();
            }
        }
        else
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.index.invitation.GetInfoFail(_buff.result);
            }

            Debug.Log("SC_PlayerInvitationInfo : " + _buff.result);
        }
    }

    /// <summary>
    /// 邀请
    /// </summary>
    public void Invitation(int _characterID,int _chotheID,string _line,int _time)
    {
        CS_Invitation _buff = new CS_Invitation();
        // Character id, cloth id, line name and time count go out as given.
        _buff.character = _characterID;
        _buff.clothid = _chotheID;
        _buff.linename = _line;
        _buff.timecount = _time;
        SendCmd(_buff);
    }
    public void RtInvitation(SC_Invitation _buff)
    {
        // Success calls InvitationComplete, and failure passes the code to InvitationFail.
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.index.invitation.InvitationComplete();
            }
        }
        else
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.index.invitation.InvitationFail(_buff.result);
            }

            Debug.Log("SC_Invitation : " + _buff.result);
        }
    }
    /// <summary>
    /// 约会解锁服饰
    /// </summary>
    public void InvitationUnlockChother(int _characterID,int _chotheID)
    {
        CS_InvitationClothUnlock _buff = new CS_InvitationClothUnlock();
        _buff.character = _characterID;
        _buff.clothid = _chotheID;
        SendCmd(_buff);
    }
    public void RtInvitationUnlockChother(SC_InvitationClothUnlock _buff)
    {
        // Only failure is handled, through errorTip.InvitationUnlockChotherFail; success changes
        // nothing here.
        if (_buff.result != 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.errorTip.InvitationUnlockChotherFail(_buff.result);
            }

            Debug.Log("SC_InvitationClothUnlock : " + _buff.result);
        }
    }
    /// <summary>
    /// 添加标签
    /// </summary>
    public void InvitationLabel(int _characterID, int _label)
    {
        CS_InvitationLable _buff = new CS_InvitationLable();
        _buff.characterid = _characterID;
        _buff.lableid = _label;
        SendCmd(_buff);
    }
    public void RtInvitationLabel(SC_InvitationLable _buff)
    {
        // Only failure is handled, through invitation.AddLabelFail; success changes nothing here.
        if (_buff.result != 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.index.invitation.AddLabelFail(_buff.result);
            }

            Debug.Log("SC_InvitationLable : " + _buff.result);
        }
    }
    /// <summary>
    /// 获取女神卡信息
    /// </summary>
    public void GetMoonCardInfo()
    {
        CS_PlayerVipInfo _buff = new CS_PlayerVipInfo();
        SendCmd(_buff);
    }
    public void RtGetMoonCardInfo(SC_PlayerVipInfo _buff)
    {
        // InitDataFinish runs before the result check. The card type and remaining days are saved
        // before the moonCard panel redraws.
        MyGirl.sceneMgr.yj.InitDataFinish();

        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.data.moonCard.SaveData(_buff.type, _buff.remainday);
                MyGirl.sceneMgr.yj.ui.index.moonCard.UpdateUi();
            }
        }
        else
        {
            Debug.Log("SC_PlayerVipInfo : " + _buff.result);
        }
    }
    /// <summary>
    /// 领取女神卡奖励
    /// </summary>
    public void MoonCardReward()
    {
        CS_PlayerVipReward _buff = new CS_PlayerVipReward();
        SendCmd(_buff);
    }
    public void RtMoonCardReward(SC_PlayerVipReward _buff)
    {
        // Success calls GetEquipComplete, and failure passes the code to GetEquipFail.
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.index.moonCard.GetEquipComplete();
            }
        }
        else
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.index.moonCard.GetEquipFail(_buff.result);
            }

            Debug.Log("SC_PlayerVipReward : " + _buff.result);
        }
    }
    /// <summary>
    /// 开始每日任务
    /// </summary>
    public void StartDaily(int _type)
    {
        CS_ProcessDaily _buff = new CS_ProcessDaily();
        _buff.type = _type;
        SendCmd(_buff);
    }
    public void RtStartDaily(SC_ProcessDaily _buff)
    {
        // Success passes type, secend, value and fast from the reply to StartDailyComplete;
        // failure passes the code to StartDailyFail.
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.daily.StartDailyComplete(_buff.type,_buff.secend,_buff.value,_buff.fast);
            }
        }
        else
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.daily.StartDailyFail(_buff.result);
            }

            Debug.Log("SC_ProcessDaily : " + _buff.result);
        }
    }
    /// <summary>
    /// 结束每日任务
    /// </summary>
    public void FinishDaily(int _type)
    {
        CS_FinishDaily _buff = new CS_FinishDaily();
        _buff.type = _type;
        SendCmd(_buff);
    }
    public void RtFinishDaily(SC_FinishDaily _buff)
    {
        // Success passes type and value to EndDailyComplete; failure passes the code to
        // EndDailyFail.
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.daily.EndDailyComplete(_buff.type,_buff.value);
            }
        }
        else
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.daily.EndDailyFail(_buff.result);
            }

            Debug.Log("SC_FinishDaily : " + _buff.result);
        }
    }
    /// <summary>
    /// 绑定登陆
    /// </summary>
    public void BindLinkWechat(string _acc,string _pass)
    {
        CS_LinkWeChat _buff = new CS_LinkWeChat();
        // _acc goes into nickname and _pass into wechatuid; the parameter names do not match the
        // field names.
        _buff.nickname = _acc;
        _buff.wechatuid = _pass;
        SendCmd(_buff);
    }
    public void RtLinkWechat(SC_LinkWeChat _buff)
    {
        // Result 0 calls bindAcc.BindOK. -1 shows the account-or-password-empty tip and -2 the
        // cannot-bind-twice tip, while any other code does nothing and is not logged.
        if(_buff.result == 0)
        {
            MyGirl.sceneMgr.yj.ui.index.bindAcc.BindOK();

        }
        else if(_buff.result == -1)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.tip.Open1("賬號或密碼不能為空");
            }
        }
        else if (_buff.result == -2)
        {
            if (MyGirl.sceneMgr.yj != null)
            {
                MyGirl.sceneMgr.yj.ui.tip.Open1("不可重複綁定");
            }
        }
      
    }
    #endregion
}
