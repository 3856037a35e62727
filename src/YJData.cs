using UnityEngine;

/// 
/// YJ数据
/// 

public class YJData
{
    // 自己

    public YJDataRole role;
    // 女孩

    public YJDataGirl girl;
    // 剧情副本

    public YJDataPlotCopy plotCopy;

    // 视频

    public YJDataVideo video;

    // 背包

    public YJDataBag bag;

    // 每日

    public YJDataDaily daily;

    // 商品

    public YJDataShop shop;

    // 签到

    public YJDataSign sign;

    // 活动

    public YJDataActivity activity;

    // 消息

    public YJDataMessage message;

    // 剧情路线

    public YJDataStroyLine stroyLine;
    
    // 剧情

    public YJDataStroy stroy;

    // 角色

    public YJDataCharacter character;

    // 邮件
    public YJDataMail mail;

    // 赠送

    public YJDataGift gift;

    // 排行

    public YJDataRank rank;

    // 装扮

    public YJDataWardrobe wardrobe;

    // 角色装扮

    public YJDataCharacterWardrobe characterWardrobe;

    // 章节

    public YJDataChapter chapter;

    // 引导

    public YJDataGuide guide;

    // 邀请

    public YJDataInvitation invitation;

    // 每日卡数据

    public YJDataMoonCard moonCard;

    // 初始化 

    public void Init()
    {
        // 自己
        role = new YJDataRole();
        // Every part is created and initialised here. Clear calls Clear on each part without
        // creating it, so Init must run first or Clear throws on a null field.
        role.Init();

        // 女孩

        girl = new YJDataGirl();
        girl.Init();

        // 剧情副本 

        plotCopy = new YJDataPlotCopy();
        plotCopy.Init();

        // 视频

        video = new YJDataVideo();
        video.Init();

        // 背包

        bag = new YJDataBag();
        bag.Init();

        // 每日

        daily = new YJDataDaily();
        daily.Init();

        // 商品

        shop = new YJDataShop();
        shop.Init();

        // 签到

        sign = new YJDataSign();
        sign.Init();

        // 活动

        activity = new YJDataActivity();
        activity.Init();

        // 消息

        message = new YJDataMessage();
        message.Init();

        // 剧情路线

        stroyLine = new YJDataStroyLine();
        stroyLine.Init();

        // 剧情

        stroy = new YJDataStroy();
        stroy.Init();

        // 角色

        character = new YJDataCharacter();
        character.Init();

        // 邮件
        mail = new YJDataMail();
        mail.Init();

        // 赠送

        gift = new YJDataGift();
        gift.Init();

        // 排行

        rank = new YJDataRank();
        rank.Init();

        // 装扮

        wardrobe = new YJDataWardrobe();
        wardrobe.Init();

        // 角色装扮

        characterWardrobe = new YJDataCharacterWardrobe();
        characterWardrobe.Init();

        // 章节

        chapter = new YJDataChapter();
        chapter.Init();

        // 引导

        guide = new YJDataGuide();
        guide.Init();

        // 邀请

        invitation = new YJDataInvitation();
        invitation.Init();

        // 每日卡数据
        moonCard = new YJDataMoonCard();
        // A new part needs an entry both here and in Clear, or it keeps old player data after a
        // reset. Clear reuses the same instances, so references to the parts held elsewhere stay
        // valid.
        moonCard.Init();
    }

    /// 清除

    public void Clear()
    {
        // 自己
        role.Clear();

        // 女孩

        girl.Clear();

        // 剧情副本 

        plotCopy.Clear();

        // 视频

        video.Clear();

        // 背包

        bag.Clear();

        // 每日

        daily.Clear();

        // 商品

        shop.Clear();

        // 签到

        sign.Clear();

        // 活动

        activity.Clear();

        // 消息

        message.Clear();

        // 剧情路线

        stroyLine.Clear();

        // 剧情

        stroy.Clear();

        // 角色

        character.Clear();

        // 邮件
        mail.Clear();

        // 赠送

        gift.Clear();

        // 排行

        rank.Clear();

        // 装扮

        wardrobe.Clear();

        // 角色装扮

        characterWardrobe.Clear();

        // 章节

        chapter.Clear();

        // 引导

        guide.Clear();

        // 邀请

        invitation.Clear();

        // 每日卡数据
        moonCard.Clear();
    }
}
