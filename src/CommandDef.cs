/// <summary>
/// Holds the protocol identifiers used to route server replies. The int constants LOGIN, YKQ,
/// RECHARGE and YJ are the channel numbers that CommandMgr.Analytical compares to choose a command
/// set. The strings are handler method names; the LOGIN ones match CommandLogin's Rt methods, such
/// as RtLogin and RtSelectStroy. A string passed as the sub-command must equal a public method name
/// on that set, case and spelling included, or the message is dropped without error. The same
/// string may sit under several channels, since the channel is resolved first.
/// </summary>
public class CommandDef
{
    // 登录协议
    public const int LOGIN = 1;
    /// <summary>
    /// Matches CommandLogin.RtLogin, which takes one SC_Login; Invoke throws if the arguments given
    /// to Analytical don't fit that signature, unlike an unknown name, which is ignored.
    /// </summary>
    public const string LOGIN_LOGIN = "RtLogin";
    /// <summary>
    /// Only the value counts in the lookup, so the register reply goes to RtReg, not to a method
    /// named after the constant.
    /// </summary>
    public const string LOGIN_REGISTER = "RtReg";
    public const string LOGIN_QUICK = "RtQuickLogin";
    public const string LOGIN_SDK = "RtSDKLogin";
    public const string LOGIN_PHONE = "RtPhoneLogin";
    public const string LOGIN_SESSION_OPEN = "RtSessionOpen";
    /// <summary>
    /// The reply carries the host, port, sign and download paths that CommandLogin.RtSelectStroy
    /// stores.
    /// </summary>
    public const string LOGIN_SELECT_STROY = "RtSelectStroy";
    public const string LOGIN_CHECK_TYPE = "RtCheckLoginType";
    /// <summary>
    /// Answers GetBillBoard; CommandLogin.RtBillBoard matches its entries against the saved login
    /// failure code.
    /// </summary>
    public const string LOGIN_BILLBOARD = "RtBillBoard";

    // 游客圈协议
    public const int YKQ = 2;
    
    // 游客圈::支付
    public const string YKQ_PAYMENT_DONE = "RtPaymentDone";

    // 游客圈::系统消息
    // ---游客圈::开启session
    public const string YKQ_LOGIN = "RtLogin";
    /// <summary>
    /// Same string as LOGIN_SESSION_OPEN; CommandMgr picks the object by channel number first, so a
    /// YKQ-channel message never reaches CommandLogin.
    /// </summary>
    public const string YKQ_SESSION_OPEN = "RtSessionOpen";

    // ---游客圈::关闭session
    public const string YKQ_SESSION_CLOSE = "RtSessionClose";

    // ---游客圈::退出游戏
    public const string YKQ_QUIT_GAME = "RtQuitGame";

    // ---游客圈::获取游戏资源文件(Xml)
    public const string YKQ_RESOURCES = "RtResource";

    // ---游客圈::开始游戏
    public const string YKQ_START = "RtStart";

    // 游客圈::主界面消息
    // ---游客圈::my页面信息
    public const string YKQ_MyInfo = "RtGetMyInfo";

    // ---游客圈::family页面信息
    public const string YKQ_CALENDAR = "RtGetCalendar";

    // ---游客圈::获取日历事件列表
    public const string YKQ_EVENT_LIST = "RtGetEventList";

    // ---游客圈::日历事件安排
    public const string YKQ_EVENT_ARRANGE = "RtEventArrange";

    // ---游客圈::日历事件取消
    public const string YKQ_EVENT_CANCEL = "RtEventCancel";

    // ---游客圈::日历事件修改
    public const string YKQ_EVENT_RUN = "RtEventRun";
    public const string YKQ_EVENT_FINISH = "RtEventFinish";

    // ---游客圈::下周
    public const string YKQ_NEXT_WEEK = "RtNextWeek";

    // ---游客圈::获取WEIXIN聊天记录数信息
    public const string YKQ_GET_WEIXIN_RECORD_LIST = "RtGetWeiXinRecordList";
    public const string YKQ_ADD_WEIXIN_RECORD = "RtAddWeiXinRecord";
    public const string YKQ_GET_PHONE_RECORD_LIST = "RtGetPhoneRecordList";
    public const string YKQ_ADD_PHONE_RECORD = "RtAddPhoneRecord";

