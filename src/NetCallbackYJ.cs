/*
 * Collects game-protocol server replies into a synchronized queue and later passes each one to the
 * command manager. Almost every non-empty handler override builds a one-element list holding its
 * message and calls MethodViewResponse with command id 4 and a method name, so each entry reads
 * [4, name, message]. CheckParamQueue, called separately, drains the queue in arrival order and
 * calls MyGirl.commandMgr.Analytical with the id, the name and the payload array. Init must run
 * before any handler, Clear or CheckParamQueue, since they all use _paramQueue. Empty overrides
 * drop their replies.
 */
using System.Collections;
using UnityEngine;
using RenveVik;

public class NetCallbackYJ : MessageHandler
{
  /// <summary>
  /// Holds ArrayList entries of command id, method name and payload; null until Init creates it.
  /// </summary>
  public Queue _paramQueue;

  public void Init()
  {
    // The queue is wrapped by Queue.Synchronized because handlers add entries and CheckParamQueue
    // removes them through the same object.
    _paramQueue = Queue.Synchronized(new Queue());
  }

  public void Clear()
  {
    // Discards every pending entry, so replies received before the call never reach the command
    // manager.
    _paramQueue.Clear();
  }

  public void CheckParamQueue()
  {
    lock (_paramQueue)
    {
      if (_paramQueue.Count > 0)
      {
        // Walks a snapshot; the matching Dequeue below removes exactly one front item per snapshot
        // entry, leaving anything enqueued later for the next call.
        foreach (object obj in _paramQueue.ToArray())
        {
          // Works on a copy so removing the id and name does not alter the list still in the
          // queue.
          ArrayList arrayList = new ArrayList((ArrayList)obj);
          if (arrayList[0] != null)
          {
            // The id was boxed as an int by MethodViewResponse, so this unboxing cast matches what
            // was stored.
            int _cmd = (int)arrayList[0];
            arrayList.RemoveAt(0);
            string _method = (string)arrayList[0];
            arrayList.RemoveAt(0);
            // For [4, "RtLogin", msg], cmd is 4, the method is "RtLogin" and params is {msg}; a
            // null message still yields a one-element array, since list.Add stores the null.
            object[] _param = arrayList.Count > 0 ? arrayList.ToArray() : null;
            // If the command manager is not set yet, the entry is still dequeued below and its
            // reply is lost.
            if (MyGirl.commandMgr != null)
              MyGirl.commandMgr.Analytical(_cmd, _method, _param);
          }
          // Also runs when the first slot is null, so a malformed entry is removed without being
          // handled.
          _paramQueue.Dequeue();
        }
      }
    }
  }

  private void MethodViewResponse(int _cmd, string _subCmd, ArrayList list)
  {
    // Inserting at 0 and then at 1 keeps the order id, name, payload that CheckParamQueue reads
    // from the front.
    list.Insert(0, _cmd);
    list.Insert(1, _subCmd);
    _paramQueue.Enqueue(list);
  }

