/*
 * Holds the player and girl stats, progress counters and story-event list. SaveRoleInfo overwrites
 * them all from the server PlayerInfo. SaveRewardInfo and PowerReceive add deltas on top.
 * YKQDataCalendar reads week from this class to decide which stored week is current.
 */
using System.Collections.Generic;
public class YKQDataRole
{
    public enum PriceType { MONEY = YKQDataShopDef.PRICE_TYPE_MONEY, DIAMOND = YKQDataShopDef.PRICE_TYPE_DIAMOND, RMB = YKQDataShopDef.PRICE_TYPE_RMB }  //商品subtype的取值
    public int isLinkPhone;
    public int isLinkWeiXin;
    public int firstVideoID;
    public int giftBagID;
    public int hyVideoLockState;
    public int dailyLockState;
    public int indexBgID;
    public int guideID;

    public int playerID;
    public int accountID;
    public int mainID;

    /// <summary>
    /// Other data classes compare against this value on every current-week lookup, so changing it
    /// moves which week they edit.
    /// </summary>
    public int week;
    public int day;
    public int stroyPoint;
    public int isEnd;

    public string myName;
    public int myDiamond; // 钻石
    public int myMoney;
    public int myPower;
    public int myPowerMax;
    public int myHealth;
    public int myHealthMax;
    public int myHeart; // 心情
    public int myHeartMax;
    public int myTalent;
    public long myRecoverTime;

    public int girlFavor;
    public int girlHeart;
    public int girlHeartMax;
    public int girlCharm;
    public int girlHot;
    public int girlHotMax;

    public List<YKQDataRoleEvent> eventList = new List<YKQDataRoleEvent>();

    //---------------------------------data------------------------------------
    public void Init()
    {

    }

    public void Clear()
    {

    }

    /// <summary>
    /// Expects a non-null _info, since every field is read without a check.
    /// </summary>
    public void SaveRoleInfo(TalsaTo.PlayerInfo _info)
    {
        isLinkPhone = _info.linkphone;
        isLinkWeiXin = _info.linkwx;
        firstVideoID = _info.videoid;
        giftBagID = _info.firstcharge;
        hyVideoLockState = _info.videounlock;
        dailyLockState = _info.fastunlock;
        indexBgID = _info.mainsceneid;
        guideID = _info.guideStep;
        playerID = _info.playerid;
        accountID = _info.accountid;
        mainID = _info.mainid;
        week = _info.week;
        day = _info.day;
        stroyPoint = _info.storypoint;
        isEnd = _info.ending;
        myName = _info.name;
        myDiamond = _info.crystal;
        myMoney = _info.money;
        myPower = _info.power;
        myPowerMax = _info.powermax;
        myHealth = _info.health;
        myHealthMax = _info.healthMax;
        myHeart = _info.heart;
        myHeartMax = _info.heartMax;
        myTalent = _info.talent;
        myRecoverTime = _info.recover;
        girlFavor = _info.favor;
        girlHeart = _info.gHeart;
        girlHeartMax = _info.gHeartMax;
        girlCharm = _info.gCharm;
        girlHot = _info.gHot;
        girlHotMax = _info.gHotMax;
    }

    /// <summary>
    /// Adds the deltas with no clamp against the Max fields. For example, myHeart 90 plus 20 with
    /// myHeartMax 100 gives 110. Power and the Max values are not touched.
    /// </summary>
    public void SaveRewardInfo(TalsaTo.Reward _info)
    {
        myDiamond += _info.crystal;
        myMoney += _info.money;
        myHealth += _info.health;
        myHeart += _info.heart;
        myTalent += _info.talent;
        girlFavor += _info.favor;
        girlHeart += _info.gHeart;
        girlCharm += _info.gCharm;
        girlHot += _info.gHot;
    }

    /// <summary>
    /// A null array keeps the existing events. Otherwise the list is replaced.
    /// </summary>
    public void SaveEventList(TalsaTo.EventInfo[] _info)
    {
        if (_info != null)
        {
            eventList.Clear();
            for (int i = 0; i < _info.Length; i++)
            {
                YKQDataRoleEvent e = new YKQDataRoleEvent();
                e.stroyID = _info[i].storyid;
                e.skipID = _info[i].eventlist;

                eventList.Add(e);
            }
        }
    }

    /// <summary>
    /// Adds to myPower without checking myPowerMax.
    /// </summary>
    public void PowerReceive(int _power)
    {
        myPower += _power;
    }
}

public class YKQDataRoleEvent
{
    public int stroyID; // 当前事件模板ID
    public int skipID;  // 跳转ID  0 : 结束  -2 : 故事线完成
}

/// <summary>
/// END_TYPE_STROY_END uses the same -2 as the skipID code in YKQDataRoleEvent.
/// </summary>
public class YKQDataRoleDef
{
    public const int END_TYPE_NORMAL = 0;
    public const int END_TYPE_STROY_END = -2;
}
