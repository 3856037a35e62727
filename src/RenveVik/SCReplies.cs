/*
 * Decodes binary reply messages into plain objects, one class per message kind, each built by a
 * constructor that reads from an OutStream. Each constructor reads values in a fixed sequence, so
 * the order of the reads is the wire layout: adding, dropping or reordering one read shifts every
 * later value. Repeated data arrives as a short count followed by that many elements. Optional
 * nested records sit behind an sbyte token, and only the value 1 means the record follows. Several
 * sub-layouts (item, story, schedule, mail head, reward, activity) are written out again in each
 * message that uses them, so a change to one layout has to be repeated in every copy.
 */
using SteamDWDLL;
namespace RenveVik
{
    /// <summary>
    /// 会话开启返回
    /// </summary>
    public class SC_SESSION_OPEN : IReadMessage
    {
        /// <summary>
        /// 会话ID
        /// </summary>
        public string sessionId;
        /// <summary>
        /// The message is a single string, and it becomes the session id. There is no result code,
        /// so the constructor does no success check and stores whatever string the stream yields.
        /// </summary>
        public SC_SESSION_OPEN(OutStream buffer)
        {
            sessionId = buffer.ReadString();
        }
    }
    
    /// <summary>
    /// 会话关闭
    /// </summary>
    public class SC_SESSION_CLOSE : IReadMessage
    {
        /// <summary>
        /// 关闭类型
        /// </summary>
        public sbyte type;
        /// <summary>
        /// The close reason is one signed byte, stored raw. The constructor does not map it to
        /// named cases, so any code that reacts to a particular close type compares against the
        /// numeric value itself.
        /// </summary>
        public SC_SESSION_CLOSE(OutStream buffer)
        {
            type = buffer.ReadSByte();
        }
    }
    
    /// <summary>
    /// 心跳返回
    /// </summary>
    public class SC_SESSION_HB : IReadMessage
    {
        /// <summary>
        /// 服务器时间
        /// </summary>
        public long time;
        /// <summary>
        /// One long is read and kept as the server time. The constructor does not convert it to a
        /// date or apply an offset, so the unit and epoch are whatever the sender wrote.
        /// </summary>
        public SC_SESSION_HB(OutStream buffer)
        {
            time = buffer.ReadLong();
        }
    }
    
    /// <summary>
    /// 通知
    /// </summary>
    public class SC_NOTIFY : IReadMessage
    {
        /// <summary>
        /// The body is empty, so building this object reads nothing from the buffer. The stream
        /// position after construction is the same as before, and the instance carries no fields.
        /// </summary>
        public SC_NOTIFY(OutStream buffer)
        {
        }
    }
    
    /// <summary>
    /// 协议检查
    /// </summary>
    public class SC_CheckProtocol : IReadMessage
    {
        /// <summary>
        /// The constructor reads nothing, so the buffer position is left unchanged. Only the fact
        /// that the type was built carries information, since the class declares no fields.
        /// </summary>
        public SC_CheckProtocol(OutStream buffer)
        {
        }
    }
    
    /// <summary>
    /// 登陆返回
    /// </summary>
    public class SC_Login : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// The login outcome is one int, stored without interpretation. The constructor reads
        /// nothing after it, so nothing here treats success and failure differently.
        /// </summary>
        public SC_Login(OutStream buffer)
        {
            result = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 退出游戏返回
    /// </summary>
    public class SC_LoginOut : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// The layout is the same as the login reply: one int copied into result, with no further
        /// reads and no branching on its value.
        /// </summary>
        public SC_LoginOut(OutStream buffer)
        {
            result = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 开始剧本返回
    /// </summary>
    public class SC_GameProcess : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// One int becomes result. The constructor does not read a story or process id, so the
        /// reply carries only the outcome code.
        /// </summary>
        public SC_GameProcess(OutStream buffer)
        {
            result = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 资源返回
    /// </summary>
    public class SC_GameResource : IReadMessage
    {
        /// <summary>
        /// 是否最后一包
        /// </summary>
        public bool end;
        /// <summary>
        /// 资源列表
        /// </summary>
        public TalsaTo.GameResourceInfo[] resourcelist;
        /// <summary>
        /// The layout is an sbyte end flag, a short count, then per entry an int, a string and
        /// three ints. A reply can be split over several messages, and the flag is the only field
        /// that tells one part from another.
        /// </summary>
        public SC_GameResource(OutStream buffer)
        {
            // Only a byte equal to 1 gives true. A byte of 0 gives false, and so does any other
            // value such as 2 or -1, because the test is equality with 1 rather than non-zero.
            end = buffer.ReadSByte() == 1;
            // The count is a signed short, so one message can carry at most 32767 entries. A
            // negative count makes the array creation throw, which ends decoding before any entry
            // is read.
            short resourcelistLen = buffer.ReadShort();
            // With a count of 0 the array has length zero and is not null, so code that loops over
            // resourcelist needs no null check once the constructor has returned.
            resourcelist = new TalsaTo.GameResourceInfo[resourcelistLen];
            for(short resourcelistIdx =0;resourcelistIdx<resourcelistLen;resourcelistIdx++)
            {
                // Each slot gets a new instance before its fields are set, so every element the
                // loop reaches is non-null when it is read later.
                resourcelist[resourcelistIdx]=new TalsaTo.GameResourceInfo();
                // Within each entry the reads run idx, name, type, ver, gid. With a count of 2 the
                // loop reads two such five-value groups back to back, and the next message starts
                // after the second group's gid.
                resourcelist[resourcelistIdx].idx = buffer.ReadInt();
                resourcelist[resourcelistIdx].name = buffer.ReadString();
                resourcelist[resourcelistIdx].type = buffer.ReadInt();
                resourcelist[resourcelistIdx].ver = buffer.ReadInt();
                resourcelist[resourcelistIdx].gid = buffer.ReadInt();
            }
        }
    }
    
    /// <summary>
    /// 连接错误
    /// </summary>
    public class SC_WebSocketError : IReadMessage
    {
        /// <summary>
        /// The constructor reads nothing from the buffer. The type declares no fields, so no error
        /// code or message text is decoded.
        /// </summary>
        public SC_WebSocketError(OutStream buffer)
        {
        }
    }
    
    /// <summary>
    /// 事件列表返回
    /// </summary>
    public class SC_PlayerAffairList : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 事件列表
        /// </summary>
        public TalsaTo.AffairInfo[] affairList;
        /// <summary>
        /// The layout is result, then a short count, then three ints per affair. For example, a
        /// count of 3 consumes nine ints after the count. No other value follows the list.
        /// </summary>
        public SC_PlayerAffairList(OutStream buffer)
        {
            result = buffer.ReadInt();
            // The count is read whatever value result holds, because there is no branch on result.
            // A reply reporting failure must still contain a count, even if it is 0.
            short affairListLen = buffer.ReadShort();
            affairList = new TalsaTo.AffairInfo[affairListLen];
            for(short affairListIdx =0;affairListIdx<affairListLen;affairListIdx++)
            {
                // Each element is created before its three ints are assigned, so an element whose
                // reads fail partway is left in the array only partly filled.
                affairList[affairListIdx]=new TalsaTo.AffairInfo();
                // The per-affair read order is affairid, count, del. Swapping any two would
                // silently exchange their meanings, because all three are ints and have the same
                // width.
                affairList[affairListIdx].affairid = buffer.ReadInt();
                affairList[affairListIdx].count = buffer.ReadInt();
                affairList[affairListIdx].del = buffer.ReadInt();
            }
        }
    }
    
    /// <summary>
    /// 新增事件
    /// </summary>
    public class SC_PlayerAffairAdd : IReadMessage
    {
        /// <summary>
        /// The body is empty: no affair id or list is read, so the buffer position does not move.
        /// </summary>
        public SC_PlayerAffairAdd(OutStream buffer)
        {
        }
    }
    
    /// <summary>
    /// 角色信息返回
    /// </summary>
    public class SC_PlayerInfo : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 角色信息
        /// </summary>
        public TalsaTo.PlayerInfo playerinfo;
        /// <summary>
        /// The layout is result, then a presence token, then, only if the token is 1, the long
        /// player record. No read follows the record, so the token decides whether this constructor
        /// consumes just two values or the whole record.
        /// </summary>
        public SC_PlayerInfo(OutStream buffer)
        {
            result = buffer.ReadInt();
            // This sbyte is a presence marker, not part of the player data. It is always read,
            // even when result reports failure.
            sbyte playerinfoToken = buffer.ReadSByte();
            // Any token other than 1 skips the whole block and leaves playerinfo null. Code using
            // this reply has to handle a null playerinfo whatever result holds.
            if(playerinfoToken == 1)
            {
                // The record is created only inside this branch. That is why the field stays null
                // rather than holding an empty object when the token is not 1.
                playerinfo = new TalsaTo.PlayerInfo();
                // The record starts with two ints (accountid, playerid) and the name string.
                // Sixteen ints follow, from ending through powermax, before the single long.
                playerinfo.accountid = buffer.ReadInt();
                playerinfo.playerid = buffer.ReadInt();
                playerinfo.name = buffer.ReadString();
                playerinfo.ending = buffer.ReadInt();
                playerinfo.videounlock = buffer.ReadInt();
                playerinfo.fastunlock = buffer.ReadInt();
                playerinfo.fastunlockwx = buffer.ReadInt();
                playerinfo.guideStep = buffer.ReadInt();
                playerinfo.crystal = buffer.ReadInt();
                playerinfo.mainsceneid = buffer.ReadInt();
                playerinfo.videoid = buffer.ReadInt();
                playerinfo.firstcharge = buffer.ReadInt();
                playerinfo.firstvideocharge = buffer.ReadInt();
                playerinfo.mainid = buffer.ReadInt();
                playerinfo.money = buffer.ReadInt();
                playerinfo.favor = buffer.ReadInt();
                playerinfo.addfavor = buffer.ReadInt();
                playerinfo.power = buffer.ReadInt();
                playerinfo.powermax = buffer.ReadInt();
                // recover is the only long in the fixed part of the record. The reads on either
                // side depend on its width matching what the sender wrote, or every later field
                // shifts.
                playerinfo.recover = buffer.ReadLong();
                // The cdk list sits in the middle of the record as a short count plus that many
                // ints. For example, a count of 2 consumes two ints here, and the int after them
                // becomes linkwx.
                short playerinfocdklistLen = buffer.ReadShort();
                // The array is sized to the count just read. When the count is 0 it is empty but
                // non-null, and the reads continue straight on to linkwx.
                playerinfo.cdklist = new int[playerinfocdklistLen];
                for(short playerinfocdklistIdx =0;playerinfocdklistIdx<playerinfocdklistLen;playerinfocdklistIdx++)
                {
                    playerinfo.cdklist[playerinfocdklistIdx] = buffer.ReadInt();
                }
                // After the cdk list come eighteen consecutive ints, from linkwx to storypoint.
                // The record ends there, with no trailing string or long.
                playerinfo.linkwx = buffer.ReadInt();
                playerinfo.linkphone = buffer.ReadInt();
                playerinfo.favorfree = buffer.ReadInt();
                playerinfo.favormax = buffer.ReadInt();
                playerinfo.lotterynum = buffer.ReadInt();
                playerinfo.heart = buffer.ReadInt();
                playerinfo.heartMax = buffer.ReadInt();
                playerinfo.talent = buffer.ReadInt();
                playerinfo.health = buffer.ReadInt();
                playerinfo.healthMax = buffer.ReadInt();
                playerinfo.gHeart = buffer.ReadInt();
                playerinfo.gHeartMax = buffer.ReadInt();
                playerinfo.gHot = buffer.ReadInt();
                playerinfo.gHotMax = buffer.ReadInt();
                playerinfo.gCharm = buffer.ReadInt();
                // week and day are read as ordinary ints in sequence. Nothing here checks their
                // range, so out-of-range values pass through unchanged.
                playerinfo.week = buffer.ReadInt();
                playerinfo.day = buffer.ReadInt();
                // This is the last read of the message. With the token set, the record has
                // consumed three groups: the fixed fields, the cdk list and the eighteen-int tail.
                playerinfo.storypoint = buffer.ReadInt();
            }
        }
    }
    
    /// <summary>
    /// 记忆列表返回
    /// </summary>
    public class SC_PlayerMemory : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 记忆列表
        /// </summary>
        public int[] memorylist;
        /// <summary>
        /// The layout is result, then a short count, then that many ints. memorylist is non-null
        /// after construction and is empty when the count is 0.
        /// </summary>
        public SC_PlayerMemory(OutStream buffer)
        {
            result = buffer.ReadInt();
            // The count is read even when result reports failure, because nothing branches on
            // result before it.
            short memorylistLen = buffer.ReadShort();
            memorylist = new int[memorylistLen];
            for(short memorylistIdx =0;memorylistIdx<memorylistLen;memorylistIdx++)
            {
                memorylist[memorylistIdx] = buffer.ReadInt();
            }
        }
    }
    
