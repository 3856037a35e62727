/// <summary>
/// Groups the integer codes used by activity entries: target page codes (PAGE_), progress states
/// (STATE_) and activity types (TYPE_). The STATE values back YJDataActivity.ItemState.
/// TYPE_PLAY_IAD_VIDEO and TYPE_CLICK_IAD_VIDEO are the two types that YJDataActivity.GetIadList
/// selects and GetList excludes.
/// </summary>
public class YJDataActivityDef
{
    //推送目标界面
    public const int PAGE_SHOP_RECHARGE = 1;
    public const int PAGE_SHOP_EQUIP = 2;
    public const int PAGE_CALENDAR = 3;
    public const int PAGE_BAG = 4;
    public const int PAGE_GALLERY = 5;
    public const int PAGE_INDEX = 6;
    public const int PAGE_STROY_LINE = 7;
    public const int PAGE_DAILY = 8;
    public const int PAGE_CHAPTER = 9;

    
    //活动状态
    public const int STATE_RUNING = 0;
    public const int STATE_FINISH = 1;
    public const int STATE_PRIZE = 2;


    //推送类型
    public const int TYPE_DIAMOND = 1;
    public const int TYPE_BUY_EQUIP_COUNT = 2;
    public const int TYPE_BUY_EQUIP = 3;
    public const int TYPE_USE_DIAMOND = 4;
    public const int TYPE_USE_MONEY = 5;
    public const int TYPE_USE_POWER = 6;
    public const int TYPE_BUY_POWER = 7;
    public const int TYPE_LOGIN = 8;
    public const int TYPE_ROLE_INFO = 9;
    public const int TYPE_CLICK_LINK = 10;
    public const int TYPE_LOGIN_TIME = 11;
    public const int TYPE_UNLOCK_VIDEO = 12;
    public const int TYPE_UNLOCK_VIDEO_ZX = 13;
    public const int TYPE_UNLOCK_VIDEO_ZJM = 14;
    public const int TYPE_UNLOCK_VIDEO_ZC = 15;
    public const int TYPE_ADD_ROLE_INFO = 16;
    public const int TYPE_CHAPTER_NODE = 17;
    /// <summary>
    /// Changing either of these two values changes which entries go to GetIadList and which go to
    /// GetList.
    /// </summary>
    public const int TYPE_PLAY_IAD_VIDEO = 18;
    public const int TYPE_CLICK_IAD_VIDEO = 19;
}
