/*
 * Plain data records with public fields, no constructors and, apart from one class, no methods.
 * Most classes are either a flat record of ints, longs, shorts, sbytes and strings or a wrapper
 * around a single array of such records. Some nest others: FinishReward holds a Reward, ItemInfo
 * records and an int array, and PlayerCharacterInfo holds three PlayerEquipInfo slots. Unassigned
 * fields keep the C# defaults, so numbers read as 0 and every string, array and nested record may
 * be null. PlayerStoryList alone has logic: two implicit conversions let it stand in for a
 * StoryList[] or be flattened into one StoryInfo[].
 */
using System;


namespace TalsaTo
{
    /// <summary>
    /// Every counter starts at 0, so a Reward with nothing assigned adds nothing. Items are carried
    /// as one itemlist string, not an array, and nothing in this class parses it.
    /// </summary>
    public class Reward
    {
        public int crystal;
        public int money;
        public int heart;
        public int health;
        public int talent;
        public int favor;
        public int gHeart;
        public int gHot;
        public int gCharm;
        public String itemlist;
    }

    /// <summary>
    /// As with the other single-array wrappers here, a missing list (null) and an empty list (a
    /// zero-length array) are distinct values, and callers must handle both.
    /// </summary>
    public class AffairList
    {
        public AffairInfo[] affairList;//选择列表
    }

    public class AffairInfo
    {
        public int affairid;//事件id
        public int count;//数量
        public int del;//删除 0:正常 1：删 2:锁
    }

    /// <summary>
    /// Current values and their caps are separate fields (heart and heartMax, health and healthMax,
    /// gHeart and gHeartMax, gHot and gHotMax, power and powermax). Nothing here keeps a current
    /// value at or under its cap, and talent and gCharm have no cap field.
    /// </summary>
    public class PlayerInfo
    {
        public int accountid;//帐号ID
        public int playerid;//角色id
        public String name;//昵称
        public int ending;
        public int videounlock;
        public int fastunlock;
        public int fastunlockwx;
        public int guideStep;
        public int crystal;//水晶
        public int mainsceneid;//当前所在场景id
        public int videoid;//当前视频id
        public int firstcharge;//第一次充值奖励　-1：可领取 0：不能领取 1：已领取
        public int firstvideocharge; //前面几个视频充值状态 0：未看 1：可看
        public int mainid;
        public int money;
        public int favor;
        public int addfavor;
        public int power;
        public int powermax;
        /// <summary>
        /// The only long in this record; every other numeric field is an int.
        /// </summary>
        public long recover;
        /// <summary>
        /// Unlike the int fields, which read 0 when unset, this array is null until it is assigned.
        /// </summary>
        public int[] cdklist;
        public int linkwx;//绑定微信
        public int linkphone;//绑定手机
        public int favorfree;
        public int favormax;
        public int lotterynum;
        public int heart;//爱心
        public int heartMax;
        public int talent;//才能
        public int health;//健康
        public int healthMax;
        public int gHeart;//LOVE
        public int gHeartMax;        
        public int gHot;//欲望
        public int gHotMax;
        public int gCharm;//魅力
        public int week;
        public int day;
        public int storypoint;
    }

    public class PlayerCharacterList
    {
        public PlayerCharacterInfo[] characterInfolist;
    }

    /// <summary>
    /// The three equipment slots are separate fields rather than an array. Code that covers all
    /// equipment must name equip1, equip2 and equip3, and any of them may be null.
    /// </summary>
    public class PlayerCharacterInfo
    {
        public int persionid;
        public int exp;
        public int level;
        public int unlock;
        public String skin;
        public String idle;
        public PlayerEquipInfo equip1;//装备1
        public PlayerEquipInfo equip2;//装备2
        public PlayerEquipInfo equip3;//装备3
    }

    public class PlayerEquipInfo
    {
        public int equipid;
        public int equiplevel;
        public int equipexp;
    }

    /// <summary>
    /// filmboxoffice is a long here but an int in FilmRankInfo. Copying it from this record to that
    /// one needs an explicit cast, and values above int.MaxValue would not fit.
    /// </summary>
    public class PlayerRankInfo
    {
        public int idx;
        public String name;//昵称
        public String filename;
        public long filmboxoffice;
        public int playerid;
    }