    /// <summary>
    /// 新增记忆
    /// </summary>
    public class SC_AddMemory : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 记忆列表
        /// </summary>
        public int[] memorylist;
        /// <summary>
        /// The reads here match SC_PlayerMemory read for read: result, count, ints. The two classes
        /// decode identical bytes into identically shaped fields.
        /// </summary>
        public SC_AddMemory(OutStream buffer)
        {
            result = buffer.ReadInt();
            // A count of 4 consumes four ints after the count. The array length equals the count,
            // so indexes run from 0 to 3.
            short memorylistLen = buffer.ReadShort();
            memorylist = new int[memorylistLen];
            for(short memorylistIdx =0;memorylistIdx<memorylistLen;memorylistIdx++)
            {
                memorylist[memorylistIdx] = buffer.ReadInt();
            }
        }
    }
    
    /// <summary>
    /// 微信记录返回
    /// </summary>
    public class SC_PlayerWechatList : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 微信记录
        /// </summary>
        public TalsaTo.PlayerStoryList wechatlist;
        /// <summary>
        /// The layout is three levels deep: a person list, each person's story list, and each
        /// story's select list. Each level has its own short count, which is read just before that
        /// level's elements.
        /// </summary>
        public SC_PlayerWechatList(OutStream buffer)
        {
            result = buffer.ReadInt();
            short wechatlistLen = buffer.ReadShort();
            // The wrapper object is created before the loop whatever the count, so wechatlist is
            // never null and only its storyList can be empty.
            wechatlist = new TalsaTo.PlayerStoryList();
            wechatlist.storyList = new TalsaTo.StoryList[wechatlistLen];
            for(short wechatlistIdx =0;wechatlistIdx<wechatlistLen;wechatlistIdx++)
            {
                wechatlist.storyList[wechatlistIdx]=new TalsaTo.StoryList();
                // Each person starts with an int personid and a long reamintime, and then comes
                // that person's own story count. The counts of different persons are separate
                // values in the stream.
                wechatlist.storyList[wechatlistIdx].personid = buffer.ReadInt();
                // This per-person value is read as a long, unlike the int remaintime of the timer
                // messages, so the sender must write eight-byte-wide data here.
                wechatlist.storyList[wechatlistIdx].reamintime = buffer.ReadLong();
                // The inner count is read for each person, directly after reamintime. A person
                // with a count of 0 gets an empty affairList, and the next person's personid
                // follows at once.
                short wechatlistIdxaffairListLen = buffer.ReadShort();
                wechatlist.storyList[wechatlistIdx].affairList = new TalsaTo.StoryInfo[wechatlistIdxaffairListLen];
                for(short wechatlistIdxaffairListIdx =0;wechatlistIdxaffairListIdx<wechatlistIdxaffairListLen;wechatlistIdxaffairListIdx++)
                {
                    // Each story entry is created before its four ints idx, affairid, storyid and
                    // finish are read in that order.
                    wechatlist.storyList[wechatlistIdx].affairList[wechatlistIdxaffairListIdx]=new TalsaTo.StoryInfo();
                    wechatlist.storyList[wechatlistIdx].affairList[wechatlistIdxaffairListIdx].idx = buffer.ReadInt();
                    wechatlist.storyList[wechatlistIdx].affairList[wechatlistIdxaffairListIdx].affairid = buffer.ReadInt();
                    wechatlist.storyList[wechatlistIdx].affairList[wechatlistIdxaffairListIdx].storyid = buffer.ReadInt();
                    wechatlist.storyList[wechatlistIdx].affairList[wechatlistIdxaffairListIdx].finish = buffer.ReadInt();
                    // The select count comes after finish and applies only to the current story
                    // entry, sizing its selectlist.
                    short wechatlistIdxaffairListIdxselectlistLen = buffer.ReadShort();
                    wechatlist.storyList[wechatlistIdx].affairList[wechatlistIdxaffairListIdx].selectlist = new int[wechatlistIdxaffairListIdxselectlistLen];
                    for(short wechatlistIdxaffairListIdxselectlistIdx =0;wechatlistIdxaffairListIdxselectlistIdx<wechatlistIdxaffairListIdxselectlistLen;wechatlistIdxaffairListIdxselectlistIdx++)
                    {
                        // For example, one person with two stories, each with a single select,
                        // consumes personid, reamintime, the count 2, then twice over four ints, a
                        // count of 1 and one int.
                        wechatlist.storyList[wechatlistIdx].affairList[wechatlistIdxaffairListIdx].selectlist[wechatlistIdxaffairListIdxselectlistIdx] = buffer.ReadInt();
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// 新增微信记录
    /// </summary>
    public class SC_PlayerWechatAdd : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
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
        /// <summary>
        /// 微信记录
        /// </summary>
        public TalsaTo.StoryInfo[] wechatlist;
        /// <summary>
        /// The layout is five ints (result, personid, affairid, storyid, stepid), then a flat story
        /// list shaped like the innermost level of SC_PlayerWechatList, without the per-person
        /// wrapper or long.
        /// </summary>
        public SC_PlayerWechatAdd(OutStream buffer)
        {
            result = buffer.ReadInt();
            personid = buffer.ReadInt();
            affairid = buffer.ReadInt();
            storyid = buffer.ReadInt();
            stepid = buffer.ReadInt();
            // The list count follows the five leading ints directly. A count of 0 leaves
            // wechatlist empty and ends the message.
            short wechatlistLen = buffer.ReadShort();
            wechatlist = new TalsaTo.StoryInfo[wechatlistLen];
            for(short wechatlistIdx =0;wechatlistIdx<wechatlistLen;wechatlistIdx++)
            {
                wechatlist[wechatlistIdx]=new TalsaTo.StoryInfo();
                // Per entry the layout is four ints, then a short select count, then that many
                // ints. An entry with a select count of 3 therefore reads seven ints besides its
                // count.
                wechatlist[wechatlistIdx].idx = buffer.ReadInt();
                wechatlist[wechatlistIdx].affairid = buffer.ReadInt();
                wechatlist[wechatlistIdx].storyid = buffer.ReadInt();
                wechatlist[wechatlistIdx].finish = buffer.ReadInt();
                // The select count is read separately for each entry, so entries within one
                // message can have select lists of different lengths.
                short wechatlistIdxselectlistLen = buffer.ReadShort();
                wechatlist[wechatlistIdx].selectlist = new int[wechatlistIdxselectlistLen];
                for(short wechatlistIdxselectlistIdx =0;wechatlistIdxselectlistIdx<wechatlistIdxselectlistLen;wechatlistIdxselectlistIdx++)
                {
                    wechatlist[wechatlistIdx].selectlist[wechatlistIdxselectlistIdx] = buffer.ReadInt();
                }
            }
        }
    }
    
    /// <summary>
    /// 微信计时开始返回
    /// </summary>
    public class SC_PlayerWechatStartTime : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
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
        /// 剩余时间
        /// </summary>
        public int remaintime;
        /// <summary>
        /// The layout is five ints in a row. remaintime is read as an int here, while the list
        /// messages carry a similar per-person value as a long.
        /// </summary>
        public SC_PlayerWechatStartTime(OutStream buffer)
        {
            result = buffer.ReadInt();
            personid = buffer.ReadInt();
            affairid = buffer.ReadInt();
            storyid = buffer.ReadInt();
            remaintime = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 微信计时结束返回
    /// </summary>
    public class SC_PlayerWechatFinishTime : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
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
        /// 剩余时间
        /// </summary>
        public int remaintime;
        /// <summary>
        /// This layout is byte-for-byte the same as the start-timer reply: five ints, the last one
        /// being remaintime.
        /// </summary>
        public SC_PlayerWechatFinishTime(OutStream buffer)
        {
            result = buffer.ReadInt();
            personid = buffer.ReadInt();
            affairid = buffer.ReadInt();
            storyid = buffer.ReadInt();
            remaintime = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 微信开始
    /// </summary>
    public class SC_PlayerWechatStart : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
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
        /// Only four ints are read, with no remaining time and no finish state, so this message is
        /// shorter than the timer replies.
        /// </summary>
        public SC_PlayerWechatStart(OutStream buffer)
        {
            result = buffer.ReadInt();
            personid = buffer.ReadInt();
            affairid = buffer.ReadInt();
            storyid = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 微信完成返回
    /// </summary>
    public class SC_PlayerWechatFinish : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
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
        /// 完成状态
        /// </summary>
        public int finish;
        /// <summary>
        /// There are five ints, and the last one, finish, is stored as the raw int with no mapping
        /// to named states.
        /// </summary>
        public SC_PlayerWechatFinish(OutStream buffer)
        {
            result = buffer.ReadInt();
            personid = buffer.ReadInt();
            affairid = buffer.ReadInt();
            storyid = buffer.ReadInt();
            finish = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 短信记录返回
    /// </summary>
    public class SC_PlayerPhoneList : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 短信记录
        /// </summary>
        public TalsaTo.PlayerStoryList phonelist;
        /// <summary>
        /// The structure is identical to the WeChat list: person entries with an int id, a long,
        /// and nested stories with select lists. The wrapper is created whatever the count, so
        /// phonelist is never null.
        /// </summary>
        public SC_PlayerPhoneList(OutStream buffer)
        {
            result = buffer.ReadInt();
            short phonelistLen = buffer.ReadShort();
            phonelist = new TalsaTo.PlayerStoryList();
            phonelist.storyList = new TalsaTo.StoryList[phonelistLen];
            for(short phonelistIdx =0;phonelistIdx<phonelistLen;phonelistIdx++)
            {
                // Each person slot is filled before its id and long are read. Its affair count
                // then sizes that person's story array.
                phonelist.storyList[phonelistIdx]=new TalsaTo.StoryList();
                phonelist.storyList[phonelistIdx].personid = buffer.ReadInt();
                phonelist.storyList[phonelistIdx].reamintime = buffer.ReadLong();
                // The story count is per person. A count of 2 for the first person means two full
                // story groups are read before the second person's id.
                short phonelistIdxaffairListLen = buffer.ReadShort();
                phonelist.storyList[phonelistIdx].affairList = new TalsaTo.StoryInfo[phonelistIdxaffairListLen];
                for(short phonelistIdxaffairListIdx =0;phonelistIdxaffairListIdx<phonelistIdxaffairListLen;phonelistIdxaffairListIdx++)
                {
                    phonelist.storyList[phonelistIdx].affairList[phonelistIdxaffairListIdx]=new TalsaTo.StoryInfo();
                    phonelist.storyList[phonelistIdx].affairList[phonelistIdxaffairListIdx].idx = buffer.ReadInt();
                    phonelist.storyList[phonelistIdx].affairList[phonelistIdxaffairListIdx].affairid = buffer.ReadInt();
                    phonelist.storyList[phonelistIdx].affairList[phonelistIdxaffairListIdx].storyid = buffer.ReadInt();
                    phonelist.storyList[phonelistIdx].affairList[phonelistIdxaffairListIdx].finish = buffer.ReadInt();
                    // The select count of each story sizes its selectlist. A count of 0 makes an
                    // empty array, and the next story's idx comes next.
                    short phonelistIdxaffairListIdxselectlistLen = buffer.ReadShort();
                    phonelist.storyList[phonelistIdx].affairList[phonelistIdxaffairListIdx].selectlist = new int[phonelistIdxaffairListIdxselectlistLen];
                    for(short phonelistIdxaffairListIdxselectlistIdx =0;phonelistIdxaffairListIdxselectlistIdx<phonelistIdxaffairListIdxselectlistLen;phonelistIdxaffairListIdxselectlistIdx++)
                    {
                        phonelist.storyList[phonelistIdx].affairList[phonelistIdxaffairListIdx].selectlist[phonelistIdxaffairListIdxselectlistIdx] = buffer.ReadInt();
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// 短信完成返回
    /// </summary>
    public class SC_PlayerPhoneFinish : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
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
        /// 完成状态
        /// </summary>
        public int finish;
        /// <summary>
        /// The layout is five ints in the same order as the WeChat finish reply, ending with the
        /// finish value.
        /// </summary>
        public SC_PlayerPhoneFinish(OutStream buffer)
        {
            result = buffer.ReadInt();
            personid = buffer.ReadInt();
            affairid = buffer.ReadInt();
            storyid = buffer.ReadInt();
            finish = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 短信开始
    /// </summary>
    public class SC_PlayerPhoneStart : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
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
        /// 完成状态
        /// </summary>
        public int finish;
        /// <summary>
        /// This reply also reads five ints including finish, so it is one int longer than the
        /// four-int WeChat start reply.
        /// </summary>
        public SC_PlayerPhoneStart(OutStream buffer)
        {
            result = buffer.ReadInt();
            personid = buffer.ReadInt();
            affairid = buffer.ReadInt();
            storyid = buffer.ReadInt();
            finish = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 签到信息返回
    /// </summary>
    public class SC_PlayerSignInfo : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 签到类型
        /// </summary>
        public int type;
        /// <summary>
        /// 签到天数
        /// </summary>
        public int day;
        /// <summary>
        /// Three ints, result, type and day, are read in that order. No list follows them.
        /// </summary>
        public SC_PlayerSignInfo(OutStream buffer)
        {
            result = buffer.ReadInt();
            type = buffer.ReadInt();
            day = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 签到返回
    /// </summary>
    public class SC_PlayerSign : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// The message is a single int copied into result, with nothing after it.
        /// </summary>
        public SC_PlayerSign(OutStream buffer)
        {
            result = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 兑换激活码返回
    /// </summary>
    public class SC_PlayerApplyKey : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public sbyte result;
        /// <summary>
        /// 物品列表
        /// </summary>
        public TalsaTo.ItemInfo[] applykeyList;
        /// <summary>
        /// Here result is an sbyte, not an int, so the list count comes right after one signed
        /// byte. Reading it with ReadInt would shift the count and every item after it.
        /// </summary>
        public SC_PlayerApplyKey(OutStream buffer)
        {
            result = buffer.ReadSByte();
            short applykeyListLen = buffer.ReadShort();
            // The list is sized from the short count. Each item then takes three ints: itemid,
            // itemcount and itemtype.
            applykeyList = new TalsaTo.ItemInfo[applykeyListLen];
            for(short applykeyListIdx =0;applykeyListIdx<applykeyListLen;applykeyListIdx++)
            {
                applykeyList[applykeyListIdx]=new TalsaTo.ItemInfo();
                // The per-item order itemid, itemcount, itemtype is shared by every ItemInfo list
                // in these messages and has to stay identical in each copy.
                applykeyList[applykeyListIdx].itemid = buffer.ReadInt();
                applykeyList[applykeyListIdx].itemcount = buffer.ReadInt();
                applykeyList[applykeyListIdx].itemtype = buffer.ReadInt();
            }
        }
    }
    
    /// <summary>
    /// 道具列表返回
    /// </summary>
    public class SC_PlayerItemList : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 道具列表
        /// </summary>
        public TalsaTo.ItemInfo[] itemList;
        /// <summary>
        /// The layout is an int result, a short count, and three ints per item. For example, a
        /// count of 2 consumes six ints after the count.
        /// </summary>
        public SC_PlayerItemList(OutStream buffer)
        {
            result = buffer.ReadInt();
            short itemListLen = buffer.ReadShort();
            itemList = new TalsaTo.ItemInfo[itemListLen];
            for(short itemListIdx =0;itemListIdx<itemListLen;itemListIdx++)
            {
                itemList[itemListIdx]=new TalsaTo.ItemInfo();
                itemList[itemListIdx].itemid = buffer.ReadInt();
                itemList[itemListIdx].itemcount = buffer.ReadInt();
                itemList[itemListIdx].itemtype = buffer.ReadInt();
            }
        }
    }
    
    /// <summary>
    /// 使用道具返回
    /// </summary>
    public class SC_PlayerUseItem : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 道具ID
        /// </summary>
        public int itemid;
        /// <summary>
        /// 数量
        /// </summary>
        public int itemcount;
        /// <summary>
        /// Three ints are read, result, itemid and itemcount, with no list.
        /// </summary>
        public SC_PlayerUseItem(OutStream buffer)
        {
            result = buffer.ReadInt();
            itemid = buffer.ReadInt();
            itemcount = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 道具改变
    /// </summary>
    public class SC_PlayerItemChange : IReadMessage
    {
        /// <summary>
        /// 0增加 1减少
        /// </summary>
        public int type;
        /// <summary>
        /// 道具列表
        /// </summary>
        public TalsaTo.ItemInfo[] itemList;
        /// <summary>
        /// type is read first and stored as read. The item list that follows is decoded the same
        /// way whatever value type holds.
        /// </summary>
        public SC_PlayerItemChange(OutStream buffer)
        {
            type = buffer.ReadInt();
            // The count comes after type. Each of its items is three ints, the same as in the item
            // list reply.
            short itemListLen = buffer.ReadShort();
            itemList = new TalsaTo.ItemInfo[itemListLen];
            for(short itemListIdx =0;itemListIdx<itemListLen;itemListIdx++)
            {
                itemList[itemListIdx]=new TalsaTo.ItemInfo();
                itemList[itemListIdx].itemid = buffer.ReadInt();
                itemList[itemListIdx].itemcount = buffer.ReadInt();
                itemList[itemListIdx].itemtype = buffer.ReadInt();
            }
        }
    }
    
    /// <summary>
    /// 修改主页背景返回
    /// </summary>
    public class SC_PlayerChangeSceneId : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 场景ID
        /// </summary>
        public int sceneid;
        /// <summary>
        /// Two ints are read: the result, then the scene id.
        /// </summary>
        public SC_PlayerChangeSceneId(OutStream buffer)
        {
            result = buffer.ReadInt();
            sceneid = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 购买记忆返回
    /// </summary>
    public class SC_MomoryUnLocked : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// The message is a single result int, with no id of what was unlocked.
        /// </summary>
        public SC_MomoryUnLocked(OutStream buffer)
        {
            result = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 购买商品返回
    /// </summary>
    public class SC_MarketItem : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 商品ID
        /// </summary>
        public int id;
        /// <summary>
        /// Two ints are read: result, then the goods id.
        /// </summary>
        public SC_MarketItem(OutStream buffer)
        {
            result = buffer.ReadInt();
            id = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 商店列表返回
    /// </summary>
    public class SC_MarketChargeList : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 购买次数
        /// </summary>
        public TalsaTo.BuyItemInfo[] buyitemList;
        /// <summary>
        /// 限购次数
        /// </summary>
        public TalsaTo.BuyItemInfo[] buylimiitemList;
        /// <summary>
        /// 已充值列表
        /// </summary>
        public int[] chargeList;
        /// <summary>
        /// Three lists follow result back to back, each with its own short count: two lists of
        /// two-int entries, then a plain int list. For example, counts of 1, 2 and 3 consume 2 + 4
        /// + 3 = 9 ints besides the three counts.
        /// </summary>
        public SC_MarketChargeList(OutStream buffer)
        {
            result = buffer.ReadInt();
            short buyitemListLen = buffer.ReadShort();
            buyitemList = new TalsaTo.BuyItemInfo[buyitemListLen];
            for(short buyitemListIdx =0;buyitemListIdx<buyitemListLen;buyitemListIdx++)
            {
                buyitemList[buyitemListIdx]=new TalsaTo.BuyItemInfo();
                buyitemList[buyitemListIdx].itemid = buffer.ReadInt();
                buyitemList[buyitemListIdx].itemcount = buffer.ReadInt();
            }
            // The second count is read only after every entry of the first list. Its entries have
            // the same two-int shape, itemid then itemcount.
            short buylimiitemListLen = buffer.ReadShort();
            buylimiitemList = new TalsaTo.BuyItemInfo[buylimiitemListLen];
            for(short buylimiitemListIdx =0;buylimiitemListIdx<buylimiitemListLen;buylimiitemListIdx++)
            {
                buylimiitemList[buylimiitemListIdx]=new TalsaTo.BuyItemInfo();
                buylimiitemList[buylimiitemListIdx].itemid = buffer.ReadInt();
                buylimiitemList[buylimiitemListIdx].itemcount = buffer.ReadInt();
            }
            // The last count sizes a plain int array. No per-entry object is created, because each
            // element is a single int.
            short chargeListLen = buffer.ReadShort();
            chargeList = new int[chargeListLen];
            for(short chargeListIdx =0;chargeListIdx<chargeListLen;chargeListIdx++)
            {
                chargeList[chargeListIdx] = buffer.ReadInt();
            }
        }
    }
    
    /// <summary>
    /// 充值完成通知
    /// </summary>
    public class SC_NotifyPaymentDone : IReadMessage
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public int buyId;
        /// <summary>
        /// There is a single int and no result code, so buyId is the whole message.
        /// </summary>
        public SC_NotifyPaymentDone(OutStream buffer)
        {
            buyId = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 事件属性列表返回
    /// </summary>
    public class SC_PlayerEventList : IReadMessage
    {
        /// <summary>
        /// 事件属性列表
        /// </summary>
        public TalsaTo.EventInfo[] eventList;
        /// <summary>
        /// There is no result field, and the message starts directly with the short count. Each
        /// entry is two ints, storyid then eventlist.
        /// </summary>
        public SC_PlayerEventList(OutStream buffer)
        {
            short eventListLen = buffer.ReadShort();
            eventList = new TalsaTo.EventInfo[eventListLen];
            for(short eventListIdx =0;eventListIdx<eventListLen;eventListIdx++)
            {
                eventList[eventListIdx]=new TalsaTo.EventInfo();
                eventList[eventListIdx].storyid = buffer.ReadInt();
                eventList[eventListIdx].eventlist = buffer.ReadInt();
            }
        }
    }
    
    /// <summary>
    /// 充值订单返回
    /// </summary>
    public class SC_PaymentOrderId : IReadMessage
    {
        /// <summary>
        /// The constructor reads nothing, so no order id is decoded and the buffer position is left
        /// unchanged.
        /// </summary>
        public SC_PaymentOrderId(OutStream buffer)
        {
        }
    }
    
    /// <summary>
    /// 直播间信息返回
    /// </summary>
    public class SC_BillBoard : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 类型
        /// </summary>
        public int type;
        /// <summary>
        /// 开始时间
        /// </summary>
        public long start;
        /// <summary>
        /// 结束时间
        /// </summary>
        public long end;
        /// <summary>
        /// 地址
        /// </summary>
        public string url;
        /// <summary>
        /// 描述
        /// </summary>
        public string desc;
        /// <summary>
        /// The reads are two ints, two longs, then two strings: result, type, start, end, url,
        /// desc. The longs sit between the ints and the strings, so the widths vary within the
        /// message.
        /// </summary>
        public SC_BillBoard(OutStream buffer)
        {
            result = buffer.ReadInt();
            type = buffer.ReadInt();
            start = buffer.ReadLong();
            end = buffer.ReadLong();
            url = buffer.ReadString();
            desc = buffer.ReadString();
        }
    }
    
    /// <summary>
    /// 活动列表返回
    /// </summary>
    public class SC_BillActivityList : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 活动列表
        /// </summary>
        public TalsaTo.PlayerBillActivity[] playeractivitylist;
        /// <summary>
        /// Each activity is fifteen reads of mixed width: four ints, two strings, an int, a string,
        /// an int, a string, two longs, two ints and a final string.
        /// </summary>
        public SC_BillActivityList(OutStream buffer)
        {
            result = buffer.ReadInt();
            short playeractivitylistLen = buffer.ReadShort();
            playeractivitylist = new TalsaTo.PlayerBillActivity[playeractivitylistLen];
            for(short playeractivitylistIdx =0;playeractivitylistIdx<playeractivitylistLen;playeractivitylistIdx++)
            {
                playeractivitylist[playeractivitylistIdx]=new TalsaTo.PlayerBillActivity();
                // The four leading ints are id, gid, group and type. The strings value and
                // finishvalue come right after them.
                playeractivitylist[playeractivitylistIdx].id = buffer.ReadInt();
                playeractivitylist[playeractivitylistIdx].gid = buffer.ReadInt();
                playeractivitylist[playeractivitylistIdx].group = buffer.ReadInt();
                playeractivitylist[playeractivitylistIdx].type = buffer.ReadInt();
                playeractivitylist[playeractivitylistIdx].value = buffer.ReadString();
                playeractivitylist[playeractivitylistIdx].finishvalue = buffer.ReadString();
                playeractivitylist[playeractivitylistIdx].target = buffer.ReadInt();
                playeractivitylist[playeractivitylistIdx].reward = buffer.ReadString();
                playeractivitylist[playeractivitylistIdx].state = buffer.ReadInt();
                playeractivitylist[playeractivitylistIdx].imageurl = buffer.ReadString();
                // start and end are the only longs in the entry. They are followed by the ints idx
                // and titleid, and title is the last read.
                playeractivitylist[playeractivitylistIdx].start = buffer.ReadLong();
                playeractivitylist[playeractivitylistIdx].end = buffer.ReadLong();
                playeractivitylist[playeractivitylistIdx].idx = buffer.ReadInt();
                playeractivitylist[playeractivitylistIdx].titleid = buffer.ReadInt();
                playeractivitylist[playeractivitylistIdx].title = buffer.ReadString();
            }
        }
    }
    
    /// <summary>
    /// 新增活动
    /// </summary>
    public class SC_BillActivityAddList : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 活动列表
        /// </summary>
        public TalsaTo.PlayerBillActivity[] playeractivitylist;
        /// <summary>
        /// The layout matches the activity list reply exactly, so the fifteen per-entry reads have
        /// to stay in step with those of SC_BillActivityList.
        /// </summary>
        public SC_BillActivityAddList(OutStream buffer)
        {
            result = buffer.ReadInt();
            short playeractivitylistLen = buffer.ReadShort();
            // A count of 0 yields an empty, non-null array. Each counted entry consumes the full
            // fifteen-read group.
            playeractivitylist = new TalsaTo.PlayerBillActivity[playeractivitylistLen];
            for(short playeractivitylistIdx =0;playeractivitylistIdx<playeractivitylistLen;playeractivitylistIdx++)
            {
                playeractivitylist[playeractivitylistIdx]=new TalsaTo.PlayerBillActivity();
                playeractivitylist[playeractivitylistIdx].id = buffer.ReadInt();
                playeractivitylist[playeractivitylistIdx].gid = buffer.ReadInt();
                playeractivitylist[playeractivitylistIdx].group = buffer.ReadInt();
                playeractivitylist[playeractivitylistIdx].type = buffer.ReadInt();
                playeractivitylist[playeractivitylistIdx].value = buffer.ReadString();
                playeractivitylist[playeractivitylistIdx].finishvalue = buffer.ReadString();
                playeractivitylist[playeractivitylistIdx].target = buffer.ReadInt();
                playeractivitylist[playeractivitylistIdx].reward = buffer.ReadString();
                playeractivitylist[playeractivitylistIdx].state = buffer.ReadInt();
                playeractivitylist[playeractivitylistIdx].imageurl = buffer.ReadString();
                playeractivitylist[playeractivitylistIdx].start = buffer.ReadLong();
                playeractivitylist[playeractivitylistIdx].end = buffer.ReadLong();
                playeractivitylist[playeractivitylistIdx].idx = buffer.ReadInt();
                playeractivitylist[playeractivitylistIdx].titleid = buffer.ReadInt();
                playeractivitylist[playeractivitylistIdx].title = buffer.ReadString();
            }
        }
    }
    
    /// <summary>
    /// 领取活动奖励返回
    /// </summary>
    public class SC_BillActivityReward : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// The message is a single result int, with no reward details.
        /// </summary>
        public SC_BillActivityReward(OutStream buffer)
        {
            result = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 重置返回
    /// </summary>
    public class SC_ReStart : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// The message is one int, copied into result.
        /// </summary>
        public SC_ReStart(OutStream buffer)
        {
            result = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 绑定微信返回
    /// </summary>
    public class SC_LinkWeChat : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// One int is read as the binding outcome.
        /// </summary>
        public SC_LinkWeChat(OutStream buffer)
        {
            result = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 绑定手机返回
    /// </summary>
    public class SC_LinkMobilePhone : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// This reply also consists of one result int.
        /// </summary>
        public SC_LinkMobilePhone(OutStream buffer)
        {
            result = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 使用微信道具返回
    /// </summary>
    public class SC_WXVideoChat : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 道具ID
        /// </summary>
        public int itemid;
        /// <summary>
        /// 数量
        /// </summary>
        public int count;
        /// <summary>
        /// Three ints are read: result, itemid and count.
        /// </summary>
        public SC_WXVideoChat(OutStream buffer)
        {
            result = buffer.ReadInt();
            itemid = buffer.ReadInt();
            count = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 解锁衣橱返回
    /// </summary>
    public class SC_UnlockClothes : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// The message is a single result int.
        /// </summary>
        public SC_UnlockClothes(OutStream buffer)
        {
            result = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 衣橱列表返回
    /// </summary>
    public class SC_PlayerClothesList : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 衣橱列表
        /// </summary>
        public int[] clothesList;
        /// <summary>
        /// The layout is result, a short count and that many ints. clothesList is empty rather than
        /// null when the count is 0.
        /// </summary>
        public SC_PlayerClothesList(OutStream buffer)
        {
            result = buffer.ReadInt();
            short clothesListLen = buffer.ReadShort();
            clothesList = new int[clothesListLen];
            for(short clothesListIdx =0;clothesListIdx<clothesListLen;clothesListIdx++)
            {
                clothesList[clothesListIdx] = buffer.ReadInt();
            }
        }
    }
    
    /// <summary>
    /// 新增衣橱
    /// </summary>
    public class SC_AddClothes : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 衣橱列表
        /// </summary>
        public int[] clothesList;
        /// <summary>
        /// This layout is identical to the wardrobe list reply: result, count, ints.
        /// </summary>
        public SC_AddClothes(OutStream buffer)
        {
            result = buffer.ReadInt();
            short clothesListLen = buffer.ReadShort();
            clothesList = new int[clothesListLen];
            for(short clothesListIdx =0;clothesListIdx<clothesListLen;clothesListIdx++)
            {
                clothesList[clothesListIdx] = buffer.ReadInt();
            }
        }
    }
    
    /// <summary>
    /// 解锁皓月返回
    /// </summary>
    public class SC_PlayerMainVideoUnlocked : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// One int is read into result.
        /// </summary>
        public SC_PlayerMainVideoUnlocked(OutStream buffer)
        {
            result = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 保存引导返回
    /// </summary>
    public class SC_PlayerGuideStep : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// One int is read into result, and the guide step itself is not echoed back.
        /// </summary>
        public SC_PlayerGuideStep(OutStream buffer)
        {
            result = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 攻略列表返回
    /// </summary>
    public class SC_PlayerMainSchemeList : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 当前攻略ID
        /// </summary>
        public int mainid;
        /// <summary>
        /// 当前攻略状态
        /// </summary>
        public int state;
        /// <summary>
        /// 已解锁列表
        /// </summary>
        public int[] unlocklist;
        /// <summary>
        /// Three ints, result, mainid and state, come before the unlock list's short count. For
        /// example, a count of 2 then consumes two more ints.
        /// </summary>
        public SC_PlayerMainSchemeList(OutStream buffer)
        {
            result = buffer.ReadInt();
            mainid = buffer.ReadInt();
            state = buffer.ReadInt();
            short unlocklistLen = buffer.ReadShort();
            unlocklist = new int[unlocklistLen];
            for(short unlocklistIdx =0;unlocklistIdx<unlocklistLen;unlocklistIdx++)
            {
                unlocklist[unlocklistIdx] = buffer.ReadInt();
            }
        }
    }
    
    /// <summary>
    /// 新增攻略
    /// </summary>
    public class SC_PlayerSchemeAdd : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 攻略ID
        /// </summary>
        public int mainid;
        /// <summary>
        /// 攻略状态
        /// </summary>
        public int state;
        /// <summary>
        /// Three ints are read, result, mainid and state, with no list.
        /// </summary>
        public SC_PlayerSchemeAdd(OutStream buffer)
        {
            result = buffer.ReadInt();
            mainid = buffer.ReadInt();
            state = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 剧情开始返回
    /// </summary>
    public class SC_PlayerProcessScheme : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 攻略ID
        /// </summary>
        public int schemeid;
        /// <summary>
        /// 剧情ID
        /// </summary>
        public int storyid;
        /// <summary>
        /// 场景类型 1剧本 2短信 3微信
        /// </summary>
        public int scenetype;
        /// <summary>
        /// Four ints are read: result, schemeid, storyid and scenetype. The scene type is kept as
        /// the raw number.
        /// </summary>
        public SC_PlayerProcessScheme(OutStream buffer)
        {
            result = buffer.ReadInt();
            schemeid = buffer.ReadInt();
            storyid = buffer.ReadInt();
            scenetype = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 剧情完成返回
    /// </summary>
    public class SC_PlayerFinishScheme : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 奖励
        /// </summary>
        public TalsaTo.Reward reward;
        /// <summary>
        /// 奖励道具
        /// </summary>
        public TalsaTo.ItemInfo[] itemList;
        /// <summary>
        /// 事件ID
        /// </summary>
        public int affairid;
        /// <summary>
        /// 剧情ID
        /// </summary>
        public int storyid;
        /// <summary>
        /// The order is result, an optional reward block, the item list, then affairid and storyid.
        /// The two trailing ints can only be read once the item list has been fully consumed.
        /// </summary>
        public SC_PlayerFinishScheme(OutStream buffer)
        {
            result = buffer.ReadInt();
            // This token decides whether the reward block is present. Only the value 1 reads it,
            // and any other value leaves reward null.
            sbyte rewardToken = buffer.ReadSByte();
            if(rewardToken == 1)
            {
                reward = new TalsaTo.Reward();
                // The reward is nine ints, crystal through gCharm, followed by one string.
                reward.crystal = buffer.ReadInt();
                reward.money = buffer.ReadInt();
                reward.heart = buffer.ReadInt();
                reward.health = buffer.ReadInt();
                reward.talent = buffer.ReadInt();
                reward.favor = buffer.ReadInt();
                reward.gHeart = buffer.ReadInt();
                reward.gHot = buffer.ReadInt();
                reward.gCharm = buffer.ReadInt();
                // itemlist is a string inside the reward and is separate from the itemList array
                // read next. Both are decoded, and they come from different parts of the stream.
                reward.itemlist = buffer.ReadString();
            }
            // The item list count is read whether or not the reward block was present, so it
            // always follows the token or the reward's string.
            short itemListLen = buffer.ReadShort();
            itemList = new TalsaTo.ItemInfo[itemListLen];
            for(short itemListIdx =0;itemListIdx<itemListLen;itemListIdx++)
            {
                itemList[itemListIdx]=new TalsaTo.ItemInfo();
                itemList[itemListIdx].itemid = buffer.ReadInt();
                itemList[itemListIdx].itemcount = buffer.ReadInt();
                itemList[itemListIdx].itemtype = buffer.ReadInt();
            }
            // affairid and storyid close the message and come after every item entry. For example,
            // two items put them after six item ints.
            affairid = buffer.ReadInt();
            storyid = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 日常急速开始返回
    /// </summary>
    public class SC_PlayerFastProcessScheme : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 剧情ID
        /// </summary>
        public int schemeid;
        /// <summary>
        /// 秒数
        /// </summary>
        public int secend;
        /// <summary>
        /// 日常类型
        /// </summary>
        public int type;
        /// <summary>
        /// Four ints are read in order: result, schemeid, secend and type.
        /// </summary>
        public SC_PlayerFastProcessScheme(OutStream buffer)
        {
            result = buffer.ReadInt();
            schemeid = buffer.ReadInt();
            secend = buffer.ReadInt();
            type = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 解锁日常急速返回
    /// </summary>
    public class SC_UnlockPlayerFastScheme : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// The message is one result int.
        /// </summary>
        public SC_UnlockPlayerFastScheme(OutStream buffer)
        {
            result = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 解锁微信急速返回
    /// </summary>
    public class SC_UnlockPlayerFastWX : IReadMessage
    {
        /// <summary>
        /// The constructor reads nothing, so no result is decoded for this reply.
        /// </summary>
        public SC_UnlockPlayerFastWX(OutStream buffer)
        {
        }
    }
    
    /// <summary>
    /// 领取体力返回
    /// </summary>
    public class SC_PlayerPowerReward : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 体力
        /// </summary>
        public int power;
        /// <summary>
        /// Two ints are read: the result, then the power value.
        /// </summary>
        public SC_PlayerPowerReward(OutStream buffer)
        {
            result = buffer.ReadInt();
            power = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 领取体力状态通知
    /// </summary>
    public class SC_PlayerNotifyPowerReward : IReadMessage
    {
        /// <summary>
        /// 领取状态
        /// </summary>
        public int result;
        /// <summary>
        /// One int is read. It goes into the field named result, even though the message has no
        /// other content.
        /// </summary>
        public SC_PlayerNotifyPowerReward(OutStream buffer)
        {
            result = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 新邮件通知
    /// </summary>
    public class SC_NewMailNotify : IReadMessage
    {
        /// <summary>
        /// 邮件头
        /// </summary>
        public TalsaTo.MailHead mailHead;
        /// <summary>
        /// There is no result field: the message is only a presence token and, when the token is 1,
        /// one mail head. With any other token nothing more is read and mailHead stays null.
        /// </summary>
        public SC_NewMailNotify(OutStream buffer)
        {
            sbyte mailHeadToken = buffer.ReadSByte();
            if(mailHeadToken == 1)
            {
                mailHead = new TalsaTo.MailHead();
                // The head mixes widths: an int id, an sbyte type, an int sender id, two strings,
                // a long time and an sbyte status. Any change in width shifts the item list count.
                mailHead.mailId = buffer.ReadInt();
                mailHead.mailType = buffer.ReadSByte();
                mailHead.fromUserId = buffer.ReadInt();
                mailHead.fromUser = buffer.ReadString();
                mailHead.title = buffer.ReadString();
                mailHead.time = buffer.ReadLong();
                mailHead.status = buffer.ReadSByte();
                // The attachment list comes at the end of the head as a short count and three ints
                // per item. A head with no attachments reads only the count, 0.
                short mailHeaditemListLen = buffer.ReadShort();
                mailHead.itemList = new TalsaTo.ItemInfo[mailHeaditemListLen];
                for(short mailHeaditemListIdx =0;mailHeaditemListIdx<mailHeaditemListLen;mailHeaditemListIdx++)
                {
                    mailHead.itemList[mailHeaditemListIdx]=new TalsaTo.ItemInfo();
                    mailHead.itemList[mailHeaditemListIdx].itemid = buffer.ReadInt();
                    mailHead.itemList[mailHeaditemListIdx].itemcount = buffer.ReadInt();
                    mailHead.itemList[mailHeaditemListIdx].itemtype = buffer.ReadInt();
                }
            }
        }
    }
    
    /// <summary>
    /// 邮件列表返回
    /// </summary>
    public class SC_MailList : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 邮件列表
        /// </summary>
        public TalsaTo.MailHead[] list;
        /// <summary>
        /// 新邮件数
        /// </summary>
        public short newMailNum;
        /// <summary>
        /// The layout is result, a count of heads, each head in the same mixed layout used for
        /// new-mail notices, and finally a short newMailNum.
        /// </summary>
        public SC_MailList(OutStream buffer)
        {
            result = buffer.ReadInt();
            short listLen = buffer.ReadShort();
            list = new TalsaTo.MailHead[listLen];
            for(short listIdx =0;listIdx<listLen;listIdx++)
            {
                list[listIdx]=new TalsaTo.MailHead();
                // Each head here is read with no presence token in front of it, unlike the
                // optional heads of the single-mail messages.
                list[listIdx].mailId = buffer.ReadInt();
                list[listIdx].mailType = buffer.ReadSByte();
                list[listIdx].fromUserId = buffer.ReadInt();
                list[listIdx].fromUser = buffer.ReadString();
                list[listIdx].title = buffer.ReadString();
                list[listIdx].time = buffer.ReadLong();
                list[listIdx].status = buffer.ReadSByte();
                // Each head's attachment count is separate. A head with three attachments consumes
                // nine ints before the next head's mailId.
                short listIdxitemListLen = buffer.ReadShort();
                list[listIdx].itemList = new TalsaTo.ItemInfo[listIdxitemListLen];
                for(short listIdxitemListIdx =0;listIdxitemListIdx<listIdxitemListLen;listIdxitemListIdx++)
                {
                    list[listIdx].itemList[listIdxitemListIdx]=new TalsaTo.ItemInfo();
                    list[listIdx].itemList[listIdxitemListIdx].itemid = buffer.ReadInt();
                    list[listIdx].itemList[listIdxitemListIdx].itemcount = buffer.ReadInt();
                    list[listIdx].itemList[listIdxitemListIdx].itemtype = buffer.ReadInt();
                }
            }
            // newMailNum is a short read after the last head. It is the final value, and it comes
            // after every head's attachment list.
            newMailNum = buffer.ReadShort();
        }
    }
    
    /// <summary>
    /// 读邮件返回
    /// </summary>
    public class SC_ReadMail : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 邮件内容
        /// </summary>
        public string content;
        /// <summary>
        /// 邮件头
        /// </summary>
        public TalsaTo.MailHead head;
        /// <summary>
        /// The content string comes before the head token. The layout is result, content, token,
        /// then the head when the token is 1.
        /// </summary>
        public SC_ReadMail(OutStream buffer)
        {
            result = buffer.ReadInt();
            content = buffer.ReadString();
            // A token other than 1 leaves head null, even though content has already been filled
            // from the stream.
            sbyte headToken = buffer.ReadSByte();
            if(headToken == 1)
            {
                head = new TalsaTo.MailHead();
                head.mailId = buffer.ReadInt();
                head.mailType = buffer.ReadSByte();
                head.fromUserId = buffer.ReadInt();
                head.fromUser = buffer.ReadString();
                head.title = buffer.ReadString();
                head.time = buffer.ReadLong();
                head.status = buffer.ReadSByte();
                // The head's attachment list follows its status sbyte and takes three ints per
                // item.
                short headitemListLen = buffer.ReadShort();
                head.itemList = new TalsaTo.ItemInfo[headitemListLen];
                for(short headitemListIdx =0;headitemListIdx<headitemListLen;headitemListIdx++)
                {
                    head.itemList[headitemListIdx]=new TalsaTo.ItemInfo();
                    head.itemList[headitemListIdx].itemid = buffer.ReadInt();
                    head.itemList[headitemListIdx].itemcount = buffer.ReadInt();
                    head.itemList[headitemListIdx].itemtype = buffer.ReadInt();
                }
            }
        }
    }
    
    /// <summary>
    /// 领取附件返回
    /// </summary>
    public class SC_GetMailAttachment : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 邮件ID列表
        /// </summary>
        public int[] mailId;
        /// <summary>
        /// The layout is result, then a short count of mail ids as plain ints. A count of 0 gives
        /// an empty array.
        /// </summary>
        public SC_GetMailAttachment(OutStream buffer)
        {
            result = buffer.ReadInt();
            short mailIdLen = buffer.ReadShort();
            mailId = new int[mailIdLen];
            for(short mailIdIdx =0;mailIdIdx<mailIdLen;mailIdIdx++)
            {
                mailId[mailIdIdx] = buffer.ReadInt();
            }
        }
    }
    
    /// <summary>
    /// 删除邮件返回
    /// </summary>
    public class SC_DeleteMail : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 邮件ID列表
        /// </summary>
        public int[] mailId;
        /// <summary>
        /// This layout is the same as the attachment reply: result, count, int ids.
        /// </summary>
        public SC_DeleteMail(OutStream buffer)
        {
            result = buffer.ReadInt();
            short mailIdLen = buffer.ReadShort();
            mailId = new int[mailIdLen];
            for(short mailIdIdx =0;mailIdIdx<mailIdLen;mailIdIdx++)
            {
                mailId[mailIdIdx] = buffer.ReadInt();
            }
        }
    }
    
    /// <summary>
    /// 排行榜返回
    /// </summary>
    public class SC_PlayerRankList : IReadMessage
    {
        /// <summary>
        /// The body is empty, so no rank entries are decoded and the buffer position does not move.
        /// </summary>
        public SC_PlayerRankList(OutStream buffer)
        {
        }
    }
    
    /// <summary>
    /// 好感排行返回
    /// </summary>
    public class SC_PlayerFavoriteList : IReadMessage
    {
        /// <summary>
        /// The constructor reads nothing, so the class declares no fields to fill.
        /// </summary>
        public SC_PlayerFavoriteList(OutStream buffer)
        {
        }
    }
    
    /// <summary>
    /// 日历返回
    /// </summary>
    public class SC_PlayerScheduleList : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 本周日程
        /// </summary>
        public TalsaTo.ScheduleWeekInfo schedulelist;
        /// <summary>
        /// 当前日程
        /// </summary>
        public TalsaTo.ScheduleProceedInfo scheduleproceed;
        /// <summary>
        /// 1重置
        /// </summary>
        public int restart;
        /// <summary>
        /// The order is result, an optional week block, an optional current-slot block, then
        /// restart. restart is read whether or not either block is present.
        /// </summary>
        public SC_PlayerScheduleList(OutStream buffer)
        {
            result = buffer.ReadInt();
            // Only a token of 1 reads the week block. Otherwise schedulelist stays null, and the
            // next read is the second token.
            sbyte schedulelistToken = buffer.ReadSByte();
            if(schedulelistToken == 1)
            {
                schedulelist = new TalsaTo.ScheduleWeekInfo();
                // The week block starts with three ints, indexweek, mainid and state, followed by
                // two count-prefixed lists in a fixed order.
                schedulelist.indexweek = buffer.ReadInt();
                schedulelist.mainid = buffer.ReadInt();
                schedulelist.state = buffer.ReadInt();
                // listlimit is a plain int list and is read before ScheduleList. The two counts
                // are separate values in the stream.
                short schedulelistlistlimitLen = buffer.ReadShort();
                schedulelist.listlimit = new int[schedulelistlistlimitLen];
                for(short schedulelistlistlimitIdx =0;schedulelistlistlimitIdx<schedulelistlistlimitLen;schedulelistlistlimitIdx++)
                {
                    schedulelist.listlimit[schedulelistlistlimitIdx] = buffer.ReadInt();
                }
                short schedulelistScheduleListLen = buffer.ReadShort();
                schedulelist.ScheduleList = new TalsaTo.ScheduleInfo[schedulelistScheduleListLen];
                for(short schedulelistScheduleListIdx =0;schedulelistScheduleListIdx<schedulelistScheduleListLen;schedulelistScheduleListIdx++)
                {
                    // Each schedule entry is nine reads: int indexday, int indextime, sbyte state,
                    // four ints (id, storyid, scenetype, type), sbyte continuetime and string
                    // reward.
                    schedulelist.ScheduleList[schedulelistScheduleListIdx]=new TalsaTo.ScheduleInfo();
                    schedulelist.ScheduleList[schedulelistScheduleListIdx].indexday = buffer.ReadInt();
                    schedulelist.ScheduleList[schedulelistScheduleListIdx].indextime = buffer.ReadInt();
                    schedulelist.ScheduleList[schedulelistScheduleListIdx].state = buffer.ReadSByte();
                    schedulelist.ScheduleList[schedulelistScheduleListIdx].id = buffer.ReadInt();
                    schedulelist.ScheduleList[schedulelistScheduleListIdx].storyid = buffer.ReadInt();
                    schedulelist.ScheduleList[schedulelistScheduleListIdx].scenetype = buffer.ReadInt();
                    schedulelist.ScheduleList[schedulelistScheduleListIdx].type = buffer.ReadInt();
                    // continuetime is an sbyte while its neighbours are ints. The reward string
                    // that follows starts right after this single byte.
                    schedulelist.ScheduleList[schedulelistScheduleListIdx].continuetime = buffer.ReadSByte();
                    schedulelist.ScheduleList[schedulelistScheduleListIdx].reward = buffer.ReadString();
                }
            }
            // The second token gates three ints, week, day and time. It is read only after the
            // whole week block, or directly after the first token when that block is absent.
            sbyte scheduleproceedToken = buffer.ReadSByte();
            if(scheduleproceedToken == 1)
            {
                scheduleproceed = new TalsaTo.ScheduleProceedInfo();
                scheduleproceed.week = buffer.ReadInt();
                scheduleproceed.day = buffer.ReadInt();
                scheduleproceed.time = buffer.ReadInt();
            }
            // restart is the final int of this message and is read in every case.
            restart = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 进入下一周
    /// </summary>
    public class SC_PlayerScheduleNext : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 本周日程
        /// </summary>
        public TalsaTo.ScheduleWeekInfo schedulelist;
        /// <summary>
        /// 当前日程
        /// </summary>
        public TalsaTo.ScheduleProceedInfo scheduleproceed;
        /// <summary>
        /// This layout is the list reply without the trailing restart: result, optional week block,
        /// optional current slot. Nothing is read after the current slot.
        /// </summary>
        public SC_PlayerScheduleNext(OutStream buffer)
        {
            result = buffer.ReadInt();
            sbyte schedulelistToken = buffer.ReadSByte();
            if(schedulelistToken == 1)
            {
                schedulelist = new TalsaTo.ScheduleWeekInfo();
                schedulelist.indexweek = buffer.ReadInt();
                schedulelist.mainid = buffer.ReadInt();
                schedulelist.state = buffer.ReadInt();
                short schedulelistlistlimitLen = buffer.ReadShort();
                schedulelist.listlimit = new int[schedulelistlistlimitLen];
                for(short schedulelistlistlimitIdx =0;schedulelistlistlimitIdx<schedulelistlistlimitLen;schedulelistlistlimitIdx++)
                {
                    schedulelist.listlimit[schedulelistlistlimitIdx] = buffer.ReadInt();
                }
                // Each schedule entry here keeps the nine-read layout of the list reply. Any
                // change to ScheduleInfo has to be made in both constructors.
                short schedulelistScheduleListLen = buffer.ReadShort();
                schedulelist.ScheduleList = new TalsaTo.ScheduleInfo[schedulelistScheduleListLen];
                for(short schedulelistScheduleListIdx =0;schedulelistScheduleListIdx<schedulelistScheduleListLen;schedulelistScheduleListIdx++)
                {
                    schedulelist.ScheduleList[schedulelistScheduleListIdx]=new TalsaTo.ScheduleInfo();
                    schedulelist.ScheduleList[schedulelistScheduleListIdx].indexday = buffer.ReadInt();
                    schedulelist.ScheduleList[schedulelistScheduleListIdx].indextime = buffer.ReadInt();
                    schedulelist.ScheduleList[schedulelistScheduleListIdx].state = buffer.ReadSByte();
                    schedulelist.ScheduleList[schedulelistScheduleListIdx].id = buffer.ReadInt();
                    schedulelist.ScheduleList[schedulelistScheduleListIdx].storyid = buffer.ReadInt();
                    schedulelist.ScheduleList[schedulelistScheduleListIdx].scenetype = buffer.ReadInt();
                    schedulelist.ScheduleList[schedulelistScheduleListIdx].type = buffer.ReadInt();
                    schedulelist.ScheduleList[schedulelistScheduleListIdx].continuetime = buffer.ReadSByte();
                    schedulelist.ScheduleList[schedulelistScheduleListIdx].reward = buffer.ReadString();
                }
            }
            sbyte scheduleproceedToken = buffer.ReadSByte();
            // When this token is not 1, scheduleproceed stays null and the message ends right
            // after the token.
            if(scheduleproceedToken == 1)
            {
                scheduleproceed = new TalsaTo.ScheduleProceedInfo();
                scheduleproceed.week = buffer.ReadInt();
                scheduleproceed.day = buffer.ReadInt();
                scheduleproceed.time = buffer.ReadInt();
            }
        }
    }
    
    /// <summary>
    /// 事件完成返回
    /// </summary>
    public class SC_PlayerScheduleFinish : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 奖励
        /// </summary>
        public TalsaTo.Reward reward;
        /// <summary>
        /// 当前日程
        /// </summary>
        public TalsaTo.ScheduleProceedInfo scheduleproceed;
        /// <summary>
        /// 日程状态
        /// </summary>
        public TalsaTo.ScheduleInfo[] schedulelist;
        /// <summary>
        /// 奖励道具
        /// </summary>
        public TalsaTo.ItemInfo[] itemList;
        /// <summary>
        /// The order is result, optional reward, optional current slot, schedule list, item list.
        /// Each optional block has its own token, and the two lists follow whatever the tokens say.
        /// </summary>
        public SC_PlayerScheduleFinish(OutStream buffer)
        {
            result = buffer.ReadInt();
            sbyte rewardToken = buffer.ReadSByte();
            // Only a token of 1 reads the nine reward ints and the reward string. Otherwise reward
            // is null, and the next read is the current-slot token.
            if(rewardToken == 1)
            {
                reward = new TalsaTo.Reward();
                reward.crystal = buffer.ReadInt();
                reward.money = buffer.ReadInt();
                reward.heart = buffer.ReadInt();
                reward.health = buffer.ReadInt();
                reward.talent = buffer.ReadInt();
                reward.favor = buffer.ReadInt();
                reward.gHeart = buffer.ReadInt();
                reward.gHot = buffer.ReadInt();
                reward.gCharm = buffer.ReadInt();
                reward.itemlist = buffer.ReadString();
            }
            // The current-slot token is read right after the reward block or after the reward
            // token alone. When it is 1, it gates week, day and time.
            sbyte scheduleproceedToken = buffer.ReadSByte();
            if(scheduleproceedToken == 1)
            {
                scheduleproceed = new TalsaTo.ScheduleProceedInfo();
                scheduleproceed.week = buffer.ReadInt();
                scheduleproceed.day = buffer.ReadInt();
                scheduleproceed.time = buffer.ReadInt();
            }
            // The schedule list count comes after both optional blocks, and each entry uses the
            // nine-read ScheduleInfo layout.
            short schedulelistLen = buffer.ReadShort();
            schedulelist = new TalsaTo.ScheduleInfo[schedulelistLen];
            for(short schedulelistIdx =0;schedulelistIdx<schedulelistLen;schedulelistIdx++)
            {
                schedulelist[schedulelistIdx]=new TalsaTo.ScheduleInfo();
                schedulelist[schedulelistIdx].indexday = buffer.ReadInt();
                schedulelist[schedulelistIdx].indextime = buffer.ReadInt();
                schedulelist[schedulelistIdx].state = buffer.ReadSByte();
                schedulelist[schedulelistIdx].id = buffer.ReadInt();
                schedulelist[schedulelistIdx].storyid = buffer.ReadInt();
                schedulelist[schedulelistIdx].scenetype = buffer.ReadInt();
                schedulelist[schedulelistIdx].type = buffer.ReadInt();
                schedulelist[schedulelistIdx].continuetime = buffer.ReadSByte();
                schedulelist[schedulelistIdx].reward = buffer.ReadString();
            }
            // The item list is last, with three ints per item. For example, a count of 1 ends the
            // message after itemid, itemcount and itemtype.
            short itemListLen = buffer.ReadShort();
            itemList = new TalsaTo.ItemInfo[itemListLen];
            for(short itemListIdx =0;itemListIdx<itemListLen;itemListIdx++)
            {
                itemList[itemListIdx]=new TalsaTo.ItemInfo();
                itemList[itemListIdx].itemid = buffer.ReadInt();
                itemList[itemListIdx].itemcount = buffer.ReadInt();
                itemList[itemListIdx].itemtype = buffer.ReadInt();
            }
        }
    }
    
    /// <summary>
    /// 事件开始返回
    /// </summary>
    public class SC_PlayerScheduleProceed : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public sbyte result;
        /// <summary>
        /// 日程状态
        /// </summary>
        public TalsaTo.ScheduleInfo[] schedulelist;
        /// <summary>
        /// 场景类型 1剧本 2短信 3微信
        /// </summary>
        public int sceneType;
        /// <summary>
        /// 剧情ID
        /// </summary>
        public int storyID;
        /// <summary>
        /// The order is an sbyte result, a schedule list, then two ints. The result's width is one
        /// byte, unlike the int results of most replies.
        /// </summary>
        public SC_PlayerScheduleProceed(OutStream buffer)
        {
            result = buffer.ReadSByte();
            // The count follows the single-byte result directly, and each entry takes the
            // nine-read ScheduleInfo layout.
            short schedulelistLen = buffer.ReadShort();
            schedulelist = new TalsaTo.ScheduleInfo[schedulelistLen];
            for(short schedulelistIdx =0;schedulelistIdx<schedulelistLen;schedulelistIdx++)
            {
                schedulelist[schedulelistIdx]=new TalsaTo.ScheduleInfo();
                schedulelist[schedulelistIdx].indexday = buffer.ReadInt();
                schedulelist[schedulelistIdx].indextime = buffer.ReadInt();
                schedulelist[schedulelistIdx].state = buffer.ReadSByte();
                schedulelist[schedulelistIdx].id = buffer.ReadInt();
                schedulelist[schedulelistIdx].storyid = buffer.ReadInt();
                schedulelist[schedulelistIdx].scenetype = buffer.ReadInt();
                schedulelist[schedulelistIdx].type = buffer.ReadInt();
                schedulelist[schedulelistIdx].continuetime = buffer.ReadSByte();
                schedulelist[schedulelistIdx].reward = buffer.ReadString();
            }
            // sceneType and storyID come after the whole list, so they are read only after every
            // schedule entry.
            sceneType = buffer.ReadInt();
            storyID = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 事件安排返回
    /// </summary>
    public class SC_PlayerSetSchedule : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public sbyte result;
        /// <summary>
        /// 事件ID
        /// </summary>
        public int scheduleID;
        /// <summary>
        /// 被挤掉的日程
        /// </summary>
        public TalsaTo.ScheduleInfo[] removeschedulelist;
        /// <summary>
        /// 安排的日程
        /// </summary>
        public TalsaTo.ScheduleInfo[] addschedulelist;
        /// <summary>
        /// 是否自己安排
        /// </summary>
        public bool self;
        /// <summary>
        /// The order is an sbyte result, an int id, a removed-slots list, an added-slots list, then
        /// a flag byte. Both lists use the nine-read ScheduleInfo layout.
        /// </summary>
        public SC_PlayerSetSchedule(OutStream buffer)
        {
            result = buffer.ReadSByte();
            scheduleID = buffer.ReadInt();
            // The removed list comes first. Its count can be 0, in which case the added list's
            // count is the next read.
            short removeschedulelistLen = buffer.ReadShort();
            removeschedulelist = new TalsaTo.ScheduleInfo[removeschedulelistLen];
            for(short removeschedulelistIdx =0;removeschedulelistIdx<removeschedulelistLen;removeschedulelistIdx++)
            {
                removeschedulelist[removeschedulelistIdx]=new TalsaTo.ScheduleInfo();
                removeschedulelist[removeschedulelistIdx].indexday = buffer.ReadInt();
                removeschedulelist[removeschedulelistIdx].indextime = buffer.ReadInt();
                removeschedulelist[removeschedulelistIdx].state = buffer.ReadSByte();
                removeschedulelist[removeschedulelistIdx].id = buffer.ReadInt();
                removeschedulelist[removeschedulelistIdx].storyid = buffer.ReadInt();
                removeschedulelist[removeschedulelistIdx].scenetype = buffer.ReadInt();
                removeschedulelist[removeschedulelistIdx].type = buffer.ReadInt();
                removeschedulelist[removeschedulelistIdx].continuetime = buffer.ReadSByte();
                removeschedulelist[removeschedulelistIdx].reward = buffer.ReadString();
            }
            // The added list count is read after every removed entry. For example, removed and
            // added counts of 1 each consume two full nine-read entries.
            short addschedulelistLen = buffer.ReadShort();
            addschedulelist = new TalsaTo.ScheduleInfo[addschedulelistLen];
            for(short addschedulelistIdx =0;addschedulelistIdx<addschedulelistLen;addschedulelistIdx++)
            {
                addschedulelist[addschedulelistIdx]=new TalsaTo.ScheduleInfo();
                addschedulelist[addschedulelistIdx].indexday = buffer.ReadInt();
                addschedulelist[addschedulelistIdx].indextime = buffer.ReadInt();
                addschedulelist[addschedulelistIdx].state = buffer.ReadSByte();
                addschedulelist[addschedulelistIdx].id = buffer.ReadInt();
                addschedulelist[addschedulelistIdx].storyid = buffer.ReadInt();
                addschedulelist[addschedulelistIdx].scenetype = buffer.ReadInt();
                addschedulelist[addschedulelistIdx].type = buffer.ReadInt();
                addschedulelist[addschedulelistIdx].continuetime = buffer.ReadSByte();
                addschedulelist[addschedulelistIdx].reward = buffer.ReadString();
            }
            // self is true only when the byte equals 1. A 0 or any other value gives false.
            self = buffer.ReadSByte() == 1;
        }
    }
    
    /// <summary>
    /// 事件取消返回
    /// </summary>
    public class SC_PlayerScheduleRemove : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public sbyte result;
        /// <summary>
        /// 取消的日程
        /// </summary>
        public TalsaTo.ScheduleInfo[] removeschedulelist;
        /// <summary>
        /// 安排的日程
        /// </summary>
        public TalsaTo.ScheduleInfo[] addschedulelist;
        /// <summary>
        /// This layout is the set-schedule reply without the id and the trailing flag: an sbyte
        /// result, then a removed list and an added list.
        /// </summary>
        public SC_PlayerScheduleRemove(OutStream buffer)
        {
            result = buffer.ReadSByte();
            short removeschedulelistLen = buffer.ReadShort();
            removeschedulelist = new TalsaTo.ScheduleInfo[removeschedulelistLen];
            for(short removeschedulelistIdx =0;removeschedulelistIdx<removeschedulelistLen;removeschedulelistIdx++)
            {
                removeschedulelist[removeschedulelistIdx]=new TalsaTo.ScheduleInfo();
                removeschedulelist[removeschedulelistIdx].indexday = buffer.ReadInt();
                removeschedulelist[removeschedulelistIdx].indextime = buffer.ReadInt();
                removeschedulelist[removeschedulelistIdx].state = buffer.ReadSByte();
                removeschedulelist[removeschedulelistIdx].id = buffer.ReadInt();
                removeschedulelist[removeschedulelistIdx].storyid = buffer.ReadInt();
                removeschedulelist[removeschedulelistIdx].scenetype = buffer.ReadInt();
                removeschedulelist[removeschedulelistIdx].type = buffer.ReadInt();
                removeschedulelist[removeschedulelistIdx].continuetime = buffer.ReadSByte();
                removeschedulelist[removeschedulelistIdx].reward = buffer.ReadString();
            }
            // The added list count comes after every removed entry, and it may be 0.
            short addschedulelistLen = buffer.ReadShort();
            addschedulelist = new TalsaTo.ScheduleInfo[addschedulelistLen];
            for(short addschedulelistIdx =0;addschedulelistIdx<addschedulelistLen;addschedulelistIdx++)
            {
                addschedulelist[addschedulelistIdx]=new TalsaTo.ScheduleInfo();
                addschedulelist[addschedulelistIdx].indexday = buffer.ReadInt();
                addschedulelist[addschedulelistIdx].indextime = buffer.ReadInt();
                addschedulelist[addschedulelistIdx].state = buffer.ReadSByte();
                addschedulelist[addschedulelistIdx].id = buffer.ReadInt();
                addschedulelist[addschedulelistIdx].storyid = buffer.ReadInt();
                addschedulelist[addschedulelistIdx].scenetype = buffer.ReadInt();
                addschedulelist[addschedulelistIdx].type = buffer.ReadInt();
                addschedulelist[addschedulelistIdx].continuetime = buffer.ReadSByte();
                addschedulelist[addschedulelistIdx].reward = buffer.ReadString();
            }
        }
    }
    
    /// <summary>
    /// 工作计划列表返回
    /// </summary>
    public class SC_PlayerWorkPlanList : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 工作计划列表
        /// </summary>
        public TalsaTo.WorkPlanInfo[] workplanlist;
        /// <summary>
        /// The layout is result, a short count and seven ints per plan: idx, taskid, state,
        /// needtime, finishtime, punishtime, punishid. A count of 2 consumes fourteen ints.
        /// </summary>
        public SC_PlayerWorkPlanList(OutStream buffer)
        {
            result = buffer.ReadInt();
            short workplanlistLen = buffer.ReadShort();
            workplanlist = new TalsaTo.WorkPlanInfo[workplanlistLen];
            for(short workplanlistIdx =0;workplanlistIdx<workplanlistLen;workplanlistIdx++)
            {
                workplanlist[workplanlistIdx]=new TalsaTo.WorkPlanInfo();
                workplanlist[workplanlistIdx].idx = buffer.ReadInt();
                workplanlist[workplanlistIdx].taskid = buffer.ReadInt();
                workplanlist[workplanlistIdx].state = buffer.ReadInt();
                workplanlist[workplanlistIdx].needtime = buffer.ReadInt();
                workplanlist[workplanlistIdx].finishtime = buffer.ReadInt();
                workplanlist[workplanlistIdx].punishtime = buffer.ReadInt();
                workplanlist[workplanlistIdx].punishid = buffer.ReadInt();
            }
        }
    }
    
    /// <summary>
    /// 工作计划更新
    /// </summary>
    public class SC_PlayerWorkPlanUpdate : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 工作计划列表
        /// </summary>
        public TalsaTo.WorkPlanInfo[] workplanlist;
        /// <summary>
        /// This layout is the same as the work plan list: the seven per-plan ints have to stay in
        /// the same order in both constructors.
        /// </summary>
        public SC_PlayerWorkPlanUpdate(OutStream buffer)
        {
            result = buffer.ReadInt();
            short workplanlistLen = buffer.ReadShort();
            workplanlist = new TalsaTo.WorkPlanInfo[workplanlistLen];
            for(short workplanlistIdx =0;workplanlistIdx<workplanlistLen;workplanlistIdx++)
            {
                workplanlist[workplanlistIdx]=new TalsaTo.WorkPlanInfo();
                workplanlist[workplanlistIdx].idx = buffer.ReadInt();
                workplanlist[workplanlistIdx].taskid = buffer.ReadInt();
                workplanlist[workplanlistIdx].state = buffer.ReadInt();
                workplanlist[workplanlistIdx].needtime = buffer.ReadInt();
                workplanlist[workplanlistIdx].finishtime = buffer.ReadInt();
                workplanlist[workplanlistIdx].punishtime = buffer.ReadInt();
                workplanlist[workplanlistIdx].punishid = buffer.ReadInt();
            }
        }
    }
    
    /// <summary>
    /// 领取工作计划奖励返回
    /// </summary>
    public class SC_PlayerWorkPlanReward : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// The message is one result int.
        /// </summary>
        public SC_PlayerWorkPlanReward(OutStream buffer)
        {
            result = buffer.ReadInt();
        }
    }
    
    /// <summary>
    /// 新增短信记录
    /// </summary>
    public class SC_PlayerPhoneAdd : IReadMessage
    {
        /// <summary>
        /// 结果返回
        /// </summary>
        public int result;
        /// <summary>
        /// 短信记录
        /// </summary>
        public TalsaTo.StoryInfo[] phonelist;
        /// <summary>
        /// The layout is result, then a flat story list shaped like the WeChat add list but without
        /// its four leading ids. Each entry has four ints and a count-prefixed select list.
        /// </summary>
        public SC_PlayerPhoneAdd(OutStream buffer)
        {
            result = buffer.ReadInt();
            short phonelistLen = buffer.ReadShort();
            phonelist = new TalsaTo.StoryInfo[phonelistLen];
            for(short phonelistIdx =0;phonelistIdx<phonelistLen;phonelistIdx++)
            {
                phonelist[phonelistIdx]=new TalsaTo.StoryInfo();
                phonelist[phonelistIdx].idx = buffer.ReadInt();
                phonelist[phonelistIdx].affairid = buffer.ReadInt();
                phonelist[phonelistIdx].storyid = buffer.ReadInt();
                phonelist[phonelistIdx].finish = buffer.ReadInt();
                // The select count is per entry. An entry with a count of 0 is followed directly
                // by the next entry's idx.
                short phonelistIdxselectlistLen = buffer.ReadShort();
                phonelist[phonelistIdx].selectlist = new int[phonelistIdxselectlistLen];
                for(short phonelistIdxselectlistIdx =0;phonelistIdxselectlistIdx<phonelistIdxselectlistLen;phonelistIdxselectlistIdx++)
                {
                    phonelist[phonelistIdx].selectlist[phonelistIdxselectlistIdx] = buffer.ReadInt();
                }
            }
        }
    }
    
    /// <summary>
    /// 任务列表返回
    /// </summary>
    public class SC_PlayerTaskList : IReadMessage
    {
        /// <summary>
        /// The body is empty, so no task data is read from the buffer.
        /// </summary>
        public SC_PlayerTaskList(OutStream buffer)
        {
        }
    }
    
    /// <summary>
    /// 领取任务奖励返回
    /// </summary>
    public class SC_PlayerTaskReward : IReadMessage
    {
        /// <summary>
        /// The constructor reads nothing, and the type declares no fields.
        /// </summary>
        public SC_PlayerTaskReward(OutStream buffer)
        {
        }
    }
}
