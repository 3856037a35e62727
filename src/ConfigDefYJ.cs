/*
 * Declares the serializable record shapes for the game's configuration tables. Apart from the
 * enum, every class holds only public fields and has no behavior. Most records carry an int gid
 * next to their own id or key. Several nest child records through List fields: YJStory holds face
 * and choice entries, and YJCharacter holds level-up and event entries. No field has an
 * initializer, so every List field is null on a newly constructed object until something fills it.
 */
using System;
using System.Collections.Generic;

public class ConfigDefYJ
{
    /// <summary>
    /// Each member's value is the matching YJDataActivityDef constant, so casting a member to int
    /// gives that constant directly.
    /// </summary>
    public enum SeverActivityType { IadShow = YJDataActivityDef.TYPE_PLAY_IAD_VIDEO, IadAction = YJDataActivityDef.TYPE_CLICK_IAD_VIDEO }  //广告活动type的取值
    /// <summary>
    /// Unlike the row records below, YJBase has no gid or id of its own, and every field is a
    /// single value rather than a list.
    /// </summary>
    [Serializable]
    public class YJBase
    {
        public int storyID;
        public bool isPlayFirstVideo;
        public int bgvideo;
        public int huiYiUnlock;
        public int dailyUnlock;
        public int dailyRunType;
        public string dailyUnlockIcon;
        public int stroyReset;
        public string stroyLastIcon;
        public int refreshPower;
        public float stroyContentPrintTime;
        public int eventPower;
        public bool isOpenActivity;
        public float wardrobeSelectInterval;
        /// <summary>
        /// isExchange is an int, not a bool like isPlayFirstVideo and isOpenActivity, so callers
        /// must compare it against a number.
        /// </summary>
        public int isExchange;
        public int powerShopID;
        public int heroineID;
        public int flowerItemID;
        public int expItemID;
        public int pieceID;
        public int luckdrawGirlOne;
        public int luckdrawGirlTen;
        public int luckdrawEquipOne;
        public int luckdrawEquipTen;
        public int renameLen;
        public int rankFavorItemID;
    }

    /// <summary>
    /// The seven fields from favor through gCharm use the same names as the matching fields in
    /// YJStroyLine.
    /// </summary>
    [Serializable]
    public class YJDaily
    {
        public int gid;
        public int type;
        public int favor;
        public int heart;
        public int talent;
        public int health;
        public int gHeart;
        public int gHot;
        public int gCharm;
        public int time;
        public int power;
    }

    [Serializable]
    public class YJGift
    {
        public int gid;
        public int shopid;
        public string icon;
        public int type;
        public string video;
        public string name;
    }

    [Serializable]
    public class YJTipInfo
    {
        public int gid;
        public string rankrule;
        public string luckdrawrule;
        public string invitationrule;
    }

    [Serializable]
    public class YJEventInfo
    {
        public int gid;
        public int id;
        public int type;
        public int scene;
        public string tile;
        public string desc;
        public string icon;
    }

    /// <summary>
    /// previousID and nextID are strings while index and ID are ints, so a link between lines has
    /// to be converted from text before it can be matched against ID.
    /// </summary>
    [Serializable]
    public class YJStroyLine
    {
        public int gid;
        public int index;
        public int ID;
        public string icon;
        public string tip;
        public string previousID;
        public string nextID;
        public int stroyType;
        public int type;
        public int day;
        public int favor;
        public int heart;
        public int talent;
        public int health;
        public int gHeart;
        public int gHot;
        public int gCharm;
    }

    /// <summary>
    /// One record nests its own YJStoryFace and YJStoryChoose entries. Fields such as namepos,
    /// namecolor, textposoffset, textoffset and textoutlinecolor are plain strings, so any position
    /// or color must be parsed from them before use.
    /// </summary>
    [Serializable]
    public class YJStory
    {
        public int id;
        public string bg;
        public List<YJStoryFace> face;
        public string bgm;
        public float bgmdelay;
        public string voice;
        public float voicedelay;
        public string audio;
        public float audiodelay;
        public int preid;
        public int nextid;
        public string name;
        public string namepos;
        public string namecolor;
        public string text;
        public int textpos;
        public string textposoffset;
        public string textoffset;
        public int textalignment;
        public bool textmask;
        public bool textoutline;
        public string textoutlinecolor;
        public float textduration;
        public string video;
        public int startframe;
        public int endframe;
        /// <summary>
        /// startTime is a double and startframe and endframe are ints, while the video players in
        /// this program take a double start time and long frames, so these values widen without
        /// loss.
        /// </summary>
        public double startTime;
        public bool pausehide;
        public List<YJStoryChoose> textselect;
        public int wechatwait;
    }