    // ---游客圈::获取装备列表
    public const string YKQ_GET_EQUIP_LIST = "RtGetEquipList";
    public const string YKQ_EQUIP_CHANGE = "RtEquipChange";
    public const string YKQ_USE_WEIXIN_EQUIP = "RtUseWeiXinEquip";
    public const string YKQ_USE_EQUIP = "RtUseEquip";

    // ---游客圈::获取签到信息
    public const string YKQ_SIGN_INFO = "RtGetSignInfo";
    public const string YKQ_SIGN = "RtSign";

    // ---游客圈::翻看记忆
    public const string YKQ_GET_MEMORY_LIST = "RtGetMemoryList";
    public const string YKQ_ADD_MEMORY = "RtAddMemory";
    /// <summary>
    /// The lookup is exact, so the YKQ handler must be spelled RtBuyMomery; a method with any other
    /// spelling is never found.
    /// </summary>
    public const string YKQ_BUY_MEMORY = "RtBuyMomery";

    //---游客圈::更换主界面背景
    public const string YKQ_INDEX_BG_CHANGE = "RtChangeIndexBg";

    // ---游客圈::备忘录任务
    public const string YKQ_GET_MEMORANDUM_LIST = "RtGetMemorandumList";
    public const string YKQ_MEMORANDUM_GET_PRIZE = "RtMemorandumGetPrize";
    public const string YKQ_MEMORANDUM_UPDATE = "RtMemorandumUpdate";

    // ---游客圈::获取商店信息
    public const string YKQ_GET_EVENT_DATA_LIST = "RtGetEventDataList";
    public const string YKQ_GET_SHOP_LIST = "RtGetShopList";
    public const string YKQ_SHOP_BUY = "RtShopBuy";

    // 游客圈::活动
    public const string YKQ_GET_ACTIVITY_LIST = "GetRtActivityList";
    /// <summary>
    /// The activity-list value above starts with GetRt, while YJ_GET_ACTIVITY_LIST is
    /// RtGetActivityList; each channel's handler must use its own spelling.
    /// </summary>
    public const string YKQ_ACTIVITY_PRIZE = "RtActivityPrize";

    // 游客圈::Live
    public const string YKQ_GET_LIVE_INFO = "RtGetLiveInfo";

    // 游客圈::获得密钥
    public const string YKQ_PLAYER_KEY = "RtPlayerKey";

    //游客圈::服务器通知客户端从登录界面重新开始
    public const string YKQ_RESTART = "RtReStart";

    //游客圈::手机号交换
    public const string YKQ_LINK_PHONE = "RtLinkPhone";

    //游客圈::微信交换
    public const string YKQ_LINK_WEIXIN = "RtLinkWeiXin";

    //游客圈::衣橱
    public const string YKQ_GET_WARDROBE_LIST = "RtGetWardrobeList";
    /// <summary>
    /// This YKQ value ends in List; the YJ wardrobe-add value does not, so the two handlers have
    /// different names.
    /// </summary>
    public const string YKQ_ADD_WARDROBE_LIST = "RtAddWardrobeList";
    public const string YKQ_UNLOCK_WARDROBE = "RtUnlockWardrobe";

    //游客圈::Hy视频开启
    public const string YKQ_UNLOCK_HY_VIDEO = "RtUnLockHyVideo";

    //游客圈::保存引导
    public const string YKQ_SAVE_GUIDE = "RtSaveGuide";

    //游客圈::每日任务
    public const string YKQ_DAILY_STROY_LINE_RUN = "RtDailyStroyLineRun";
    public const string YKQ_DAILY_FAST_RUN = "RtDailyFastRun";
    public const string YKQ_UNLOCK_DAILY_FAST = "RtUnlockDailyFast";                                                                                     
    public const string YKQ_DAILY_STROY_LINE_FINISH = "RtDailyStroyLineFinish";

    //获取主线
    public const string YKQ_GET_STROY_LINE = "RtGetStroyLine";
    public const string YKQ_STROY_LINE_ADD = "RtStroyLineAdd";

    //---------------------------------精力系统
    // 游客圈::体力领取
    public const string YKQ_POWER_RECEIVE = "RtPowerReceive";
    // 游客圈::体力领取信息
    public const string YKQ_POWER_RECEIVE_INFO = "RtPowerReceiveInfo";

