/*
 * Declares the record shapes for the YKQ configuration tables: affairs, main story gates, story
 * lines with their portraits and choices, equipment, videos, sign-in rewards, weekly tasks, shop
 * items, story resources, wardrobe entries, global settings, guide steps, daily entries and
 * story-line nodes. Each is a nested class of public fields with no logic, marked serializable so
 * Unity's serializer can fill it field by field. YKQStory is the only composite shape, holding
 * lists of YKQStoryPortrait and YKQStoryChooseAnswer. Records refer to each other through numeric
 * ids such as preid, nextid and itemid.
 */
using System.Collections.Generic;

public class ConfigDefYKQ
{
    /// <summary>
    /// Member values are taken from YKQDataVideoDef constants, so casting the int in
    /// YKQVideo.videotype to this enum and comparing against these members holds only while those
    /// constants match the values in the table data.
    /// </summary>
    public enum YKQVideoType { HY = YKQDataVideoDef.TYPE_HY, FL = YKQDataVideoDef.TYPE_FL, ZC = YKQDataVideoDef.TYPE_ZC }  //YKQVideo.videotype的取值
    /// <summary>
    /// Unity serializes nested plain classes only when they carry this attribute, and it matches
    /// public fields by name, so renaming a field stops it from being filled from existing data.
    /// </summary>
    [System.Serializable]
    public class YKQAffairInfo
    {
        public int id;
        public int poolid;
        public int type;
        /// <summary>
        /// isbg, isremove and isvideo are ints rather than bools, so the data may carry values
        /// other than 0 and 1 and readers compare them numerically.
        /// </summary>
        public int isbg;
        public int isremove;
        public int type2;
        public int first;
        public int time;
        public int timetype;
        public int prekey;
        public int lastkey;
        public int effecttime;
        public string tile;
        public string desc;
        public string finishdesc;
        /// <summary>
        /// The plain stat columns here and the add-prefixed columns below are independent fields;
        /// setting one group leaves the other untouched.
        /// </summary>
        public int power;
        public int money;
        public int health;
        public int heart;
        public int talent;
        public int charm;
        public int theart;
        public int hot;
        public int favor;
        public int addhealth;
        public int addheart;
        public int addmoney;
        public int addtalent;
        public int addcharm;
        public int addtheart;
        public int addfavor;
        public int addhot;
        public int repeat;
        public int isvideo;
        public string icon;
        /// <summary>
        /// daylimit and timelimit are text, so any numeric or range use needs parsing wherever they
        /// are read.
        /// </summary>
        public string daylimit;
        public string timelimit;
    }

    [System.Serializable]
    public class YKQMainStory
    {
        public int id;
        public int type;
        /// <summary>
        /// par is kept as a string while the need fields below are ints.
        /// </summary>
        public string par;
        /// <summary>
        /// Each need field is a separate integer column; the record itself holds the thresholds but
        /// compares nothing.
        /// </summary>
        public int needTarget;
        public int needTalent;
        public int needHealth;
        public int needHeart;
        public int needCharm;
        public int needTheart;
        public int needMoney;
        public int needHot;
        /// <summary>
        /// ifTask is a string column, unlike the integer need fields above it.
        /// </summary>
        public string ifTask;
        public int phase;
    }

    [System.Serializable]
    public class YKQStory
    {
        public int id;                          //ID
        public string bg;                       //背景
        /// <summary>
        /// One story record can list several portraits, each carrying its own offset and mask
        /// setting.
        /// </summary>
        public List<YKQStoryPortrait> face;     //立绘
        public string bgm;                      //BGM
        public float bgmdelay;                  //BGM播放延迟
        public string voice;                    //语音
        public float voicedelay;                //语音播放延迟
        public string audio;                    //音效
        public float audiodelay;                //音效播放延迟
        /// <summary>
        /// preid and nextid link story records by id, so a reader can step through a scene one
        /// record at a time in either direction.
        /// </summary>
        public int preid;                       //上一个ID
        public int nextid;                      //下一个ID
        public string name;                     //名称
        /// <summary>
        /// namepos is a string even though its positions are numeric codes, while textpos and
        /// textalignment are ints; code reading namepos must parse it or compare it as text.
        /// </summary>
        public string namepos;                  //名称位置0:居左,1:居中,2:居右
        public string namecolor;                //名称颜色
        public string text;                     //文本
        public int textpos;                     //对话框位置0:居上,1:居中,2:居下
        /// <summary>
        /// Offsets and colours are held as strings, so their format is fixed by whatever code
        /// parses them.
        /// </summary>
        public string textposoffset;            //对话框位置偏移
        public string textoffset;               //文字偏移
        public int textalignment;               //对齐方式,0:居左,1:居中,2:居右
        public bool textmask;                   //是否背景蒙版
        public bool textoutline;                //是否描边
        public string textoutlinecolor;         //描边颜色
        public float textduration;              //持续时间
        public string video;                    //视频
        public int startframe;                  //视频播放的起始帧
        public int endframe;                    //视频播放的结束帧
        /// <summary>
        /// startTime is a double, unlike the float delay fields, and sits alongside the startframe
        /// and endframe range as a separate column.
        /// </summary>
        public double startTime;//播放起始时间
        public bool pausehide;                  //暂停界面时视频是否暂停并隐藏
        /// <summary>
        /// textselect holds the answer choices shown with this record; each choice brings its own
        /// text, func and result.
        /// </summary>
        public List<YKQStoryChooseAnswer> textselect;
    }

