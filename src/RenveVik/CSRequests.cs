using SteamDWDLL;
namespace RenveVik
{
    /// <summary>
    /// 会话打开请求
    /// </summary>
    public class CS_SESSION_OPEN : IWriteMessage
    {
        /// <summary>
        /// No body: the protocol id alone is the request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_SESSION_OPEN;
        }
    }
    
    /// <summary>
    /// 会话关闭请求
    /// </summary>
    public class CS_SESSION_CLOSE : IWriteMessage
    {
        /// <summary>
        /// No body: the protocol id alone is the request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_SESSION_CLOSE;
        }
    }
    
    /// <summary>
    /// 心跳请求
    /// </summary>
    public class CS_SESSION_HB : IWriteMessage
    {
        /// <summary>
        /// No body: the protocol id alone is the request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_SESSION_HB;
        }
    }
    
    /// <summary>
    /// 登录请求
    /// </summary>
    public class CS_Login : IWriteMessage
    {
        /// <summary>
        /// 登录签名
        /// </summary>
        public string sign;
        public void write(InStream buffer)
        {
            buffer.WriteString(sign);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_Login;
        }
    }
    
    /// <summary>
    /// 登出请求
    /// </summary>
    public class CS_LoginOut : IWriteMessage
    {
        /// <summary>
        /// No body: the protocol id alone is the request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_LoginOut;
        }
    }
    
    /// <summary>
    /// 资源加载完成请求
    /// </summary>
    public class CS_LoadingFinish : IWriteMessage
    {
        /// <summary>
        /// No body: the protocol id alone is the request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_LoadingFinish;
        }
    }
    
    /// <summary>
    /// 玩家信息请求
    /// </summary>
    public class CS_PlayerInfo : IWriteMessage
    {
        /// <summary>
        /// No body: the protocol id alone is the request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerInfo;
        }
    }
    
    /// <summary>
    /// 事件列表请求
    /// </summary>
    public class CS_PlayerAffairList : IWriteMessage
    {
        /// <summary>
        /// No body: the protocol id alone is the request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerAffairList;
        }
    }
    
    /// <summary>
    /// 记忆列表请求
    /// </summary>
    public class CS_PlayerMemory : IWriteMessage
    {
        /// <summary>
        /// No body: the protocol id alone is the request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerMemory;
        }
    }
    
    /// <summary>
    /// 微信列表请求
    /// </summary>
    public class CS_PlayerWechatList : IWriteMessage
    {
        /// <summary>
        /// No body: the protocol id alone is the request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerWechatList;
        }
    }
    
    /// <summary>
    /// 微信记录请求
    /// </summary>
    public class CS_PlayerWechatAdd : IWriteMessage
    {
        /// <summary>
        /// 人物ID
        /// </summary>
        public int personid;
        /// <summary>
        /// 事件ID
        /// </summary>
        public int affairid;
        /// <summary>
        /// 剧情ID
        /// </summary>
        public int storyid;
        /// <summary>
        /// 步骤ID
        /// </summary>
        public int stepid;
        public void write(InStream buffer)
        {
            buffer.WriteInt(personid);
            buffer.WriteInt(affairid);
            buffer.WriteInt(storyid);
            buffer.WriteInt(stepid);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerWechatAdd;
        }
    }
    
    /// <summary>
    /// 微信计时开始请求
    /// </summary>
    public class CS_PlayerWechatStartTime : IWriteMessage
    {
        /// <summary>
        /// 人物ID
        /// </summary>
        public int personid;
        /// <summary>
        /// 事件ID
        /// </summary>
        public int affairid;
        /// <summary>
        /// 剧情ID
        /// </summary>
        public int storyid;
        /// <summary>
        /// 步骤ID
        /// </summary>
        public int stepid;
        public void write(InStream buffer)
        {
            buffer.WriteInt(personid);
            buffer.WriteInt(affairid);
            buffer.WriteInt(storyid);
            buffer.WriteInt(stepid);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerWechatStartTime;
        }
    }
    
    /// <summary>
    /// 微信计时结束请求
    /// </summary>
    public class CS_PlayerWechatFinishTime : IWriteMessage
    {
        /// <summary>
        /// 人物ID
        /// </summary>
        public int personid;
        /// <summary>
        /// 事件ID
        /// </summary>
        public int affairid;
        /// <summary>
        /// 剧情ID
        /// </summary>
        public int storyid;
        /// <summary>
        /// 步骤ID
        /// </summary>
        public int stepid;
        public void write(InStream buffer)
        {
            buffer.WriteInt(personid);
            buffer.WriteInt(affairid);
            buffer.WriteInt(storyid);
            buffer.WriteInt(stepid);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerWechatFinishTime;
        }
    }
    
    /// <summary>
    /// 微信完成请求
    /// </summary>
    public class CS_PlayerWechatFinish : IWriteMessage
    {
        /// <summary>
        /// 人物ID
        /// </summary>
        public int personid;
        /// <summary>
        /// 事件ID
        /// </summary>
        public int affairid;
        /// <summary>
        /// 剧情ID
        /// </summary>
        public int storyid;
        public void write(InStream buffer)
        {
            buffer.WriteInt(personid);
            buffer.WriteInt(affairid);
            buffer.WriteInt(storyid);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerWechatFinish;
        }
    }
    
    /// <summary>
    /// 电话列表请求
    /// </summary>
    public class CS_PlayerPhoneList : IWriteMessage
    {
        /// <summary>
        /// No body: the protocol id alone is the request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerPhoneList;
        }
    }
    
    /// <summary>
    /// 电话完成请求
    /// </summary>
    public class CS_PlayerPhoneFinish : IWriteMessage
    {
        /// <summary>
        /// 人物ID
        /// </summary>
        public int personid;
        /// <summary>
        /// 事件ID
        /// </summary>
        public int affairid;
        /// <summary>
        /// 剧情ID
        /// </summary>
        public int storyid;
        public void write(InStream buffer)
        {
            buffer.WriteInt(personid);
            buffer.WriteInt(affairid);
            buffer.WriteInt(storyid);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerPhoneFinish;
        }
    }
    
    /// <summary>
    /// 签到信息请求
    /// </summary>
    public class CS_PlayerSignInfo : IWriteMessage
    {
        /// <summary>
        /// No body: the protocol id alone is the request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerSignInfo;
        }
    }
    
    /// <summary>
    /// 签到请求
    /// </summary>
    public class CS_PlayerSign : IWriteMessage
    {
        /// <summary>
        /// No body: the protocol id alone is the request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerSign;
        }
    }
    
    /// <summary>
    /// 兑换码请求
    /// </summary>
    public class CS_PlayerApplyKey : IWriteMessage
    {
        /// <summary>
        /// 兑换码
        /// </summary>
        public string applykey;
        public void write(InStream buffer)
        {
            buffer.WriteString(applykey);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerApplyKey;
        }
    }
    
    /// <summary>
    /// 背包列表请求
    /// </summary>
    public class CS_PlayerItemList : IWriteMessage
    {
        /// <summary>
        /// No body: the protocol id alone is the request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerItemList;
        }
    }
    
    /// <summary>
    /// 使用道具请求
    /// </summary>
    public class CS_PlayerUseItem : IWriteMessage
    {
        /// <summary>
        /// 道具ID
        /// </summary>
        public int itemid;
        /// <summary>
        /// 数量
        /// </summary>
        public int itemcount;
        public void write(InStream buffer)
        {
            buffer.WriteInt(itemid);
            buffer.WriteInt(itemcount);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerUseItem;
        }
    }
    
    /// <summary>
    /// 更换主界面背景请求
    /// </summary>
    public class CS_PlayerChangeSceneId : IWriteMessage
    {
        /// <summary>
        /// 背景ID
        /// </summary>
        public int sceneid;
        public void write(InStream buffer)
        {
            buffer.WriteInt(sceneid);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerChangeSceneId;
        }
    }
    
    /// <summary>
    /// 解锁记忆请求
    /// </summary>
    public class CS_MomoryUnLocked : IWriteMessage
    {
        /// <summary>
        /// 记忆动态ID
        /// </summary>
        public int momoryid;
        /// <summary>
        /// 记忆图片ID
        /// </summary>
        public int textureid;
        public void write(InStream buffer)
        {
            buffer.WriteInt(momoryid);
            buffer.WriteInt(textureid);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_MomoryUnLocked;
        }
    }
    
    /// <summary>
    /// 商城购买请求
    /// </summary>
    public class CS_MarketItem : IWriteMessage
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public int id;
        /// <summary>
        /// 数量
        /// </summary>
        public int count;
        public void write(InStream buffer)
        {
            buffer.WriteInt(id);
            buffer.WriteInt(count);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_MarketItem;
        }
    }
    
    /// <summary>
    /// 商城购买记录请求
    /// </summary>
    public class CS_MarketChargeList : IWriteMessage
    {
        /// <summary>
        /// No body: the protocol id alone is the request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_MarketChargeList;
        }
    }
    
    /// <summary>
    /// 活动事件列表请求
    /// </summary>
    public class CS_PlayerEventList : IWriteMessage
    {
        /// <summary>
        /// No body: the protocol id alone is the request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerEventList;
        }
    }
    
    /// <summary>
    /// 公告请求
    /// </summary>
    public class CS_BillBoard : IWriteMessage
    {
        /// <summary>
        /// No body: the protocol id alone is the request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_BillBoard;
        }
    }
    
    /// <summary>
    /// 活动列表请求
    /// </summary>
    public class CS_BillActivityList : IWriteMessage
    {
        /// <summary>
        /// No body: the protocol id alone is the request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_BillActivityList;
        }
    }
    
    /// <summary>
    /// 活动奖励请求
    /// </summary>
    public class CS_BillActivityReward : IWriteMessage
    {
        /// <summary>
        /// 任务ID
        /// </summary>
        public int taskid;
        public void write(InStream buffer)
        {
            buffer.WriteInt(taskid);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_BillActivityReward;
        }
    }
    
    /// <summary>
    /// 重置请求
    /// </summary>
    public class CS_ReStart : IWriteMessage
    {
        /// <summary>
        /// 玩家ID
        /// </summary>
        public int playerid;
        public void write(InStream buffer)
        {
            buffer.WriteInt(playerid);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_ReStart;
        }
    }
    
    /// <summary>
    /// 绑定微信请求
    /// </summary>
    public class CS_LinkWeChat : IWriteMessage
    {
        /// <summary>
        /// 昵称
        /// </summary>
        public string nickname;
        /// <summary>
        /// 微信ID
        /// </summary>
        public string wechatuid;
        /// <summary>
        /// 头像
        /// </summary>
        public string iconurl;
        public void write(InStream buffer)
        {
            buffer.WriteString(nickname);
            buffer.WriteString(wechatuid);
            buffer.WriteString(iconurl);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_LinkWeChat;
        }
    }
    
    /// <summary>
    /// 绑定手机请求
    /// </summary>
    public class CS_LinkMobilePhone : IWriteMessage
    {
        /// <summary>
        /// 验证码
        /// </summary>
        public string authcode;
        /// <summary>
        /// 手机号
        /// </summary>
        public string phoneid;
        /// <summary>
        /// 密码
        /// </summary>
        public string password;
        public void write(InStream buffer)
        {
            buffer.WriteString(authcode);
            buffer.WriteString(phoneid);
            buffer.WriteString(password);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_LinkMobilePhone;
        }
    }
    
    /// <summary>
    /// 微信视频道具请求
    /// </summary>
    public class CS_WXVideoChat : IWriteMessage
    {
        /// <summary>
        /// 道具ID
        /// </summary>
        public int itemid;
        /// <summary>
        /// 数量
        /// </summary>
        public int count;
        /// <summary>
        /// 微信ID
        /// </summary>
        public string wechatid;
        public void write(InStream buffer)
        {
            buffer.WriteInt(itemid);
            buffer.WriteInt(count);
            buffer.WriteString(wechatid);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_WXVideoChat;
        }
    }
    
    /// <summary>
    /// 解锁服装请求
    /// </summary>
    public class CS_UnlockClothes : IWriteMessage
    {
        /// <summary>
        /// 服装ID
        /// </summary>
        public int clothid;
        public void write(InStream buffer)
        {
            buffer.WriteInt(clothid);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_UnlockClothes;
        }
    }
    
    /// <summary>
    /// 服装列表请求
    /// </summary>
    public class CS_PlayerClothesList : IWriteMessage
    {
        /// <summary>
        /// No body: the protocol id alone is the request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerClothesList;
        }
    }
    
    /// <summary>
    /// 解锁主界面视频请求
    /// </summary>
    public class CS_PlayerMainVideoUnlocked : IWriteMessage
    {
        /// <summary>
        /// No body: the protocol id alone is the request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerMainVideoUnlocked;
        }
    }
    
    /// <summary>
    /// 指引步骤请求
    /// </summary>
    public class CS_PlayerGuideStep : IWriteMessage
    {
        /// <summary>
        /// 指引ID
        /// </summary>
        public int step;
        public void write(InStream buffer)
        {
            buffer.WriteInt(step);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerGuideStep;
        }
    }
    
    /// <summary>
    /// 剧本列表请求
    /// </summary>
    public class CS_PlayerMainSchemeList : IWriteMessage
    {
        /// <summary>
        /// No body: the protocol id alone is the request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerMainSchemeList;
        }
    }
    
    /// <summary>
    /// 剧本开始请求
    /// </summary>
    public class CS_PlayerProcessScheme : IWriteMessage
    {
        /// <summary>
        /// 剧本ID
        /// </summary>
        public int schemeid;
        /// <summary>
        /// 类型
        /// </summary>
        public int type;
        public void write(InStream buffer)
        {
            buffer.WriteInt(schemeid);
            buffer.WriteInt(type);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerProcessScheme;
        }
    }
    
    /// <summary>
    /// 剧本完成请求
    /// </summary>
    public class CS_PlayerFinishScheme : IWriteMessage
    {
        /// <summary>
        /// 剧本ID
        /// </summary>
        public int schemeid;
        /// <summary>
        /// 指引ID
        /// </summary>
        public int guideid;
        /// <summary>
        /// 指引步骤
        /// </summary>
        public int guidestepid;
        /// <summary>
        /// 选项列表
        /// </summary>
        public int[] selectlist;
        /// <summary>
        /// An array goes as a short count, then the ints; null is sent as an empty list.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteInt(schemeid);
            buffer.WriteInt(guideid);
            buffer.WriteInt(guidestepid);
            int selectlistLen = (selectlist != null) ? selectlist.Length : 0;
            buffer.WriteShort((short)selectlistLen);
            for(int selectlistIdx = 0; selectlistIdx < selectlistLen; selectlistIdx++)
            {
                buffer.WriteInt(selectlist[selectlistIdx]);
            }
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerFinishScheme;
        }
    }
    
    /// <summary>
    /// 剧本急速开始请求
    /// </summary>
    public class CS_PlayerFastProcessScheme : IWriteMessage
    {
        /// <summary>
        /// 剧本ID
        /// </summary>
        public int schemeid;
        /// <summary>
        /// 类型
        /// </summary>
        public int type;
        public void write(InStream buffer)
        {
            buffer.WriteInt(schemeid);
            buffer.WriteInt(type);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerFastProcessScheme;
        }
    }
    
    /// <summary>
    /// 解锁急速完成请求
    /// </summary>
    public class CS_UnlockPlayerFastScheme : IWriteMessage
    {
        /// <summary>
        /// No body: the protocol id alone is the request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_UnlockPlayerFastScheme;
        }
    }
    
    /// <summary>
    /// 领取体力请求
    /// </summary>
    public class CS_PlayerPowerReward : IWriteMessage
    {
        /// <summary>
        /// No body: the protocol id alone is the request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerPowerReward;
        }
    }
    
    /// <summary>
    /// 邮件列表请求
    /// </summary>
    public class CS_MailList : IWriteMessage
    {
        /// <summary>
        /// No body: the protocol id alone is the request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_MailList;
        }
    }
    
    /// <summary>
    /// 阅读邮件请求
    /// </summary>
    public class CS_ReadMail : IWriteMessage
    {
        /// <summary>
        /// 邮件ID
        /// </summary>
        public int mailId;
        public void write(InStream buffer)
        {
            buffer.WriteInt(mailId);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_ReadMail;
        }
    }
    
    /// <summary>
    /// 领取附件请求
    /// </summary>
    public class CS_GetMailAttachment : IWriteMessage
    {
        /// <summary>
        /// 邮件ID列表
        /// </summary>
        public int[] mailId;
        /// <summary>
        /// An array goes as a short count, then the ints; null is sent as an empty list.
        /// </summary>
        public void write(InStream buffer)
        {
            int mailIdLen = (mailId != null) ? mailId.Length : 0;
            buffer.WriteShort((short)mailIdLen);
            for(int mailIdIdx = 0; mailIdIdx < mailIdLen; mailIdIdx++)
            {
                buffer.WriteInt(mailId[mailIdIdx]);
            }
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_GetMailAttachment;
        }
    }
    
    /// <summary>
    /// 删除邮件请求
    /// </summary>
    public class CS_DeleteMail : IWriteMessage
    {
        /// <summary>
        /// 邮件ID列表
        /// </summary>
        public int[] mailId;
        /// <summary>
        /// An array goes as a short count, then the ints; null is sent as an empty list.
        /// </summary>
        public void write(InStream buffer)
        {
            int mailIdLen = (mailId != null) ? mailId.Length : 0;
            buffer.WriteShort((short)mailIdLen);
            for(int mailIdIdx = 0; mailIdIdx < mailIdLen; mailIdIdx++)
            {
                buffer.WriteInt(mailId[mailIdIdx]);
            }
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_DeleteMail;
        }
    }
    
    /// <summary>
    /// 直播间点击请求
    /// </summary>
    public class CS_BillBoardClick : IWriteMessage
    {
        /// <summary>
        /// No body: the protocol id alone is the request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_BillBoardClick;
        }
    }
    
    /// <summary>
    /// 日程列表请求
    /// </summary>
    public class CS_PlayerScheduleList : IWriteMessage
    {
        /// <summary>
        /// 周
        /// </summary>
        public int week;
        public void write(InStream buffer)
        {
            buffer.WriteInt(week);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerScheduleList;
        }
    }
    
    /// <summary>
    /// 日程安排请求
    /// </summary>
    public class CS_PlayerSetSchedule : IWriteMessage
    {
        /// <summary>
        /// 日程ID
        /// </summary>
        public int scheduleID;
        /// <summary>
        /// 天
        /// </summary>
        public int day;
        /// <summary>
        /// 开始时间
        /// </summary>
        public int time;
        public void write(InStream buffer)
        {
            buffer.WriteInt(scheduleID);
            buffer.WriteInt(day);
            buffer.WriteInt(time);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerSetSchedule;
        }
    }
    
    /// <summary>
    /// 日程取消请求
    /// </summary>
    public class CS_PlayerScheduleRemove : IWriteMessage
    {
        /// <summary>
        /// 日程ID
        /// </summary>
        public int scheduleID;
        /// <summary>
        /// 天
        /// </summary>
        public int day;
        /// <summary>
        /// 开始时间
        /// </summary>
        public int time;
        public void write(InStream buffer)
        {
            buffer.WriteInt(scheduleID);
            buffer.WriteInt(day);
            buffer.WriteInt(time);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerScheduleRemove;
        }
    }
    
    /// <summary>
    /// 日程开始请求
    /// </summary>
    public class CS_PlayerScheduleProceed : IWriteMessage
    {
        /// <summary>
        /// 日程ID
        /// </summary>
        public int scheduleID;
        /// <summary>
        /// 天
        /// </summary>
        public int day;
        /// <summary>
        /// 开始时间
        /// </summary>
        public int time;
        public void write(InStream buffer)
        {
            buffer.WriteInt(scheduleID);
            buffer.WriteInt(day);
            buffer.WriteInt(time);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerScheduleProceed;
        }
    }
    
    /// <summary>
    /// 日程完成请求
    /// </summary>
    public class CS_PlayerScheduleFinish : IWriteMessage
    {
        /// <summary>
        /// 日程ID
        /// </summary>
        public int scheduleID;
        /// <summary>
        /// 天
        /// </summary>
        public int day;
        /// <summary>
        /// 开始时间
        /// </summary>
        public int time;
        /// <summary>
        /// 选项列表
        /// </summary>
        public int[] selectlist;
        /// <summary>
        /// An array goes as a short count, then the ints; null is sent as an empty list.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteInt(scheduleID);
            buffer.WriteInt(day);
            buffer.WriteInt(time);
            int selectlistLen = (selectlist != null) ? selectlist.Length : 0;
            buffer.WriteShort((short)selectlistLen);
            for(int selectlistIdx = 0; selectlistIdx < selectlistLen; selectlistIdx++)
            {
                buffer.WriteInt(selectlist[selectlistIdx]);
            }
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerScheduleFinish;
        }
    }
    
    /// <summary>
    /// 工作计划列表请求
    /// </summary>
    public class CS_PlayerWorkPlanList : IWriteMessage
    {
        /// <summary>
        /// No body: the protocol id alone is the request.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerWorkPlanList;
        }
    }
    
    /// <summary>
    /// 工作计划奖励请求
    /// </summary>
    public class CS_PlayerWorkPlanReward : IWriteMessage
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int idx;
        public void write(InStream buffer)
        {
            buffer.WriteInt(idx);
        }

        public short getProtocol()
        {
            return (short)ProtocolClient.ModuleEnum.CS_PlayerWorkPlanReward;
        }
    }
}
