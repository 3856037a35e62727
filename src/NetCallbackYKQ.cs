/*
 * Turns incoming server messages into queued command entries and later passes them, in arrival
 * order, to MyGirl.commandMgr.Analytical. Each forwarding handler wraps its message in an
 * ArrayList. MethodViewResponse then puts command number 2 and a sub-command name in front of it
 * and enqueues the list. CheckParamQueue drains a snapshot of the queue and splits each entry back
 * into command, name and parameter array. Init must run first because Clear, CheckParamQueue and
 * the forwarding handlers all use _paramQueue, and handlers with empty bodies drop their message
 * so no command is run for it.
 */
using System.Collections;
using RenveVik;
using UnityEngine;

public class NetCallbackYKQ : MessageHandler
{
	/// <summary>
	/// Each entry is an ArrayList shaped [int command, string sub-command, payload...]. The field
	/// is null until Init runs.
	/// </summary>
	public Queue _paramQueue;

	public void Init()
	{
		// Wraps a new queue with Queue.Synchronized; calling Init again throws away any entries
		// not yet drained.
		this._paramQueue = Queue.Synchronized(new Queue());
	}

	public void Clear()
	{
		// Pending entries are dropped without ever being passed to Analytical.
		this._paramQueue.Clear();
	}

	public void CheckParamQueue()
	{
		// The ToArray snapshot lets the loop walk a fixed array while the queue itself is
		// dequeued. Entries enqueued after the snapshot wait for the next call.
		lock (this._paramQueue)
		{
			if (this._paramQueue.Count > 0)
			{
				object[] array = this._paramQueue.ToArray();
				for (int i = 0; i < array.Length; i++)
				{

					object obj2 = array [i];
					// Copying into a new ArrayList means the RemoveAt calls below strip the header
					// from the copy only, leaving the queued list untouched.
					ArrayList list = new ArrayList ((ArrayList)obj2);
					// An entry whose first slot is null is skipped but still dequeued below;
					// entries built by MethodViewResponse always hold a boxed int there.
					if (list [0] != null) {
						//每一个协议的原始方法取出
						int num2 = (int)list [0];
						list.RemoveAt (0);
						// After the first RemoveAt the name moves to index 0, so both reads use
						// index 0. Example: [2, "RtLogin", msg] gives num2 = 2, func = "RtLogin"
						// and parameters {msg}.
						string func = (string)list [0];
						list.RemoveAt (0);
						// When nothing is left after the header, null is passed instead of an
						// empty array.
						object[] paramters = ((list.Count > 0) ? list.ToArray () : null);
						// If commandMgr is null the entry is not run, but it is still dequeued, so
						// it is lost rather than kept for later.
						if (MyGirl.commandMgr != null) {
							//需要调用的时候调用原始方法
							MyGirl.commandMgr.Analytical (num2, func, paramters);
						}
					}
					// Dequeue removes the head, which matches array[i] as long as nothing else
					// removes entries from the queue while this loop runs.
					this._paramQueue.Dequeue ();
				}
			}
		}

	}

	/// <summary>
	/// Inserts the header in front of the caller's list, so [msg] becomes [2, name, msg], and
	/// queues that same list object rather than a copy.
	/// </summary>
	private void MethodViewResponse(int _cmd, string _subCmd, ArrayList list)
	{
		list.Insert (0, _cmd);
		list.Insert(1, _subCmd);
		this._paramQueue.Enqueue (list);
	}