    /// <summary>
    /// favorite is a long here but an int in FavoriteRankInfo, so the same narrowing applies when
    /// moving values between the two.
    /// </summary>
    public class PlayerFavoriteInfo
    {
        public int idx;
        public String name;//昵称
        public long favorite;
        public int playerid;
    }

    public class SchemeAffairList
    {
        public SchemeAffairInfo[] storylist;
    }

    public class SchemeAffairInfo
    {
        public int affairtype;
        public int index;
        public int[] schemeidlist;
    }

    public class SchemeList
    {
        public SchemeInfo[] storylist;
  
    }

    public class WechatInfoList
    {
        public WechatInfo[] wechatInfo;
    }

    public class WechatInfo
    {
        public int playerid;
        public int storyid;
        public int affairid;
    }

    public class SchemeInfo
    {
        public int id;
        public int storyid;
        public int scenetype;
        public int type;
        public String reward;
    }

    /// <summary>
    /// 剧情列表（按人物）；可直接当作 StoryList[]，或展开成 StoryInfo[]
    /// </summary>
    public class PlayerStoryList
    {
        public StoryList[] storyList;

        /// <summary>
        /// Returns the wrapped array itself rather than a copy, so changes made through the result
        /// show up in this object. A null wrapper yields null instead of throwing.
        /// </summary>
        public static implicit operator StoryList[](PlayerStoryList _list)
        {
            return _list == null ? null : _list.storyList;
        }

        /// <summary>
        /// Builds a new array on every conversion by walking storyList in order and appending each
        /// entry's affairList. Example: entries holding 2 stories, null, and 1 story give a
        /// 3-element StoryInfo[] in that order. The StoryInfo objects are shared with the source,
        /// not cloned.
        /// </summary>
        public static implicit operator StoryInfo[](PlayerStoryList _list)
        {
            // A null wrapper or a null storyList gives null, whereas a storyList with no usable
            // entries gives an empty array. Callers therefore see two different results for having
            // nothing.
            if (_list == null || _list.storyList == null)
            {
                return null;
            }
            System.Collections.Generic.List<StoryInfo> infoList = new System.Collections.Generic.List<StoryInfo>();
            for (int i = 0; i < _list.storyList.Length; i++)
            {
                // Null entries and entries with a null affairList are skipped rather than
                // throwing. Null elements inside an affairList are still copied through.
                if (_list.storyList[i] != null && _list.storyList[i].affairList != null)
                {
                    infoList.AddRange(_list.storyList[i].affairList);
                }
            }
            return infoList.ToArray();
        }
    }

    /// <summary>
    /// The flattening conversion in PlayerStoryList keeps only affairList, so personid and
    /// reamintime are lost once a PlayerStoryList is turned into a StoryInfo[].
    /// </summary>
    public class StoryList
    {
        public int personid;
        public long reamintime;
        public StoryInfo[] affairList;
    }

    public class StoryInfo
    {
        public int idx;
        public int affairid;
        public int storyid;
        public int finish;    
        public int[] selectlist;
    }

    public class SignInfo
    {
        public int week;
        public int day;
    }

    public class ItemList
    {
        public ItemInfo[] itemList;
    }

    public class ItemInfo
    {
        public int itemid;
        public int itemcount;
        public int itemtype;
    }

    public class EventList
    {
        public EventInfo[] eventList;
    }

    public class BuyItemList
    {
        public BuyItemInfo[] butitemList;
    }

    public class BuyItemInfo
    {
        public int itemid;
        public int itemcount;
    }

    public class EventInfo
    {
        public int storyid;
        public int eventlist;
    }

    public class MemoryList
    {
        public int[] memoryList;
    }

    /// <summary>
    /// firstChangeType is an sbyte, so it holds only -128 to 127.
    /// </summary>
    public class LoginInfo
    {
        public int accountId;//帐号ID  
        public int playerId;//角色Id
        public String account;//帐号
        public String chargeList;
        public sbyte firstChangeType;//首次充值代充类型
    }    

    public class ScheduleWeekInfo
    {
        public int indexweek;
        public int mainid;
        public int state;
        public int[] listlimit;
        public ScheduleInfo[] ScheduleList;
    }

    public class ListId
    {
        public int[] list;
    }

