/// <summary>
/// Holds three groups of integer codes. PAGE values run from 1 to 9, STATE values from 0 to 2, and
/// TYPE values from 1 to 16, each with a note. By name they match the page, state and type fields
/// of YKQDataActivityItem. Values are distinct within a group but repeat across groups; for
/// example, 1 is both PAGE_SHOP_RECHARGE and TYPE_DIAMOND. A value therefore has meaning only once
/// you know which field it came from.
/// </summary>
public class YKQDataActivityDef {
    public const int PAGE_SHOP_RECHARGE = 1;
    public const int PAGE_SHOP_EQUIP = 2;
    public const int PAGE_CALENDAR   = 3;
    public const int PAGE_BAG        = 4;
    public const int PAGE_GALLERY    = 5;
    public const int PAGE_INDEX      = 6;
    public const int PAGE_STROY_LINE = 7;
    public const int PAGE_DAILY      = 8;
    public const int PAGE_CHAPTER    = 9;

    public const int STATE_RUNING = 0;
    public const int STATE_FINISH = 1;
    public const int STATE_PRIZE  = 2;

    public const int TYPE_DIAMOND            = 1;  // 钻石数
    public const int TYPE_BUY_EQUIP_COUNT    = 2;  // 购买物品的次数
    public const int TYPE_BUY_EQUIP          = 3;  // 购买物品
    public const int TYPE_USE_DIAMOND        = 4;  // 使用钻石
    public const int TYPE_USE_MONEY          = 5;  // 使用金钱
    public const int TYPE_USE_POWER          = 6;  // 使用体力
    public const int TYPE_BUY_POWER          = 7;  // 购买体力
    public const int TYPE_LOGIN              = 8;  // 登陆次数
    public const int TYPE_ROLE_INFO          = 9;  // 剧情回合数
    public const int TYPE_CLICK_LINK         = 10; // 点击链接次数
    public const int TYPE_LOGIN_TIME         = 11; // 登陆时间
    public const int TYPE_UNLOCK_VIDEO       = 12; // 解锁视频
    public const int TYPE_UNLOCK_VIDEO_ZX    = 13; // 解锁编撰视频
    public const int TYPE_UNLOCK_VIDEO_ZJM   = 14; // 解锁编撰手稿
    public const int TYPE_UNLOCK_VIDEO_ZC    = 15; // 解锁超出剧本外
    public const int TYPE_ADD_ROLE_INFO      = 16; // 收集角色信息数
}