  public override void onSC_SESSION_OPEN(object session, SC_SESSION_OPEN message)
  {
    // Every entry queued by this handler carries command id 4, the value CheckParamQueue unboxes
    // first.
    int cmd = 4;
    string _subCmd = "RtSessionOpen";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_SESSION_CLOSE(object session, SC_SESSION_CLOSE message)
  {
    // Unlike a plain log, the session close is queued, so it reaches the command manager in order
    // with the replies before it.
    int cmd = 4;
    string _subCmd = "RtSessionClose";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_Login(object session, SC_Login message)
  {
    // Queues [4, "RtLogin", message]; the name string is passed unchanged to Analytical as its
    // method argument.
    int cmd = 4;
    string _subCmd = "RtLogin";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_LoginOut(object session, SC_LoginOut message)
  {
    int cmd = 4;
    // A logout reply is routed under "RtQuitGame", so the method name does not follow the message
    // type name.
    string _subCmd = "RtQuitGame";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_GameResource(object session, SC_GameResource message)
  {
    int cmd = 4;
    // Game resource replies reach the command manager as "RtResource".
    string _subCmd = "RtResource";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_GameProcess(object session, SC_GameProcess message)
  {
    int cmd = 4;
    // A game process reply becomes [4, "RtStart", message].
    string _subCmd = "RtStart";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerInfo(object session, SC_PlayerInfo message)
  {
    int cmd = 4;
    // Player info is routed as "RtGetMyInfo"; changing this string changes which method name
    // Analytical receives.
    string _subCmd = "RtGetMyInfo";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerItemList(object session, SC_PlayerItemList message)
  {
    int cmd = 4;
    // The item list and the two item handlers below share the "Equip" naming: list, change and
    // use.
    string _subCmd = "RtGetEquipList";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerItemChange(object session, SC_PlayerItemChange message)
  {
    int cmd = 4;
    string _subCmd = "RtEquipChange";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerUseItem(object session, SC_PlayerUseItem message)
  {
    int cmd = 4;
    string _subCmd = "RtUseEquip";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_WXVideoChat(object session, SC_WXVideoChat message)
  {
    int cmd = 4;
    // This WX video chat reply is routed under an item-use name, "RtUseWeiXinEquip", rather than a
    // chat name.
    string _subCmd = "RtUseWeiXinEquip";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_MarketItem(object session, SC_MarketItem message)
  {
    int cmd = 4;
    // A market item reply is handed on as "RtShopBuy" and the charge list below as
    // "RtGetShopList".
    string _subCmd = "RtShopBuy";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_MarketChargeList(object session, SC_MarketChargeList message)
  {
    int cmd = 4;
    string _subCmd = "RtGetShopList";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerSign(object session, SC_PlayerSign message)
  {
    int cmd = 4;
    // Signing and sign-info replies use separate names, so each reaches its own method.
    string _subCmd = "RtSign";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerSignInfo(object session, SC_PlayerSignInfo message)
  {
    int cmd = 4;
    string _subCmd = "RtGetSignInfo";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_BillActivityList(object session, SC_BillActivityList message)
  {
    int cmd = 4;
    // The three bill-activity replies map to list, prize and add names in the same one-element
    // payload layout.
    string _subCmd = "RtGetActivityList";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_BillActivityReward(object session, SC_BillActivityReward message)
  {
    int cmd = 4;
    string _subCmd = "RtActivityPrize";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_BillActivityAddList(object session, SC_BillActivityAddList message)
  {
    int cmd = 4;
    string _subCmd = "RtActivityAdd";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerApplyKey(object session, SC_PlayerApplyKey message)
  {
    int cmd = 4;
    // Applying a key is routed as "RtExchange".
    string _subCmd = "RtExchange";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerWechatList(object session, SC_PlayerWechatList message)
  {
    int cmd = 4;
    // The WeChat record replies that follow all keep the WeiXin spelling in their method names.
    string _subCmd = "RtGetWeiXinRecordList";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerWechatAdd(object session, SC_PlayerWechatAdd message)
  {
    int cmd = 4;
    string _subCmd = "RtAddWeiXinRecord";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerWechatStart(object session, SC_PlayerWechatStart message)
  {
    int cmd = 4;
    string _subCmd = "RtWeiXinStart";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerWechatFinish(object session, SC_PlayerWechatFinish message)
  {
    int cmd = 4;
    string _subCmd = "RtWeiXinFinish";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerWechatStartTime(object session, SC_PlayerWechatStartTime message)
  {
    int cmd = 4;
    // Start-time and finish-time replies map to "RtWeiXinTimeStart" and "RtWeiXinTimeEnd",
    // separate from the plain start and finish above.
    string _subCmd = "RtWeiXinTimeStart";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerWechatFinishTime(object session, SC_PlayerWechatFinishTime message)
  {
    int cmd = 4;
    string _subCmd = "RtWeiXinTimeEnd";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerPhoneList(object session, SC_PlayerPhoneList message)
  {
    int cmd = 4;
    // Phone record list, start and finish replies use names parallel to the WeChat ones.
    string _subCmd = "RtGetPhoneRecordList";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerPhoneStart(object session, SC_PlayerPhoneStart message)
  {
    int cmd = 4;
    string _subCmd = "RtPhoneStart";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerPhoneFinish(object session, SC_PlayerPhoneFinish message)
  {
    int cmd = 4;
    string _subCmd = "RtPhoneFinish";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerMainSchemeList(object session, SC_PlayerMainSchemeList message)
  {
    int cmd = 4;
    // The scheme replies map to "StroyLine" names: list, add, finish and run, spelled as the
    // strings show.
    string _subCmd = "RtGetStroyLine";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerSchemeAdd(object session, SC_PlayerSchemeAdd message)
  {
    int cmd = 4;
    string _subCmd = "RtStroyLineAdd";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerFinishScheme(object session, SC_PlayerFinishScheme message)
  {
    int cmd = 4;
    string _subCmd = "RtStroyLineFinish";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerProcessScheme(object session, SC_PlayerProcessScheme message)
  {
    int cmd = 4;
    string _subCmd = "RtStroyLineRun";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_DeleteMail(object session, SC_DeleteMail message)
  {
    int cmd = 4;
    // The mail replies below map delete, attachment, list, new-mail notice and read to their own
    // names.
    string _subCmd = "RtDelMail";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_GetMailAttachment(object session, SC_GetMailAttachment message)
  {
    int cmd = 4;
    string _subCmd = "RtGetMail";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_MailList(object session, SC_MailList message)
  {
    int cmd = 4;
    string _subCmd = "RtGetMailList";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_NewMailNotify(object session, SC_NewMailNotify message)
  {
    int cmd = 4;
    // A new-mail notice arrives without a request but is queued the same way as any reply.
    string _subCmd = "RtNewMail";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_ReadMail(object session, SC_ReadMail message)
  {
    int cmd = 4;
    string _subCmd = "RtReadMail";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_RollLotteryCharacter(object session, SC_RollLotteryCharacter message)
  {
    int cmd = 4;
    // The two lottery rolls are told apart only by name: "RtLuckdrawGirl" for characters and
    // "RtLuckdrawEquip" for equipment.
    string _subCmd = "RtLuckdrawGirl";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_RollLotteryEquip(object session, SC_RollLotteryEquip message)
  {
    int cmd = 4;
    string _subCmd = "RtLuckdrawEquip";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_AddClothes(object session, SC_AddClothes message)
  {
    int cmd = 4;
    // The clothes replies map to "Wardrobe" names for add, list and unlock.
    string _subCmd = "RtAddWardrobe";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerClothesList(object session, SC_PlayerClothesList message)
  {
    int cmd = 4;
    string _subCmd = "RtGetWardrobeList";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_UnlockClothes(object session, SC_UnlockClothes message)
  {
    int cmd = 4;
    string _subCmd = "RtUnlockWardrobe";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerCharacterAdd(object session, SC_PlayerCharacterAdd message)
  {
    int cmd = 4;
    string _subCmd = "RtAddCharacter";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerCharacterLevelUp(object session, SC_PlayerCharacterLevelUp message)
  {
    int cmd = 4;
    // The name uses a lowercase "character", unlike "RtGetCharacterList" below; Analytical
    // receives the string exactly as written.
    string _subCmd = "RtcharacterLevelUp";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerCharacterList(object session, SC_PlayerCharacterList message)
  {
    int cmd = 4;
    string _subCmd = "RtGetCharacterList";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerUseExpItem(object session, SC_PlayerUseExpItem message)
  {
    int cmd = 4;
    // Using an exp item is routed as "RtCharacterUseExpEquip", following the character names, not
    // the item ones.
    string _subCmd = "RtCharacterUseExpEquip";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerChangeSkin(object session, SC_PlayerChangeSkin message)
  {
    int cmd = 4;
    string _subCmd = "RtChangeCharacterSkin";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_SynthesisItem(object session, SC_SynthesisItem message)
  {
    int cmd = 4;
    string _subCmd = "RtCompose";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerChangeSceneId(object session, SC_PlayerChangeSceneId message)
  {
    int cmd = 4;
    // A scene id change is routed as "RtChangeIndexBg".
    string _subCmd = "RtChangeIndexBg";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerFinishInstance(object session, SC_PlayerFinishInstance message)
  {
    int cmd = 4;
    // The instance replies map to "Chapter" names for finish, list and add.
    string _subCmd = "RtChapterFinish";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerInstanceList(object session, SC_PlayerInstanceList message)
  {
    int cmd = 4;
    string _subCmd = "RtGetChapterList";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerInstanceAdd(object session, SC_PlayerInstanceAdd message)
  {
    int cmd = 4;
    string _subCmd = "RtChapterAdd";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerMainVideoUnlocked(object session, SC_PlayerMainVideoUnlocked message)
  {
    int cmd = 4;
    // Video unlock, memory unlock, memory list and memory add all use "Gallery" names.
    string _subCmd = "RtGalleryUnLockHy";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_MomoryUnLocked(object session, SC_MomoryUnLocked message)
  {
    int cmd = 4;
    string _subCmd = "RtGalleryBuyMomery";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerMemory(object session, SC_PlayerMemory message)
  {
    int cmd = 4;
    string _subCmd = "RtGetGalleryList";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_AddMemory(object session, SC_AddMemory message)
  {
    int cmd = 4;
    string _subCmd = "RtAddGallery";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_CharacterFavor(object session, SC_CharacterFavor message)
  {
    int cmd = 4;
    // A single favor reply goes out as "RtRankListFavor"; the current and last rank lists below
    // have their own names.
    string _subCmd = "RtRankListFavor";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_CharacterFavorRankList(object session, SC_CharacterFavorRankList message)
  {
    int cmd = 4;
    string _subCmd = "RtGetCurrentRankList";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_LastCharacterFavorRankList(object session, SC_LastCharacterFavorRankList message)
  {
    int cmd = 4;
    string _subCmd = "RtGetLastRankList";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_ModifyName(object session, SC_ModifyName message)
  {
    int cmd = 4;
    // A name change is routed as "RtRename".
    string _subCmd = "RtRename";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_Invitation(object session, SC_Invitation message)
  {
    int cmd = 4;
    string _subCmd = "RtInvitation";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_InvitationClothUnlock(object session, SC_InvitationClothUnlock message)
  {
    int cmd = 4;
    // The invitation replies map to invitation, cloth unlock, label and info names.
    string _subCmd = "RtInvitationUnlockChother";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_InvitationLable(object session, SC_InvitationLable message)
  {
    int cmd = 4;
    string _subCmd = "RtInvitationLabel";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerInvitationInfo(object session, SC_PlayerInvitationInfo message)
  {
    int cmd = 4;
    string _subCmd = "RtGetInvitationInfo";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerVipInfo(object session, SC_PlayerVipInfo message)
  {
    int cmd = 4;
    // The VIP info and VIP reward replies are routed under "MoonCard" names.
    string _subCmd = "RtGetMoonCardInfo";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerVipReward(object session, SC_PlayerVipReward message)
  {
    int cmd = 4;
    string _subCmd = "RtMoonCardReward";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_FinishDaily(object session, SC_FinishDaily message)
  {
    int cmd = 4;
    // Finishing and processing daily entries map to "RtFinishDaily" and "RtStartDaily".
    string _subCmd = "RtFinishDaily";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_ProcessDaily(object session, SC_ProcessDaily message)
  {
    int cmd = 4;
    string _subCmd = "RtStartDaily";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  /// <summary>
  /// This and every other empty override leaves the queue untouched, so the reply never reaches the
  /// command manager.
  /// </summary>
  public override void onSC_PlayerAffairList(object session, SC_PlayerAffairList message)
  {
  }

  public override void onSC_PlayerEventList(object session, SC_PlayerEventList message)
  {
  }

  /// <summary>
  /// The billboard reply is ignored by this handler and queues nothing.
  /// </summary>
  public override void onSC_BillBoard(object session, SC_BillBoard message)
  {
  }

  public override void onSC_ReStart(object session, SC_ReStart message)
  {
  }

  public override void onSC_LinkMobilePhone(object session, SC_LinkMobilePhone message)
  {
  }

  public override void onSC_LinkWeChat(object session, SC_LinkWeChat message)
  {
    int cmd = 4;
    // Among the link replies only the WeChat link is queued; the mobile phone link above is
    // ignored.
    string _subCmd = "RtLinkWechat";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerGuideStep(object session, SC_PlayerGuideStep message)
  {
    int cmd = 4;
    // A guide step reply is queued as "RtSaveGuide".
    string _subCmd = "RtSaveGuide";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PlayerFastProcessScheme(object session, SC_PlayerFastProcessScheme message)
  {
  }

  public override void onSC_UnlockPlayerFastScheme(object session, SC_UnlockPlayerFastScheme message)
  {
  }

  /// <summary>
  /// Power reward replies and their notifications are dropped.
  /// </summary>
  public override void onSC_PlayerPowerReward(object session, SC_PlayerPowerReward message)
  {
  }

  public override void onSC_PlayerNotifyPowerReward(object session, SC_PlayerNotifyPowerReward message)
  {
  }

  public override void onSC_SESSION_HB(object session, SC_SESSION_HB message)
  {
    // The SC_SESSION_HB heartbeat is queued like any other reply, so it is handled in order with
    // them.
    int cmd = 4;
    string _subCmd = "RtSessionHB";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  /// <summary>
  /// WebSocket error messages are dropped here and produce no entry.
  /// </summary>
  public override void onSC_WebSocketError(object session, SC_WebSocketError message)
  {
  }

  /// <summary>
  /// The SESSION_HB message type is ignored; only SC_SESSION_HB heartbeats are queued.
  /// </summary>
  public override void onSessionHB(object session, SESSION_HB message)
  {
  }

  public override void onSC_PlayerAffairAdd(object session, SC_PlayerAffairAdd message)
  {
  }

  public override void onSC_NOTIFY(object session, SC_NOTIFY message)
  {
  }

  public override void onSC_NotifyPaymentDone(object session, SC_NotifyPaymentDone message)
  {
    int cmd = 4;
    // Only the payment-done notice is queued; the order id reply below is ignored.
    string _subCmd = "RtPaymentDone";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_PaymentOrderId(object session, SC_PaymentOrderId message)
  {
  }

  public override void onSC_CheckProtocol(object session, SC_CheckProtocol message)
  {
  }

  public override void onSC_UnlockPlayerFastWX(object session, SC_UnlockPlayerFastWX message)
  {
  }

  /// <summary>
  /// Favorite, rank, schedule, work-plan, phone-add and task replies in the rest of this class are
  /// all dropped.
  /// </summary>
  public override void onSC_PlayerFavoriteList(object session, SC_PlayerFavoriteList message)
  {
  }

  public override void onSC_PlayerRankList(object session, SC_PlayerRankList message)
  {
  }

  public override void onSC_PlayerScheduleList(object session, SC_PlayerScheduleList message)
  {
  }

  public override void onSC_PlayerScheduleNext(object session, SC_PlayerScheduleNext message)
  {
  }

  public override void onSC_PlayerScheduleFinish(object session, SC_PlayerScheduleFinish message)
  {
  }

  public override void onSC_PlayerScheduleProceed(object session, SC_PlayerScheduleProceed message)
  {
  }

  public override void onSC_PlayerSetSchedule(object session, SC_PlayerSetSchedule message)
  {
  }

  public override void onSC_PlayerScheduleRemove(object session, SC_PlayerScheduleRemove message)
  {
  }

  public override void onSC_PlayerWorkPlanList(object session, SC_PlayerWorkPlanList message)
  {
  }

  public override void onSC_PlayerWorkPlanUpdate(object session, SC_PlayerWorkPlanUpdate message)
  {
  }

  public override void onSC_PlayerWorkPlanReward(object session, SC_PlayerWorkPlanReward message)
  {
  }

  public override void onSC_PlayerPhoneAdd(object session, SC_PlayerPhoneAdd message)
  {
  }

  public override void onSC_PlayerTaskList(object session, SC_PlayerTaskList message)
  {
  }

  public override void onSC_PlayerTaskReward(object session, SC_PlayerTaskReward message)
  {
  }
}