    /// <summary>
    /// state and continuetime are sbyte and limited to -128 to 127, while the other numeric fields
    /// are int.
    /// </summary>
    public class ScheduleInfo
    {
        public int indexday;
        public int indextime;
        public sbyte state;
        public int id;
        public int storyid;
        public int scenetype;
        public int type;
        public sbyte continuetime;
        public String reward;
    }    

    /// <summary>
    /// 当前进行的日程
    /// </summary>
    public class ScheduleProceedInfo
    {
        public int week;
        public int day;
        public int time;
    }

    public class TaskInfoList
    {
        public TaskInfo[] tasklist;
    }

    public class TaskInfo
    {
        public int idx;
        public int actionid;
        public int state;
        public sbyte isread;
    }

    public class WorkPlanList
    {
        public WorkPlanInfo[] workplanlist;
    }

    public class WorkPlanInfo
    {
        public int idx;
        public int taskid;
        public int state;
        public int needtime;
        public int finishtime;
        public int punishtime;
        public int punishid;
    }

    /// <summary>
    /// Groups three independent parts, and any of reward, itemList and memoryList can be null on
    /// its own.
    /// </summary>
    public class FinishReward
    {
        public Reward reward;
        public ItemInfo[] itemList;
        public int[] memoryList;
    }

    public class HttpJSONResponse
    {
        public sbyte result;
    }

    public class BillBoardList
    {
        public BillBoard[] billList;
    }

    public class BillBoard
    {
        public int id;
        public int type;
        public String desc;
        public String content;
        public long start;
        public long end;
    }

    public class PlayerBillActivityList
    {
        public PlayerBillActivity[] playeractivitylist;
    }

    /// <summary>
    /// Compared with BillActivityTask, this class has id instead of taskid and adds finishvalue and
    /// state. BillActivityTask2 also lacks gid, idx, titleid and title, so converting between the
    /// three means mapping or dropping those fields by hand.
    /// </summary>
    public class PlayerBillActivity
    {
        public int id;
        public int gid;
        public int group;
        public int type;
        public String value;
        public String finishvalue;
        public int target;
        public String reward;
        public int state;
        public String imageurl;
        public long start;
        public long end;
        public int idx;
        public int titleid;
        public String title;
    }

    public class BillActivityTaskList
    {
        public BillActivityTask[] tasklist;
    }

    public class BillActivityTask
    {
        public int taskid;
        public int gid;
        public int group;
        public int type;
        public String value;       
        public int target;
        public long start;
        public String imageurl;
        public long end;
        public String reward;
        public int idx;
        public int titleid;
        public String title;
    }

    public class BillActivityTask2
    {
        public int taskid;
        public int group;
        public int type;
        public String value;
        public int target;
        public long start;
        public String imageurl;
        public long end;
        public String reward;
    }

    public class GameResourceInfoList
    {
        public GameResourceInfo[] resourceslist;
    }

    public class GameResourceInfo
    {
        public int idx;
        public String name;
        public int type;
        public int ver;
        public int gid;
    }

    public class FavoriteRankInfo
    {
        public int idx;
        public String name;//昵称
        public int favorite;
        public int playerid;
    }

    public class FilmRankInfo
    {
        public int idx;
        public String name;//昵称
        public String filmname;
        public int filmboxoffice;
        public int playerid;
    }    

    /// <summary>
    /// mailType and status are sbyte. Attachments come as an ItemInfo array here but as a single
    /// attachment string in MailBaseMapping.
    /// </summary>
    public class MailHead
    {
        public int mailId;//邮件ID
        public sbyte mailType;//邮件类型 1:系统邮件  2:自定义邮件
        public int fromUserId;//发件人用户ID
        public String fromUser;//发件人 0:系统    1:充值
        public String title;//邮件标题
        public long time;//发送时间
        public sbyte status;//状态 0:未读 1:已读
        public ItemInfo[] itemList;//物品列表
    }

    public class PlayerUnlockList
    {
        public UnlockList[] playerunlocklist;
    }

    public class UnlockList
    {
        public int playerid;
        public UnlockInfo[] unlocklist;
    }

    public class UnlockInfo
    {
        public int index;
        public int storyid;
    }

    public class MailBaseMapping
    {
        public int id;
        public String title;
        public String content;
        public String attachment;
        public int mailFrom;//1:充值 2:GM 3:其他
        public int mailTo;
        public long time;
        public sbyte status;//0:未读 1:已读
        public sbyte mailType;
    }

