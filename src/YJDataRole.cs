/*
 * Holds the player's account, currency, stamina and character stats. SaveRoleInfo overwrites them
 * in full from the server PlayerInfo, and StroySettlement adjusts them in place from a plot
 * Reward. SaveRoleInfo also records whether the home background video ID changed, which
 * IsChangeBgVideo reports until the next save or Clear. Init and Clear reset only that flag, and
 * every other field keeps its value. Other code reads the public fields directly, as
 * YJDataPlotCopy.Copy does for the seven character stats.
 */
using UnityEngine;
using TalsaTo;

//角色数据
public class YJDataRole
{
    public int      accountID;                         //账号ID
    public int      playerID;                          //角色ID
    public string   name;                              //昵称
    public int      diamond;                           //钻石
    public int      money;                             //金币
    public int      power = 0;                         //剩余体力
    public int      powerMax;                          //最大体力
    public int      favor = 0;                         //笃娜泽娅的好感度
    public int      heart = 0;                         //笃娜泽娅的信任度
    public int      heartMax;                          //信任度上限
    public int      talent = 0;                        //笃娜泽娅的武技
    public int      health = 0;                        //笃娜泽娅的健康
    public int      healthMax;                         //健康上限
    public int      gHeart = 0;                        //贝海姆的信任度
    public int      gHeartMax;                         //贝海姆信任度上限
    public int      gHot = 0;                          //贝海姆的热情度
    public int      gHotMax;                           //贝海姆的热情度上限
    public int      gCharm = 0;                        //贝海姆的魅力
    public int      mainStroyState = 0;                //是否播放过完整度
    public int      filmFast;                          //影片快速解锁卷
    public int      weiXinFast;                        //微信快速解锁卷
    public int      indexBgID;                         //首页视频ID
    public int      guideID;                           //引导步骤
    public int      isLinkPhone;                       //是否接电话
    public int      isLinkWeiXin;                      //是否允许加微信
    public int      isUnlockHYVideo;                   //是否解锁好友福利视频
    public int      isPlayFirstVideo = 0;              //是否播放首播视频 : 1-否 2-是
    public int      rankFavorFree;                     //是否可领取排行榜奖励 : 0 阿尔卡德 1贝海姆
    public int      rankFavorMax;                      //是否最高排行奖励已领 : 0 阿尔卡德 1贝海姆
    /// <summary>
    /// Set only by SaveRoleInfo; true when the incoming main scene ID differs from the stored
    /// indexBgID.
    /// </summary>
    private bool    isChangeBgVideo;                   //背景是否更换



    //初始化
    public void Init()
    {
        Clear();
    }

    //清除
    public void Clear()
    {
        isChangeBgVideo = false;
    }

    //保存角色信息
    public void SaveRoleInfo(PlayerInfo _data)
    {
        // This comparison must run before indexBgID is overwritten below, or the two IDs would
        // always be equal. On a first save, with indexBgID untouched, its value is 0, so any
        // non-zero scene ID counts as a change.
        if (indexBgID != _data.mainsceneid)
        {
            isChangeBgVideo = true;
        }
        else
        {
            isChangeBgVideo = false;
        }

        // Every field is replaced, so values changed locally since the last save, such as by
        // StroySettlement, are overwritten by the server's.
        accountID               =   _data.accountid;                    //账号ID
        playerID                =   _data.playerid;                     //角色ID
        name                    =   _data.name;                         //昵称
        diamond                 =   _data.crystal;                      //钻石
        money                   =   _data.money;                        //金币
        power                   =   _data.power;                        //剩余体力
        powerMax                =   _data.powermax;                     //最大体力
        favor                   =   _data.favor;                        //笃娜泽娅的好感度
        heart                   =   _data.heart;                        //笃娜泽娅的信任度
        heartMax                =   _data.heartMax;                     //信任度上限
        talent                  =   _data.talent;                       //笃娜泽娅的武技
        health                  =   _data.health;                       //笃娜泽娅的健康
        healthMax               =   _data.healthMax;                    //健康上限
        gHeart                  =   _data.gHeart;                       //贝海姆的信任度
        gHeartMax               =   _data.gHeartMax;                    //贝海姆信任度上限
        gHot                    =   _data.gHot;                         //贝海姆的热情度
        gHotMax                 =   _data.gHotMax;                      //贝海姆的热情度上限
        gCharm                  =   _data.gCharm;                       //贝海姆的魅力  
        mainStroyState          =   _data.ending;                       //是否播放过完整度
        filmFast                =   _data.fastunlock;                   //影片快速解锁卷
        weiXinFast              =   _data.fastunlockwx;                 //微信快速解锁卷
        indexBgID               =   _data.mainsceneid;                  //首页视频ID
        guideID                 =   _data.guideStep;                    //引导步骤
        isLinkPhone             =   _data.linkphone;                    //是否接电话
        isLinkWeiXin            =   _data.linkwx;                       //是否允许加微信
        isUnlockHYVideo         =   _data.videounlock;                  //是否解锁好友福利视频
        isPlayFirstVideo        =   _data.videoid;                      //是否播放首播视频 : 1-否 2-是
        rankFavorFree           =   _data.favorfree;                    //是否可领取排行榜奖励 : 0 阿尔卡德 1贝海姆
        rankFavorMax            =   _data.favormax;                     //是否最高排行奖励已领 : 0 阿尔卡德 1贝海姆
    }

    //剧情结算
    public void StroySettlement(Reward _data)
    {
        // Adds the reward to the current values, and a null reward changes nothing. The sums are
        // not clamped to heartMax, healthMax or the other caps, and negative reward values lower
        // the stats.
        if (_data != null)
        {
            this.money += _data.money;
            this.diamond += _data.crystal;
            this.favor += _data.favor;
            this.heart += _data.heart;
            this.talent += _data.talent;
            this.health += _data.health;
            this.gHeart += _data.gHeart;
            this.gHot += _data.gHot;
            this.gCharm += _data.gCharm;
        }
    }

    //背景是否更换
    public bool IsChangeBgVideo()
    {
        // Reflects only the most recent SaveRoleInfo call.
        return  isChangeBgVideo;
    }

}