     // 充值协议
    public const int RECHARGE = 3;

    // 月卡协议
    public const int YJ = 4;

    // 月卡协议::系统消息
    // ---月卡::开启session
    public const string YJ_LOGIN = "RtLogin";
    /// <summary>
    /// YJ repeats many YKQ values, such as RtSessionOpen, RtShopBuy and RtSign; they stay apart
    /// only because they are dispatched to different command sets.
    /// </summary>
    public const string YJ_SESSION_OPEN = "RtSessionOpen";

    // ---月卡::关闭session
    public const string YJ_SESSION_CLOSE = "RtSessionClose";

    // ---月卡::退出游戏
    public const string YJ_QUIT_GAME = "RtQuitGame";

    // ---月卡::获取游戏资源文件(Xml)
    public const string YJ_RESOURCES = "RtResource";

    // ---月卡::开始游戏
    public const string YJ_START = "RtStart";

    // ---月卡::与服务器交互在线通知
    public const string YJ_SESSION_HB = "RtSessionHB";
    
    // ---月卡::获取my页面信息
    public const string YJ_MyInfo = "RtGetMyInfo";

    // ---月卡::获取装备列表
    public const string YJ_GET_EQUIP_LIST = "RtGetEquipList";

    // ---月卡::装备更换
    public const string YJ_EQUIP_CHANGE = "RtEquipChange";

    // ---月卡::己方使用装备
    public const string YJ_USE_EQUIP = "RtUseEquip";

    // ---月卡::对方方使用聊天记录装备
    public const string YJ_USE_WEIXIN_EQUIP = "RtUseWeiXinEquip";

    // ---月卡::获取商店信息
    public const string YJ_GET_SHOP_LIST = "RtGetShopList";

    // ---月卡::商店购买
    public const string YJ_SHOP_BUY = "RtShopBuy";

    // ---月卡::获取签到信息
    public const string YJ_SIGN_INFO = "RtGetSignInfo";

    // ---月卡::签到
    public const string YJ_SIGN = "RtSign";

    // ---月卡::获取活动信息
    public const string YJ_GET_ACTIVITY_LIST = "RtGetActivityList";

    // ---月卡::领取活动奖励
    public const string YJ_ACTIVITY_PRIZE = "RtActivityPrize";

    // ---月卡::活动进度增加
    public const string YJ_ACTIVITY_ADD = "RtActivityAdd";

    //---月卡:: 兑换信息
    public const string YJ_EXCHANGE = "RtExchange";

    // ---月卡::获取WEIXIN聊天记录数信息
    public const string YJ_GET_WEIXIN_RECORD_LIST = "RtGetWeiXinRecordList";

    // ---月卡::游客圈::增加WEIXIN聊天记录
    public const string YJ_ADD_WEIXIN_RECORD = "RtAddWeiXinRecord";

    // ---月卡::增加WEIXIN聊天记录
    public const string YJ_WEIXIN_START = "RtWeiXinStart";
    /// <summary>
    /// WEIXIN and phone start, finish and time values exist only in the YJ group, while the
    /// record-list values are shared with YKQ.
    /// </summary>
    public const string YJ_WEIXIN_FINISH = "RtWeiXinFinish";
    public const string YJ_WEIXIN_TIME_START = "RtWeiXinTimeStart";
    public const string YJ_WEIXIN_TIME_END = "RtWeiXinTimeEnd";
    public const string YJ_GET_PHONE_RECORD_LIST = "RtGetPhoneRecordList";
    public const string YJ_PHONE_START = "RtPhoneStart";
    public const string YJ_PHONE_FINISH = "RtPhoneFinish";

    //游戏线
    public const string YJ_GET_STROY_LINE = "RtGetStroyLine";

    public const string YJ_STROY_LINE_ADD = "RtStroyLineAdd";
    public const string YJ_STROY_LINE_RUN = "RtStroyLineRun";
    public const string YJ_STROY_LINE_FINISH = "RtStroyLineFinish";