    public class RewardItem
    {
        public int itemid;
        public int itemcount;
        public int gold;
        public int breakid;
        public int breakcount;
    }

    public class PlayerInstanceList
    {
        public PlayerInstanceInfo[] instancelist;
    }

    public class PlayerInstanceInfo
    {
        public int id;
        public int star;
        public int unlock;
    }

    /// <summary>
    /// Per-character outcomes sit in playerCharacterResult, one PlayerCharacterResult each, and
    /// that array may be null or empty.
    /// </summary>
    public class PlayerInstanceResult
    {
        public int id;
        public int star;
        public int resulttype;
        public int mainvalue;
        public int finishvalue;
        public PlayerCharacterResult[] playerCharacterResult;
    }

    public class PlayerCharacterResult
    {
        public int persionid;
        public int value;
        public int strike;
    }

    public class CharacterFavorList
    {
        public CharacterFavorInfo[] characterFavorList;
        public long timestart;
        public long timeend;
    }

    public class CharacterFavorInfo
    {
        public int idx;
        public int characterid;
        public int totalfaovrpoint;
        public String topname;
        public int topplayerid;
        public int topfaovrpoint;
        public int myfaovrpoint;
        public int addpoint;
        public long favortime;
    }

    public class PlayerCharacterFavorList
    {
        public PlayerCharacterFavorInfo[] playerCharacterFavorList;
    }

    public class PlayerCharacterFavorInfo
    {
        public int characterid;
        public int myfaovrpoint;
        public long favortime;
    }

    public class LabelInfoList
    {
        public LabelInfo[] labellist;
    }

    public class LabelInfo
    {
        public int id;
        public int count;
    }

    public class InvitationRankInfoList
    {
        public InvitationRankInfo[] invitationranklist;
    }

    public class InvitationRankInfo
    {
        public int idx;
        public String name;//昵称
        public int timecount;
        public int playerid;
        public long time;
    }

    /// <summary>
    /// Overlaps PlayerInfo under different names and types. money is long here and int there, and
    /// power and powermax are short here and int there. Going by the shared field comments, heart,
    /// health, gHeart, gHot and gCharm correspond to heartpoint, healthpoint, heartpointlover,
    /// hotpoint and charmpoint. Copying money into PlayerInfo needs an explicit narrowing cast,
    /// while short to int needs none.
    /// </summary>
    public class PlayerStructMapping
    {
        public int id;
        public int accountId;//帐号ID
        public int crystal;//水晶
        public int mainsceneid;//场景ID
        public int videoid;
        public int storyid;
        public int ending;
        public int videounlock;
        public int fastunlock;
        public int guideStep;
        public String name;//昵称
        public long money;
        public short power;
        public short powermax;
        public long recovertime;
        public int firstcharge;//第一次充值奖励　-1：可领取 0：不能领取 1：已领取
        public String taglist;//标签
        public int healthpoint;//健康值
        public int heartpoint;//爱心
        public int healthpointmax;//健康值上限
        public int heartpointmax;//爱心上限
        public int talentpoint;//才华
        public int charmpoint;//魅力
        public int heartpointlover;//LOVE
        public int heartpointlovermax;//LOVE上限
        public int favoritepoint;//喜欢度
        public int addfavoritepoint;//多余的喜欢度
        public int hotpoint;//欲望
        public int hotpointmax;//欲望上限
        public int weekindex;
        public int viplevel;
        public int dayindex;
        /// <summary>
        /// signData, taglist, tasklist, mainstorylist and actionlist are single strings here, while
        /// related data elsewhere in this file travels as typed arrays. Nothing in these classes
        /// converts between the two forms.
        /// </summary>
        public String signData;//签到数据
        public int iconId;
        public short nameModifyTimes;
        public int languageType;
        public int globalContent;//全媒体
        public String chargeRewardList;
        public int totalLimitCharge;
        public long lastQuitTime;
        public String invitecode;
        public String tasklist;
        public String mainstorylist;
        public String actionlist;
        public long createTime;//创建角色时Unix时间戳
        public long buytime;
        public int[] cdklist;
        public int linkwx;//绑定微信
        public int linkphone;//绑定手机
    }

}