	/// <summary>
	/// The forwarding handlers below all follow this shape: a fresh list holding only the message,
	/// command number 2, and a sub-command name that CheckParamQueue later passes to Analytical
	/// unchanged. The session argument is not used.
	/// </summary>
	public override void onSC_SESSION_OPEN(object session, SC_SESSION_OPEN message)
	{
		int _cmd = 2;
		string _subCmd = "RtSessionOpen";
		ArrayList list = new ArrayList ();
		// The message is the list's only item until MethodViewResponse inserts the header in front
		// of it.
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_SESSION_CLOSE(object session, SC_SESSION_CLOSE message)
	{
		int _cmd = 2;
		string _subCmd = "RtSessionClose";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_Login(object session, SC_Login message)
	{
		int _cmd = 2;
		string _subCmd = "RtLogin";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_GameResource(object session, SC_GameResource message)
	{
		int _cmd = 2;
		string _subCmd = "RtResource";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	/// <summary>
	/// The sub-command name need not echo the message type: this message is forwarded as RtStart.
	/// </summary>
	public override void onSC_GameProcess(object session, SC_GameProcess message)
	{
		int _cmd = 2;
		string _subCmd = "RtStart";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerInfo(object session, SC_PlayerInfo message)
	{
		int _cmd = 2;
		string _subCmd = "RtGetMyInfo";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerScheduleList(object session, SC_PlayerScheduleList message)
	{
		int _cmd = 2;
		string _subCmd = "RtGetCalendar";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerAffairList(object session, SC_PlayerAffairList message)
	{
		int _cmd = 2;
		string _subCmd = "RtGetEventList";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerScheduleFinish(object session, SC_PlayerScheduleFinish message)
	{
		int _cmd = 2;
		string _subCmd = "RtEventFinish";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerScheduleProceed(object session, SC_PlayerScheduleProceed message)
	{
		int _cmd = 2;
		string _subCmd = "RtEventRun";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerScheduleRemove(object session, SC_PlayerScheduleRemove message)
	{
		int _cmd = 2;
		string _subCmd = "RtEventCancel";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerSetSchedule(object session, SC_PlayerSetSchedule message)
	{
		int _cmd = 2;
		string _subCmd = "RtEventArrange";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerScheduleNext(object session, SC_PlayerScheduleNext message)
	{
		int _cmd = 2;
		string _subCmd = "RtNextWeek";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerWechatAdd(object session, SC_PlayerWechatAdd message)
	{
		int _cmd = 2;
		string _subCmd = "RtAddWeiXinRecord";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerWechatList(object session, SC_PlayerWechatList message)
	{
		int _cmd = 2;
		string _subCmd = "RtGetWeiXinRecordList";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerPhoneAdd(object session, SC_PlayerPhoneAdd message)
	{
		int _cmd = 2;
		string _subCmd = "RtAddPhoneRecord";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerPhoneList(object session, SC_PlayerPhoneList message)
	{
		int _cmd = 2;
		string _subCmd = "RtGetPhoneRecordList";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerItemList(object session, SC_PlayerItemList message)
	{
		int _cmd = 2;
		string _subCmd = "RtGetEquipList";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerUseItem(object session, SC_PlayerUseItem message)
	{
		int _cmd = 2;
		string _subCmd = "RtUseEquip";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerItemChange(object session, SC_PlayerItemChange message)
	{
		int _cmd = 2;
		string _subCmd = "RtEquipChange";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);

	}

	public override void onSC_PlayerSign(object session, SC_PlayerSign message)
	{
		int _cmd = 2;
		string _subCmd = "RtSign";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);

	}

	public override void onSC_PlayerSignInfo(object session, SC_PlayerSignInfo message)
	{
		int _cmd = 2;
		string _subCmd = "RtGetSignInfo";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerMemory(object session, SC_PlayerMemory message)
	{
		int _cmd = 2;
		string _subCmd = "RtGetMemoryList";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_AddMemory(object session, SC_AddMemory message)
	{
		int _cmd = 2;
		string _subCmd = "RtAddMemory";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	/// <summary>
	/// The name RtBuyMomery reaches Analytical as this exact string.
	/// </summary>
	public override void onSC_MomoryUnLocked(object session, SC_MomoryUnLocked message)
	{
		int _cmd = 2;
		string _subCmd = "RtBuyMomery";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);

	}

	public override void onSC_PlayerChangeSceneId(object session, SC_PlayerChangeSceneId message)
	{
		int _cmd = 2;
		string _subCmd = "RtChangeIndexBg";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerWorkPlanList(object session, SC_PlayerWorkPlanList message)
	{
		int _cmd = 2;
		string _subCmd = "RtGetMemorandumList";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerWorkPlanReward(object session, SC_PlayerWorkPlanReward message)
	{
		int _cmd = 2;
		string _subCmd = "RtMemorandumGetPrize";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerWorkPlanUpdate(object session, SC_PlayerWorkPlanUpdate message)
	{
		int _cmd = 2;
		string _subCmd = "RtMemorandumUpdate";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerEventList(object session, SC_PlayerEventList message)
	{
		int _cmd = 2;
		string _subCmd = "RtGetEventDataList";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_MarketItem(object session, SC_MarketItem message)
	{
		int _cmd = 2;
		string _subCmd = "RtShopBuy";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_MarketChargeList(object session, SC_MarketChargeList message)
	{
		int _cmd = 2;
		string _subCmd = "RtGetShopList";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}
	/// <summary>
	/// This is the only forwarded name that does not begin with Rt. Analytical receives
	/// GetRtActivityList exactly as written here.
	/// </summary>
	public override void onSC_BillActivityList(object session, SC_BillActivityList message)
	{
		int _cmd = 2;
		string _subCmd = "GetRtActivityList";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_BillActivityReward(object session, SC_BillActivityReward message)
	{
		int _cmd = 2;
		string _subCmd = "RtActivityPrize";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_BillBoard(object session, SC_BillBoard message)
	{
		int _cmd = 2;
		string _subCmd = "RtGetLiveInfo";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerApplyKey(object session, SC_PlayerApplyKey message)
	{
		int _cmd = 2;
		string _subCmd = "RtPlayerKey";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_ReStart(object session, SC_ReStart message)
	{
		int _cmd = 2;
		string _subCmd = "RtReStart";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_WXVideoChat(object session, SC_WXVideoChat message)
	{
		int _cmd = 2;
		string _subCmd = "RtUseWeiXinEquip";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_LinkMobilePhone(object session, SC_LinkMobilePhone message)
	{
		int _cmd = 2;
		string _subCmd = "RtLinkPhone";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_LinkWeChat(object session, SC_LinkWeChat message)
	{
		int _cmd = 2;
		string _subCmd = "RtLinkWeiXin";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	/// <summary>
	/// Logout is queued like every other message, so it takes effect only on the next
	/// CheckParamQueue call, after any entries queued before it.
	/// </summary>
	public override void onSC_LoginOut(object session, SC_LoginOut message)
	{
		int _cmd = 2;
		string _subCmd = "RtQuitGame";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_AddClothes(object session, SC_AddClothes message)
	{
		int _cmd = 2;
		string _subCmd = "RtAddWardrobeList";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerClothesList(object session, SC_PlayerClothesList message)
	{
		int _cmd = 2;
		string _subCmd = "RtGetWardrobeList";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_UnlockClothes(object session, SC_UnlockClothes message)
	{
		int _cmd = 2;
		string _subCmd = "RtUnlockWardrobe";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerMainVideoUnlocked(object session, SC_PlayerMainVideoUnlocked message)
	{
		int _cmd = 2;
		string _subCmd = "RtUnLockHyVideo";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerGuideStep(object session, SC_PlayerGuideStep message)
	{
		int _cmd = 2;
		string _subCmd = "RtSaveGuide";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}
	public override void onSC_PlayerFinishScheme(object session, SC_PlayerFinishScheme message)
	{
		int _cmd = 2;
		string _subCmd = "RtDailyStroyLineFinish";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerMainSchemeList(object session, SC_PlayerMainSchemeList message)
	{
		int _cmd = 2;
		string _subCmd = "RtGetStroyLine";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerProcessScheme(object session, SC_PlayerProcessScheme message)
	{
		int _cmd = 2;
		string _subCmd = "RtDailyStroyLineRun";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerSchemeAdd(object session, SC_PlayerSchemeAdd message)
	{
		int _cmd = 2;
		string _subCmd = "RtStroyLineAdd";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerFastProcessScheme(object session, SC_PlayerFastProcessScheme message)
	{
		int _cmd = 2;
		string _subCmd = "RtDailyFastRun";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_UnlockPlayerFastScheme(object session, SC_UnlockPlayerFastScheme message)
	{
		int _cmd = 2;
		string _subCmd = "RtUnlockDailyFast";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerPowerReward(object session, SC_PlayerPowerReward message)
	{
		int _cmd = 2;
		string _subCmd = "RtPowerReceive";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerNotifyPowerReward(object session, SC_PlayerNotifyPowerReward message)
	{
		int _cmd = 2;
		string _subCmd = "RtPowerReceiveInfo";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	/// <summary>
	/// This handler and the empty ones after it discard their message: nothing is queued, so no
	/// command runs for task lists, heartbeats, socket errors, mail, ranking and the remaining
	/// types. The only exception is the payment-done handler.
	/// </summary>
	public override void onSC_PlayerTaskList(object session, SC_PlayerTaskList message)
	{
	}

	public override void onSC_PlayerTaskReward(object session, SC_PlayerTaskReward message)
	{
	}

	/// <summary>
	/// Heartbeat replies are dropped here, so they never reach the command queue.
	/// </summary>
	public override void onSC_SESSION_HB(object session, SC_SESSION_HB message)
	{
	}

	/// <summary>
	/// Socket error messages are dropped as well; nothing about them is queued.
	/// </summary>
	public override void onSC_WebSocketError(object session, SC_WebSocketError message)
	{
	}

	public override void onSessionHB(object session, SESSION_HB message)
	{
	}

	public override void onSC_PlayerAffairAdd(object session, SC_PlayerAffairAdd message)
	{
	}

	public override void onSC_NOTIFY(object session, SC_NOTIFY message)
	{
	}

	/// <summary>
	/// The one forwarding handler among the empty ones: payment completion is queued as
	/// RtPaymentDone.
	/// </summary>
	public override void onSC_NotifyPaymentDone(object session, SC_NotifyPaymentDone message)
	{
		int _cmd = 2;
		string _subCmd = "RtPaymentDone";
		ArrayList list = new ArrayList ();
		list.Add (message);
		this.MethodViewResponse (_cmd, _subCmd, list);
	}

	/// <summary>
	/// The order id message is dropped; only the completion notice above is forwarded.
	/// </summary>
	public override void onSC_PaymentOrderId(object session, SC_PaymentOrderId message)
	{
	}

	public override void onSC_CheckProtocol(object session, SC_CheckProtocol message)
	{
	}

	public override void onSC_PlayerWechatStartTime(object session, SC_PlayerWechatStartTime message)
	{
	}

	public override void onSC_PlayerWechatFinishTime(object session, SC_PlayerWechatFinishTime message)
	{
	}

	public override void onSC_PlayerWechatStart(object session, SC_PlayerWechatStart message)
	{
	}

	public override void onSC_PlayerWechatFinish(object session, SC_PlayerWechatFinish message)
	{
	}

	public override void onSC_PlayerPhoneFinish(object session, SC_PlayerPhoneFinish message)
	{
	}

	public override void onSC_PlayerPhoneStart(object session, SC_PlayerPhoneStart message)
	{
	}

	public override void onSC_BillActivityAddList(object session, SC_BillActivityAddList message)
	{
	}

	public override void onSC_UnlockPlayerFastWX(object session, SC_UnlockPlayerFastWX message)
	{
	}

	/// <summary>
	/// All mail messages from here through onSC_DeleteMail are dropped.
	/// </summary>
	public override void onSC_NewMailNotify(object session, SC_NewMailNotify message)
	{
	}

	public override void onSC_MailList(object session, SC_MailList message)
	{
	}

	public override void onSC_ReadMail(object session, SC_ReadMail message)
	{
	}

	public override void onSC_GetMailAttachment(object session, SC_GetMailAttachment message)
	{
	}

	public override void onSC_DeleteMail(object session, SC_DeleteMail message)
	{
	}

	public override void onSC_PlayerRankList(object session, SC_PlayerRankList message)
	{
	}

	public override void onSC_PlayerFavoriteList(object session, SC_PlayerFavoriteList message)
	{
	}

	/// <summary>
	/// Lottery, character and instance messages are dropped as well.
	/// </summary>
	public override void onSC_RollLotteryCharacter(object session, SC_RollLotteryCharacter message)
	{
	}

	public override void onSC_RollLotteryEquip(object session, SC_RollLotteryEquip message)
	{
	}

	public override void onSC_PlayerCharacterList(object session, SC_PlayerCharacterList message)
	{
	}

	public override void onSC_PlayerCharacterAdd(object session, SC_PlayerCharacterAdd message)
	{
	}

	public override void onSC_PlayerCharacterLevelUp(object session, SC_PlayerCharacterLevelUp message)
	{
	}

	public override void onSC_SynthesisItem(object session, SC_SynthesisItem message)
	{
	}

	public override void onSC_PlayerUseExpItem(object session, SC_PlayerUseExpItem message)
	{
	}

	public override void onSC_PlayerChangeSkin(object session, SC_PlayerChangeSkin message)
	{
	}

	public override void onSC_PlayerInstanceList(object session, SC_PlayerInstanceList message)
	{
	}

	public override void onSC_PlayerInstanceAdd(object session, SC_PlayerInstanceAdd message)
	{
	}

	public override void onSC_PlayerFinishInstance(object session, SC_PlayerFinishInstance message)
	{
	}

	public override void onSC_CharacterFavorRankList(object session, SC_CharacterFavorRankList message)
	{
	}

	public override void onSC_LastCharacterFavorRankList(object session, SC_LastCharacterFavorRankList message)
	{
	}

	public override void onSC_CharacterFavor(object session, SC_CharacterFavor message)
	{
	}

	public override void onSC_ModifyName(object session, SC_ModifyName message)
	{
	}

	public override void onSC_Invitation(object session, SC_Invitation message)
	{
	}

	public override void onSC_InvitationClothUnlock(object session, SC_InvitationClothUnlock message)
	{
	}

	public override void onSC_InvitationLable(object session, SC_InvitationLable message)
	{
	}

	public override void onSC_PlayerInvitationInfo(object session, SC_PlayerInvitationInfo message)
	{
	}

	/// <summary>
	/// VIP messages are dropped.
	/// </summary>
	public override void onSC_PlayerVipInfo(object session, SC_PlayerVipInfo message)
	{
	}

	public override void onSC_PlayerVipReward(object session, SC_PlayerVipReward message)
	{
	}

	public override void onSC_ProcessDaily(object session, SC_ProcessDaily message)
	{
	}

	/// <summary>
	/// Forwarding any of the dropped types would take the same fresh list, command number 2 and a
	/// sub-command name, as in the handlers above.
	/// </summary>
	public override void onSC_FinishDaily(object session, SC_FinishDaily message)
	{
	}
}