    // ---月卡::获取邮件信息
    public const string YJ_MAIL_LIST = "RtGetMailList";
    /// <summary>
    /// Mail values don't follow the constant names: delete is RtDelMail and read is RtReadMail.
    /// </summary>
    public const string YJ_MAIL_DELETE = "RtDelMail";
    public const string YJ_MAIL_READ = "RtReadMail";
    public const string YJ_MAIL_GET = "RtGetMail";
    public const string YJ_MAIL_NEW = "RtNewMail";

    // ---月卡::抽卡
    public const string YJ_LUCKDRAW_GIRL = "RtLuckdrawGirl";
    public const string YJ_LUCKDRAW_EQUIP = "RtLuckdrawEquip";

    //---月卡::衣橱
    public const string YJ_GET_WARDROBE_LIST = "RtGetWardrobeList";
    public const string YJ_UNLOCK_WARDROBE = "RtUnlockWardrobe";
    /// <summary>
    /// Unlike YKQ_ADD_WARDROBE_LIST, this value has no List suffix, so the YJ handler must be named
    /// RtAddWardrobe.
    /// </summary>
    public const string YJ_ADD_WARDROBE_LIST = "RtAddWardrobe";

    //---月卡::小屋
    public const string YJ_GET_CHARACTER_LIST = "RtGetCharacterList";
    public const string YJ_ADD_CHARACTER = "RtAddCharacter";
    /// <summary>
    /// GetMethod is case-sensitive, so the handler must be named RtcharacterLevelUp with a
    /// lowercase c.
    /// </summary>
    public const string YJ_LEVELUP_CHARACTER = "RtcharacterLevelUp";
    public const string YJ_USE_EXP_EQUIP = "RtCharacterUseExpEquip";
    public const string YJ_CHANGE_CHARACTER_SKIN = "RtChangeCharacterSkin";
    public const string YJ_COMPOSE = "RtCompose";

    //--月卡::更换主界面背景
    public const string YJ_CHANGE_INDEX_BG = "RtChangeIndexBg";

    //--月卡::挂机任务
    public const string YJ_GET_CHAPTER_LIST = "RtGetChapterList";
    public const string YJ_CHAPTER_FINISH = "RtChapterFinish";
    public const string YJ_CHAPTER_ADD = "RtChapterAdd";

    //--月卡::图鉴
    public const string YJ_GET_GALLERY_LIST = "RtGetGalleryList";
    public const string YJ_GALLERY_ADD = "RtAddGallery";
    public const string YJ_GALLERY_UNLOCK_HY = "RtGalleryUnLockHy";
    /// <summary>
    /// Reuses the Momery spelling seen in YKQ_BUY_MEMORY; the handler name must match it exactly.
    /// </summary>
    public const string YJ_GALLERY_BUY = "RtGalleryBuyMomery";

    //--月卡::保存引导
    public const string YJ_SAVE_GUIDE = "RtSaveGuide";

    //支付
    public const string YJ_PAYMENT_DONE = "RtPaymentDone";

    //排行榜
    public const string YJ_GET_CURRENT_RANK_LIST = "RtGetCurrentRankList";
    public const string YJ_GET_LAST_RANK_LIST = "RtGetLastRankList";
    public const string YJ_RANK_FAVOR = "RtRankListFavor";

    public const string YJ_RENAME = "RtRename";

    //邀请码
    public const string YJ_INVITATION_INFO = "RtGetInvitationInfo";
    public const string YJ_INVITATION = "RtInvitation";
    public const string YJ_INVITATION_UNLOCK_CHOTHER = "RtInvitationUnlockChother";
    public const string YJ_INVITATION_LABEL = "RtInvitationLabel";

    //月卡系统
    public const string YJ_MOON_CARD_INFO = "RtGetMoonCardInfo";
    public const string YJ_MOON_CARD_REWARD = "RtMoonCardReward";


    //日常任务
    public const string YJ_DAILY_START = "RtStartDaily";
    /// <summary>
    /// Daily values put the verb first, RtStartDaily and RtFinishDaily, unlike the constant names.
    /// </summary>
    public const string YJ_DAILY_FINISH = "RtFinishDaily";

    /// <summary>
    /// Spelled Wechat here but WeiXin in YKQ_LINK_WEIXIN; with case-sensitive lookup the two map to
    /// different method names.
    /// </summary>
    public const string YJ_LINK_WECHAT = "RtLinkWechat";
}