    [System.Serializable]
    public class YKQStoryPortrait
    {
        public string name;
        public string offset;
        public bool mask;
    }

    [System.Serializable]
    public class YKQStoryChooseAnswer
    {
        public int id;
        public string text;                     //文本
        /// <summary>
        /// func and result are plain strings, interpreted by the code that handles the click.
        /// </summary>
        public string func;                     //点击事件
        public string result;                   //选项结果
    }



    [System.Serializable]
    public class YKQEquip
    {
        public int id;                          //ID
        public int effect;                      //效果类型
        public int value;                       //数值
        public int type;                        //装饰类型
        /// <summary>
        /// video is an int here, unlike the string video fields in story records.
        /// </summary>
        public int video;
        public int mode;                        //1:一次性物品、2:有效期、3:永久物品
        public int useType;                     //0:手动使用、1:自动使用、2::-1:招募消耗逻辑,系统赠送道具,-1:快捷栏上不显示,-逻辑不可调用
        public string name;                     //名称
        public string des;                      //描述
        public string icon;                     //Icon
    }

    [System.Serializable]
    public class YKQVideo
    {
        public int id;                          //ID
        public int videotype;                   //视频类型
        public string name;                     //名称
        public int mode;                        //对应模式(1:小毛驴,2:引力源,3:微博)
        public int price;                       //需要钻石数量
        public int money;                       //需要金钱数量
        public string icon;                     //icon
        /// <summary>
        /// size is a float estimate while realsize is an int in kilobytes; both are separate
        /// columns for the same video.
        /// </summary>
        public float size;                      //大小
        public int itemnum;                           //活动物品数量
        public int itemid;                      //活动物品
        public string desc;                     //描述
        public int version;                     //需要更新的版本
        public string title;                    //标题
        public int realsize;                    //可选 实际下载的文件大小，单位 K
    }

    [System.Serializable]
    public class YKQSignin
    {
        public int id;                          //ID
        public int week;                        //第几周
        public int day;                         //第几天(周几)
        public int item;                        //物品ID
        public int num;                         //物品数量
        /// <summary>
        /// ifdouble is an int column rather than a bool.
        /// </summary>
        public int ifdouble;                    //是否可以双倍领取
        public string des;                      //描述
        public string icon;                     //礼包UI上的对应小图标
    }

    [System.Serializable]
    public class YKQWeekTask
    {
        public int id;                          //ID
        public int type;                        //任务类型
        public int targettype;                  //目标类型 按钮目标类型
        public int targettime;                  //目标次数
        public string targetdesc;               //目标描述
        /// <summary>
        /// items and nums are strings, unlike the single int item and num columns in YKQSignin.
        /// </summary>
        public string items;                    //物品ID
        public string nums;                     //物品数量
        public string title;                    //标题
        public string desc;                     //描述
        public int eventid;                     //事件ID
        public string eventdesc;                //事件描述
    }

