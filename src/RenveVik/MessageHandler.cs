/*
 * Routes one received buffer to one typed handler. parseMessage reads a leading short and then an
 * opcode short, builds the message class that the opcode selects from that same buffer, and passes
 * it to the matching abstract on-method together with the caller's session object. A subclass
 * supplies all behaviour by overriding those methods. This base class has no fields and keeps
 * nothing between calls. The session argument is passed through untouched, so its type is agreed
 * between the caller and the subclass, and an opcode with no case is dropped with no call and no
 * error.
 */
using System;
using SteamDWDLL;

namespace RenveVik
{
    /// <summary>
    /// Because the class has no fields, any state a handler needs lives in the subclass or in the
    /// session object. A class deriving from it must override every abstract method declared below,
    /// including ones it never expects to receive, before it can be instantiated.
    /// </summary>
    public abstract class MessageHandler
    {
        /// <summary>
        /// After the two reads here, the same buffer object goes on to the message constructor, so
        /// the constructor starts from whatever read state those reads leave. Construction and the
        /// handler call both run directly on the caller's thread. There is no try or catch, so an
        /// exception from either one propagates out of parseMessage to the caller.
        /// </summary>
        public void parseMessage(Object session, OutStream buffer)
        {
            // This short plays no part in dispatch, but it still has to be read first so that the
            // next read returns the opcode.
            short head = buffer.ReadShort();
            // The opcode is a signed 16-bit value, so anything sent above 32767 arrives negative
            // and matches no case. Every label below is positive and fits in a short.
            short opcode = buffer.ReadShort();
            // Each case constructs the message before calling its handler, so a constructor that
            // throws means the handler is never reached. Example: a buffer whose second short is
            // 3076 becomes an SC_Login and goes to onSC_Login, and one whose second short is 257
            // becomes an SC_NOTIFY and goes to onSC_NOTIFY.
            switch (opcode)
            {
                // The labels are not in numeric order, so check the whole list before adding an
                // opcode. C# rejects a duplicate case label, which guarantees that each opcode
                // reaches at most one handler.
                case 235: onSessionHB(session, new SESSION_HB(buffer)); break;
                case 226: onSC_SESSION_OPEN(session, new SC_SESSION_OPEN(buffer)); break;
                // Session open, close and heartbeat messages go through this same switch as every
                // other message, so they are handled strictly in the order the caller passes
                // buffers in, with no priority over the rest.
                case 229: onSC_SESSION_CLOSE(session, new SC_SESSION_CLOSE(buffer)); break;
                case 231: onSC_SESSION_HB(session, new SC_SESSION_HB(buffer)); break;
                case 257: onSC_NOTIFY(session, new SC_NOTIFY(buffer)); break;
                // 3074 and 3076 are the only labels outside the band from 226 to 410 that holds
                // all the others.
                case 3074: onSC_CheckProtocol(session, new SC_CheckProtocol(buffer)); break;
                case 3076: onSC_Login(session, new SC_Login(buffer)); break;
                case 259: onSC_LoginOut(session, new SC_LoginOut(buffer)); break;
                case 261: onSC_GameProcess(session, new SC_GameProcess(buffer)); break;
                case 262: onSC_GameResource(session, new SC_GameResource(buffer)); break;
                case 263: onSC_WebSocketError(session, new SC_WebSocketError(buffer)); break;
                // onSC_PlayerAffairList (265) and onSC_PlayerAffairAdd (266) are reached by
                // neighbouring but separate opcodes. The same pairing appears for the wechat,
                // clothes, scheme, character and instance messages. parseMessage does not relate
                // the two halves of a pair, so any link between them is up to the subclass.
                case 265: onSC_PlayerAffairList(session, new SC_PlayerAffairList(buffer)); break;
                case 266: onSC_PlayerAffairAdd(session, new SC_PlayerAffairAdd(buffer)); break;
                case 268: onSC_PlayerInfo(session, new SC_PlayerInfo(buffer)); break;
                case 270: onSC_PlayerMemory(session, new SC_PlayerMemory(buffer)); break;
                case 271: onSC_AddMemory(session, new SC_AddMemory(buffer)); break;
                case 273: onSC_PlayerWechatList(session, new SC_PlayerWechatList(buffer)); break;
                case 275: onSC_PlayerWechatAdd(session, new SC_PlayerWechatAdd(buffer)); break;
                case 277: onSC_PlayerWechatStartTime(session, new SC_PlayerWechatStartTime(buffer)); break;
                case 279: onSC_PlayerWechatFinishTime(session, new SC_PlayerWechatFinishTime(buffer)); break;
                case 281: onSC_PlayerWechatStart(session, new SC_PlayerWechatStart(buffer)); break;
                case 283: onSC_PlayerWechatFinish(session, new SC_PlayerWechatFinish(buffer)); break;
                case 285: onSC_PlayerPhoneList(session, new SC_PlayerPhoneList(buffer)); break;
                case 287: onSC_PlayerPhoneFinish(session, new SC_PlayerPhoneFinish(buffer)); break;
                case 288: onSC_PlayerPhoneStart(session, new SC_PlayerPhoneStart(buffer)); break;
                case 290: onSC_PlayerSignInfo(session, new SC_PlayerSignInfo(buffer)); break;
                case 292: onSC_PlayerSign(session, new SC_PlayerSign(buffer)); break;
                case 294: onSC_PlayerApplyKey(session, new SC_PlayerApplyKey(buffer)); break;
                case 296: onSC_PlayerItemList(session, new SC_PlayerItemList(buffer)); break;
                case 298: onSC_PlayerUseItem(session, new SC_PlayerUseItem(buffer)); break;
                case 299: onSC_PlayerItemChange(session, new SC_PlayerItemChange(buffer)); break;
                case 301: onSC_PlayerChangeSceneId(session, new SC_PlayerChangeSceneId(buffer)); break;
                case 303: onSC_MomoryUnLocked(session, new SC_MomoryUnLocked(buffer)); break;
                case 305: onSC_MarketItem(session, new SC_MarketItem(buffer)); break;
                case 307: onSC_MarketChargeList(session, new SC_MarketChargeList(buffer)); break;
                case 308: onSC_NotifyPaymentDone(session, new SC_NotifyPaymentDone(buffer)); break;
                case 310: onSC_PlayerEventList(session, new SC_PlayerEventList(buffer)); break;
                case 312: onSC_PaymentOrderId(session, new SC_PaymentOrderId(buffer)); break;
                case 314: onSC_BillBoard(session, new SC_BillBoard(buffer)); break;
                case 317: onSC_BillActivityList(session, new SC_BillActivityList(buffer)); break;
                case 318: onSC_BillActivityAddList(session, new SC_BillActivityAddList(buffer)); break;
                case 320: onSC_BillActivityReward(session, new SC_BillActivityReward(buffer)); break;
                case 322: onSC_ReStart(session, new SC_ReStart(buffer)); break;
                case 324: onSC_LinkWeChat(session, new SC_LinkWeChat(buffer)); break;
                case 326: onSC_LinkMobilePhone(session, new SC_LinkMobilePhone(buffer)); break;
                case 328: onSC_WXVideoChat(session, new SC_WXVideoChat(buffer)); break;
                case 330: onSC_UnlockClothes(session, new SC_UnlockClothes(buffer)); break;
                case 332: onSC_PlayerClothesList(session, new SC_PlayerClothesList(buffer)); break;
                case 333: onSC_AddClothes(session, new SC_AddClothes(buffer)); break;
                case 335: onSC_PlayerMainVideoUnlocked(session, new SC_PlayerMainVideoUnlocked(buffer)); break;
                case 337: onSC_PlayerGuideStep(session, new SC_PlayerGuideStep(buffer)); break;
                case 339: onSC_PlayerMainSchemeList(session, new SC_PlayerMainSchemeList(buffer)); break;
                case 340: onSC_PlayerSchemeAdd(session, new SC_PlayerSchemeAdd(buffer)); break;
                case 342: onSC_PlayerProcessScheme(session, new SC_PlayerProcessScheme(buffer)); break;
                case 344: onSC_PlayerFinishScheme(session, new SC_PlayerFinishScheme(buffer)); break;
                case 346: onSC_PlayerFastProcessScheme(session, new SC_PlayerFastProcessScheme(buffer)); break;
                case 348: onSC_UnlockPlayerFastScheme(session, new SC_UnlockPlayerFastScheme(buffer)); break;
                case 350: onSC_UnlockPlayerFastWX(session, new SC_UnlockPlayerFastWX(buffer)); break;
                case 352: onSC_PlayerPowerReward(session, new SC_PlayerPowerReward(buffer)); break;
                case 353: onSC_PlayerNotifyPowerReward(session, new SC_PlayerNotifyPowerReward(buffer)); break;
                case 354: onSC_NewMailNotify(session, new SC_NewMailNotify(buffer)); break;
                case 356: onSC_MailList(session, new SC_MailList(buffer)); break;
                case 358: onSC_ReadMail(session, new SC_ReadMail(buffer)); break;
                case 360: onSC_GetMailAttachment(session, new SC_GetMailAttachment(buffer)); break;
                case 362: onSC_DeleteMail(session, new SC_DeleteMail(buffer)); break;
                case 364: onSC_PlayerRankList(session, new SC_PlayerRankList(buffer)); break;
                case 366: onSC_PlayerFavoriteList(session, new SC_PlayerFavoriteList(buffer)); break;
                case 368: onSC_RollLotteryCharacter(session, new SC_RollLotteryCharacter(buffer)); break;
                case 370: onSC_RollLotteryEquip(session, new SC_RollLotteryEquip(buffer)); break;
                case 372: onSC_PlayerCharacterList(session, new SC_PlayerCharacterList(buffer)); break;
                case 373: onSC_PlayerCharacterAdd(session, new SC_PlayerCharacterAdd(buffer)); break;
                case 375: onSC_PlayerCharacterLevelUp(session, new SC_PlayerCharacterLevelUp(buffer)); break;
                case 377: onSC_SynthesisItem(session, new SC_SynthesisItem(buffer)); break;
                case 379: onSC_PlayerUseExpItem(session, new SC_PlayerUseExpItem(buffer)); break;
                case 381: onSC_PlayerChangeSkin(session, new SC_PlayerChangeSkin(buffer)); break;
                case 383: onSC_PlayerInstanceList(session, new SC_PlayerInstanceList(buffer)); break;
                case 384: onSC_PlayerInstanceAdd(session, new SC_PlayerInstanceAdd(buffer)); break;
                case 386: onSC_PlayerFinishInstance(session, new SC_PlayerFinishInstance(buffer)); break;
                case 388: onSC_CharacterFavorRankList(session, new SC_CharacterFavorRankList(buffer)); break;
                case 390: onSC_LastCharacterFavorRankList(session, new SC_LastCharacterFavorRankList(buffer)); break;
                case 392: onSC_CharacterFavor(session, new SC_CharacterFavor(buffer)); break;
                case 394: onSC_ModifyName(session, new SC_ModifyName(buffer)); break;
                case 396: onSC_Invitation(session, new SC_Invitation(buffer)); break;
                case 398: onSC_InvitationClothUnlock(session, new SC_InvitationClothUnlock(buffer)); break;
                case 400: onSC_InvitationLable(session, new SC_InvitationLable(buffer)); break;
                case 402: onSC_PlayerInvitationInfo(session, new SC_PlayerInvitationInfo(buffer)); break;
                case 404: onSC_PlayerVipInfo(session, new SC_PlayerVipInfo(buffer)); break;
                case 406: onSC_PlayerVipReward(session, new SC_PlayerVipReward(buffer)); break;
                case 408: onSC_ProcessDaily(session, new SC_ProcessDaily(buffer)); break;
                case 410: onSC_FinishDaily(session, new SC_FinishDaily(buffer)); break;
                // Unrecognised opcodes end here with no handler call, no log and no exception, so
                // a sender using an opcode that is missing from this switch sees no reaction at
                // all.
                default: break;
            }
        }	
        /// <summary>
        /// Every handler gets the session exactly as it was passed to parseMessage, with no cast
        /// and no null check. An override that needs a concrete session type has to cast and check
        /// it itself. The message object is freshly constructed for each call, so one call never
        /// shares a message instance with another.
        /// </summary>
        public abstract void onSessionHB(Object session, SESSION_HB message);
        /// <summary>
        /// Declaration order here follows neither the switch order nor the opcode values, so find a
        /// handler by name rather than by position.
        /// </summary>
        public abstract void onSC_SESSION_HB(Object session, SC_SESSION_HB message);
        public abstract void onSC_SESSION_OPEN(Object session, SC_SESSION_OPEN message);
        public abstract void onSC_NOTIFY(Object session, SC_NOTIFY message);
        public abstract void onSC_SESSION_CLOSE(Object session, SC_SESSION_CLOSE message);
        public abstract void onSC_CheckProtocol(Object session, SC_CheckProtocol message);
        public abstract void onSC_Login(Object session, SC_Login message);
        public abstract void onSC_LoginOut(Object session, SC_LoginOut message);
        public abstract void onSC_GameProcess(Object session, SC_GameProcess message);
        public abstract void onSC_GameResource(Object session, SC_GameResource message);
        public abstract void onSC_WebSocketError(Object session, SC_WebSocketError message);
        public abstract void onSC_PlayerAffairList(Object session, SC_PlayerAffairList message);
        public abstract void onSC_PlayerAffairAdd(Object session, SC_PlayerAffairAdd message);
        public abstract void onSC_PlayerInfo(Object session, SC_PlayerInfo message);
        public abstract void onSC_PlayerMemory(Object session, SC_PlayerMemory message);
        public abstract void onSC_AddMemory(Object session, SC_AddMemory message);
        public abstract void onSC_PlayerWechatList(Object session, SC_PlayerWechatList message);
        public abstract void onSC_PlayerWechatAdd(Object session, SC_PlayerWechatAdd message);
        public abstract void onSC_PlayerWechatStartTime(Object session, SC_PlayerWechatStartTime message);
        public abstract void onSC_PlayerWechatFinishTime(Object session, SC_PlayerWechatFinishTime message);
        public abstract void onSC_PlayerWechatStart(Object session, SC_PlayerWechatStart message);
        public abstract void onSC_PlayerWechatFinish(Object session, SC_PlayerWechatFinish message);
        public abstract void onSC_PlayerPhoneList(Object session, SC_PlayerPhoneList message);
        public abstract void onSC_PlayerPhoneFinish(Object session, SC_PlayerPhoneFinish message);
        public abstract void onSC_PlayerPhoneStart(Object session, SC_PlayerPhoneStart message);
        public abstract void onSC_PlayerSignInfo(Object session, SC_PlayerSignInfo message);
        public abstract void onSC_PlayerSign(Object session, SC_PlayerSign message);
        public abstract void onSC_PlayerApplyKey(Object session, SC_PlayerApplyKey message);
        public abstract void onSC_PlayerItemList(Object session, SC_PlayerItemList message);
        public abstract void onSC_PlayerUseItem(Object session, SC_PlayerUseItem message);
        public abstract void onSC_PlayerItemChange(Object session, SC_PlayerItemChange message);
        public abstract void onSC_PlayerChangeSceneId(Object session, SC_PlayerChangeSceneId message);
        public abstract void onSC_MomoryUnLocked(Object session, SC_MomoryUnLocked message);
        public abstract void onSC_MarketItem(Object session, SC_MarketItem message);
        public abstract void onSC_MarketChargeList(Object session, SC_MarketChargeList message);
        public abstract void onSC_NotifyPaymentDone(Object session, SC_NotifyPaymentDone message);
        public abstract void onSC_PlayerEventList(Object session, SC_PlayerEventList message);
        public abstract void onSC_PaymentOrderId(Object session, SC_PaymentOrderId message);
        public abstract void onSC_BillBoard(Object session, SC_BillBoard message);
        public abstract void onSC_BillActivityList(Object session, SC_BillActivityList message);
        public abstract void onSC_BillActivityAddList(Object session, SC_BillActivityAddList message);
        public abstract void onSC_BillActivityReward(Object session, SC_BillActivityReward message);
        public abstract void onSC_ReStart(Object session, SC_ReStart message);
        public abstract void onSC_LinkWeChat(Object session, SC_LinkWeChat message);
        public abstract void onSC_LinkMobilePhone(Object session, SC_LinkMobilePhone message);
        public abstract void onSC_WXVideoChat(Object session, SC_WXVideoChat message);
        public abstract void onSC_UnlockClothes(Object session, SC_UnlockClothes message);
        public abstract void onSC_PlayerClothesList(Object session, SC_PlayerClothesList message);
        public abstract void onSC_AddClothes(Object session, SC_AddClothes message);
        public abstract void onSC_PlayerMainVideoUnlocked(Object session, SC_PlayerMainVideoUnlocked message);
        public abstract void onSC_PlayerGuideStep(Object session, SC_PlayerGuideStep message);
        public abstract void onSC_PlayerMainSchemeList(Object session, SC_PlayerMainSchemeList message);
        public abstract void onSC_PlayerSchemeAdd(Object session, SC_PlayerSchemeAdd message);
        public abstract void onSC_PlayerProcessScheme(Object session, SC_PlayerProcessScheme message);
        public abstract void onSC_PlayerFinishScheme(Object session, SC_PlayerFinishScheme message);
        public abstract void onSC_PlayerFastProcessScheme(Object session, SC_PlayerFastProcessScheme message);
        public abstract void onSC_UnlockPlayerFastScheme(Object session, SC_UnlockPlayerFastScheme message);
        public abstract void onSC_UnlockPlayerFastWX(Object session, SC_UnlockPlayerFastWX message);
        public abstract void onSC_PlayerPowerReward(Object session, SC_PlayerPowerReward message);
        public abstract void onSC_PlayerNotifyPowerReward(Object session, SC_PlayerNotifyPowerReward message);
        public abstract void onSC_NewMailNotify(Object session, SC_NewMailNotify message);
        public abstract void onSC_MailList(Object session, SC_MailList message);
        public abstract void onSC_ReadMail(Object session, SC_ReadMail message);
        public abstract void onSC_GetMailAttachment(Object session, SC_GetMailAttachment message);
        public abstract void onSC_DeleteMail(Object session, SC_DeleteMail message);
        public abstract void onSC_PlayerRankList(Object session, SC_PlayerRankList message);
        public abstract void onSC_PlayerFavoriteList(Object session, SC_PlayerFavoriteList message);
        public abstract void onSC_RollLotteryCharacter(Object session, SC_RollLotteryCharacter message);
        public abstract void onSC_RollLotteryEquip(Object session, SC_RollLotteryEquip message);
        public abstract void onSC_PlayerCharacterList(Object session, SC_PlayerCharacterList message);
        public abstract void onSC_PlayerCharacterAdd(Object session, SC_PlayerCharacterAdd message);
        public abstract void onSC_PlayerCharacterLevelUp(Object session, SC_PlayerCharacterLevelUp message);
        public abstract void onSC_SynthesisItem(Object session, SC_SynthesisItem message);
        public abstract void onSC_PlayerUseExpItem(Object session, SC_PlayerUseExpItem message);
        public abstract void onSC_PlayerChangeSkin(Object session, SC_PlayerChangeSkin message);
        public abstract void onSC_PlayerInstanceList(Object session, SC_PlayerInstanceList message);
        public abstract void onSC_PlayerInstanceAdd(Object session, SC_PlayerInstanceAdd message);
        public abstract void onSC_PlayerFinishInstance(Object session, SC_PlayerFinishInstance message);
        public abstract void onSC_CharacterFavorRankList(Object session, SC_CharacterFavorRankList message);
        public abstract void onSC_LastCharacterFavorRankList(Object session, SC_LastCharacterFavorRankList message);
        public abstract void onSC_CharacterFavor(Object session, SC_CharacterFavor message);
        public abstract void onSC_ModifyName(Object session, SC_ModifyName message);
        public abstract void onSC_Invitation(Object session, SC_Invitation message);
        public abstract void onSC_InvitationClothUnlock(Object session, SC_InvitationClothUnlock message);
        public abstract void onSC_InvitationLable(Object session, SC_InvitationLable message);
        public abstract void onSC_PlayerInvitationInfo(Object session, SC_PlayerInvitationInfo message);
        public abstract void onSC_PlayerVipInfo(Object session, SC_PlayerVipInfo message);
        public abstract void onSC_PlayerVipReward(Object session, SC_PlayerVipReward message);
        public abstract void onSC_ProcessDaily(Object session, SC_ProcessDaily message);
        public abstract void onSC_FinishDaily(Object session, SC_FinishDaily message);
        /// <summary>
        /// These declarations have the same session-and-message shape as those above, and like
        /// every abstract member here each must be overridden before a subclass can be
        /// instantiated.
        /// </summary>
        public abstract void onSC_PlayerScheduleList(Object session, SC_PlayerScheduleList message);
        public abstract void onSC_PlayerScheduleNext(Object session, SC_PlayerScheduleNext message);
        public abstract void onSC_PlayerScheduleFinish(Object session, SC_PlayerScheduleFinish message);
        public abstract void onSC_PlayerScheduleProceed(Object session, SC_PlayerScheduleProceed message);
        public abstract void onSC_PlayerSetSchedule(Object session, SC_PlayerSetSchedule message);
        public abstract void onSC_PlayerScheduleRemove(Object session, SC_PlayerScheduleRemove message);
        public abstract void onSC_PlayerWorkPlanList(Object session, SC_PlayerWorkPlanList message);
        public abstract void onSC_PlayerWorkPlanUpdate(Object session, SC_PlayerWorkPlanUpdate message);
        public abstract void onSC_PlayerWorkPlanReward(Object session, SC_PlayerWorkPlanReward message);
        public abstract void onSC_PlayerPhoneAdd(Object session, SC_PlayerPhoneAdd message);
        public abstract void onSC_PlayerTaskList(Object session, SC_PlayerTaskList message);
        public abstract void onSC_PlayerTaskReward(Object session, SC_PlayerTaskReward message);
    }
}