    [Serializable]
    public class YJStoryFace
    {
        public string name;
        public string offset;
        public bool mask;
    }

    [Serializable]
    public class YJStoryChoose
    {
        public int id;
        public string text;
        public string func;
        public string result;
    }

    /// <summary>
    /// size is a float and realsize an int; both are stored, and neither is derived from the other
    /// here.
    /// </summary>
    [Serializable]
    public class YJVideo
    {
        public int gid;
        public int id;
        public int videotype;
        public string name;
        public int mode;
        public int price;
        public int money;
        public string icon;
        public float size;
        public int itemnum;
        public int itemid;
        public string desc;
        public int version;
        public string title;
        public int realsize;
        public int local;
    }

    [Serializable]
    public class YJStoryRes
    {
        public int gid;
        public int id;
        public string name;
        public float size;
        public int version;
        public int type;
    }

    [Serializable]
    public class YJEquip
    {
        public int gid;
        public int id;
        public int effect;
        public int value;
        public int type;
        public int typevalue;
        public int mode;
        public int useType;
        public string name;
        public string des;
        public string icon;
    }

    /// <summary>
    /// The levelup and label strings sit beside levelUpList and labelList, which hold typed
    /// entries. The lists start null, and nothing in this class fills them from the strings.
    /// </summary>
    [Serializable]
    public class YJGirlEquip
    {
        public int gid;
        public int ID;
        public string icon;
        public string name;
        public string des;
        public string levelup;
        public string label;
        public List<YJGirlEquipLevelUp> levelUpList;
        public List<YJGirlEquipLabel> labelList;
    }

    [Serializable]
    public class YJGirlEquipLevelUp
    {
        public int level;
        public int acting;
        public int talent;
        public int exert;
    }

    /// <summary>
    /// Holds one list of label ints for each level value.
    /// </summary>
    [Serializable]
    public class YJGirlEquipLabel
    {
        public int level;
        public List<int> labelIDList;
    }

    /// <summary>
    /// price and addprice are ints while priceUSD and addpriceUSD are floats. They are independent
    /// fields, and no conversion between them happens here.
    /// </summary>
    [Serializable]
    public class YJShop
    {
        public int gid;
        public int id;
        public string payid;
        public string googlepayid;
        public int type;
        public int diamond;
        public int gold;
        public int firstblood;
        public string shopitems;
        public int subtype;
        public int price;
        public int addprice;
        public int addmaxnum;
        public string icon;
        public string title;
        public string desc;
        public string desc2;
        public float priceUSD;
        public float addpriceUSD;
        public string iosID;
        public string androidID;
        public int buycount;
        public string adjustToken;
    }

    [Serializable]
    public class YJSign
    {
        public int gid;
        public int id;
        public int week;
        public int day;
        public int item;
        public int num;
        public int ifdouble;
        public string des;
        public string icon;
    }

    /// <summary>
    /// Each of the equip, levelup, label, weixin and phone strings sits beside a typed list, and
    /// those lists start null like every other List field here.
    /// </summary>
    [Serializable]
    public class YJCharacter
    {
        public int gid;
        public int id;
        public int top;
        public string name;
        public string desc;
        public int level;
        public int quality;
        public string icon;
        public string sound;
        public string levelupsound;
        public string selectsound;
        public string finishsound;
        public string equip;
        public string levelup;
        public string label;
        public string weixin;
        public string phone;
        public int composs;
        public int broke;
        public int number;
        public int maxlevel;
        public string messagebgimage;
        public List<int> labelList;
        public List<int> equipList;
        public List<YJCharacterLevelUp> levelUplist;
        public List<YJCharacterWeiXinPhoneEvent> weiXinEventList;
        public List<YJCharacterWeiXinPhoneEvent> phoneEventList;
    }

    /// <summary>
    /// minTotal and maxTotal are stored as a pair, and nothing here checks that minTotal does not
    /// exceed maxTotal.
    /// </summary>
    [Serializable]
    public class YJCharacterLevelUp
    {
        public int level;
        public string icon;
        public string videoIcon;
        public int acting;
        public int talent;
        public int exert;
        public int minTotal;
        public int maxTotal;
    }