    [System.Serializable]
    public class YKQShop
    {
        public int id;                          //ID
        /// <summary>
        /// payid, googlepayid, iosID and androidID are four independent payment-id columns; filling
        /// one does not fill the others.
        /// </summary>
        public string payid;                    //支付ID(android)
        public string googlepayid;              //支付ID(ios)
        public int type;                        //类型 1:钻石,2:金币,3:每日必售,4:粉钻充值,5:礼物,6:看内镜(已作废),7:VIP
        public int diamond;                     //赠送钻石(VIP礼包初始可领用VIP点数)
        public int gold;                        //赠送金币(新手礼包1额外赠送额度，新手礼包2首冲额度)
        public int firstblood;                  //赠送初吻值(新手礼包1额度)
        public string items;                    //赠送物品(新手礼包2额外赠送物品)
        public int subtype;                     //子类型
        /// <summary>
        /// price and addprice are ints while priceUSD and addpriceUSD are floats, so only the USD
        /// columns can carry fractional amounts.
        /// </summary>
        public int price;                       //售价
        public int addprice;                    //完成目标可增加的价格(新手礼包1目标达成增加的价格)
        public int addmaxnum;                   //最大可增加价格的次数(新手礼包可购买的次数)
        public string icon;                     //ICON
        public string title;                    //标题
        public string desc;                     //描述
        public string desc2;                    //副描述
        public float priceUSD;                  //售价(美元)
        public float addpriceUSD;               //完成目标可增加的价格(美元)
        public string iosID;                    //苹果支付ID
        public string androidID;                //安卓支付ID
    }

    [System.Serializable]
    public class YKQStoryRes
    {
        public int id;                          //ID
        public string name;                    //资源名称
        public float size;                      //预估尺寸
        public int version;                     //完整游戏的目标版本
        public int type;                        //类型
    }

    [System.Serializable]
    public class YKQWardrobe
    {
        public int id;                          //ID
        public string name;                     //名称
        public int buytype;                     //购买类别
        public int price;                       //钻石
        public int money;                       //金币
        public string icon;                     //图标
        public int itemid;                      //道具ID(电价为财力)
        public int itemnum;                     //道具数量(电价为财力)
        public string title;                    //商品介绍
        public string playvideo;                //播放的视频
        public string audio1;                   //播放音频1
        public string audio2;                   //播放音频2
        public string audio3;                   //播放音频3
        public string audio4;                   //播放音频4
    }

    [System.Serializable]
    public class YKQBase
    {
        /// <summary>
        /// YKQBase holds global switches rather than table rows; some flags are bools and others
        /// ints, such as isExchange and isCloseGameLoadingBar, so those must be tested numerically.
        /// </summary>
        public int storyID;                     //Scroll成功率相关，配置对应的剧情ID
        public bool isPlayFirstVideo;           //是否要播放第一次设置衣着的PV
        public int huiYiUnlock;                 //汇艺会解锁，不用每次打开都存档了，数值对应事件ID
        public int dailyUnlock;                 //每日解锁，0无解锁，1购买次数解锁，2反调特定事件ID解锁，对应事件ID
        public int dailyRunType;                //每日事件每天跑的逻辑设置0=循环使用事件，1=只用一次事件表
        public string dailyUnlockIcon;          //是否提示有每日事件更新
        public int stroyReset;                  //剧情按钮是否能重复触发，要重新配置
        public int powerShopID;
        public int giftBagShopID;
        public string stroyLastIcon;            //剧情结束时
        public int refreshPower;                //剧情消耗的力量
        public float stroyContentPrintTime;     //故事文字打印速度
        public int eventPower;                  //事件力量
        public bool isOpenActivity;             //活动开放
        public float wardrobeSelectInterval;    //挑选衣服时，选择衣服换切换播放视频和语音的间隔
        public int isExchange;                  //商店产品是否使用价格交换功能
        public int isCloseGameLoadingBar;       //关卡加载界面点击关闭按钮，0 返回上一级界面 1 保留关卡初始界面
    }

    [System.Serializable]
    public class YKQGuide
    {
        public int guide;                       //阶段
        public int skip;                        //跳过步骤
        public int page;                        //打开界面
        public string tip;                      //提示文本
        public string effect;                   //特效
        public string target;                   //目标
        public string role;                     //角色ID
        public bool isTargetClick;              //是否需要点击目标
        public bool isSkipToNext;               //是否跳转到下一指引
        public int startType;                   //提示框初始，0=居左，1=居中，2=居右
        public int isMask;                      //遮罩层数据（DataEnumYKQ.YKQGuideMask）
    }

    [System.Serializable]
    public class YKQDaily
    {
        public int type;
        public string icon;
    }

    [System.Serializable]
    public class YKQStroyLine
    {
        /// <summary>
        /// index and ID are separate int columns; previousID is a string, so matching it against
        /// another record's ID needs a conversion.
        /// </summary>
        public int index;
        public int    ID;
        public string icon;
        public string tip;
        public string previousID;
        public int stroyType;
        public int type;
        public int money;
        public int health;
        public int heart;
        public int talent;
        public int charm;
        public int girlHeart;
        public int hot;
        public int favor;
        public int day;
    }
}