    /// <summary>
    /// This type serves both weiXinEventList and phoneEventList on YJCharacter, pairing a level
    /// with an eventID.
    /// </summary>
    [Serializable]
    public class YJCharacterWeiXinPhoneEvent
    {
        public int level;
        public int eventID;
    }

    /// <summary>
    /// experience and allExperience are stored separately, and nothing here computes one from the
    /// other.
    /// </summary>
    [Serializable]
    public class YJLevel
    {
        public int gid;
        public int lv;
        public int experience;
        public int allExperience;
        public int gold;
    }

    [Serializable]
    public class YJMainLevel
    {
        public int gid;
        public int lv;
        public int mainExp;
        public int totalExp;
        public int mainGold;
    }

    /// <summary>
    /// number and totalNumber are separate stored fields and are not derived from each other here.
    /// </summary>
    [Serializable]
    public class YJEquipLevel
    {
        public int gid;
        public int lv;
        public int number;
        public int totalNumber;
    }
    
    [Serializable]
    public class YJWardrobe
    {
        public int gid;
        public int id;
        public string name;
        public int price;
        public int money;
        public string icon;
        public int itemid;
        public int itemnum;
        public string title;
        public string playvideo;
        public string audio1;
        public string audio2;
        public string audio3;
        public string audio4;
        public int unlocklevel;
    }

    [Serializable]
    public class YJCharacterWardrobe
    {
        public int gid;
        public int id;
        public string resname;
        public string name;
        public int type;
        public string icon;
    }

    [Serializable]
    public class YJLabel
    {
        public int gid;
        public int id;
        public int type;
        public string name;
        public string icon;
        public string addition;
    }

    /// <summary>
    /// composeID and num are single strings rather than lists, so multiple entries, if any, must be
    /// split by whoever reads them.
    /// </summary>
    [Serializable]
    public class YJCompose
    {
        public int gid;
        public int ID;
        public string name;
        public string composeID;
        public string num;
        public int composeCost;
    }

    /// <summary>
    /// labeltype and star are strings kept beside labelTypeList and scoreList, which start null.
    /// </summary>
    [Serializable]
    public class YJChapter
    {
        public int gid;
        public int id;
        public string name;
        public int chapter;
        public int order;
        public string des;
        public string mapicon;
        public string chaptericon;
        public string labeltype;
        public string star;
        public int exp;
        public List<int> labelTypeList;
        public List<int> scoreList;
    }

    /// <summary>
    /// order is a string here, while YJChapter.order is an int.
    /// </summary>
    [Serializable]
    public class YJChapterMain
    {
        public int gid;
        public int chapter;
        public string order;
        public string chaptertitleicon;
        public List<int> nodeList;
    }

    /// <summary>
    /// skip, isback, isnext and isbgclick are ints rather than bools.
    /// </summary>
    [Serializable]
    public class YJGuide
    {
        public int gid;
        public int id;
        public int skip;
        public int scene;
        public int isback;
        public int isnext;
        public string nextbackcheck;
        public int isbgclick;
        public string tip;
        public string role;
        public string target;
        public string sound;
        public string starttarget;
        public int startscene;
    }
    
    /// <summary>
    /// The clothe and label strings sit beside clotheList and labelList, which start null.
    /// </summary>
    [Serializable]
    public class YJInvitation
    {
        public int gid;
        public int current;
        public int cid;
        public string cicon;
        public string video;
        public string desc;
        public string clothe;
        public int everytime;
        public int maxtime;
        public int price;
        public string label;
        public List<YJInvitationClothe> clotheList;
        public List<YJInvitationLabel> labelList;
    }

    [Serializable]
    public class YJInvitationClothe
    {
        public int id;
        public string icon;
        public int price;
    }

    [Serializable]
    public class YJInvitationLabel
    {
        public int id;
        public string label;
    }

    /// <summary>
    /// price is a float here while shopid is an int, and the items string sits beside itemList.
    /// </summary>
    [Serializable]
    public class YJMoonCard
    {
        public int gid;
        public int current;
        public string items;
        public string desc;
        public float price;
        public int shopid;
        public List<YJMoonCardItem> itemList;
    }

    /// <summary>
    /// Pairs an equipID with a count for YJMoonCard.itemList.
    /// </summary>
    public class YJMoonCardItem
    {
        public int equipID;
        public int count;
    }
}
