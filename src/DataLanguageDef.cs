/// <summary>
/// Integer ids in two separate groups, scenes 1 to 5 and pages 1 to 17; both start at 1, so a value
/// such as 2 means the login scene or the equip page depending on which group it is read against.
/// </summary>
public class DataLanguageDef
{
    public const int SCENE_GENERAL = 1;
    public const int SCENE_LOGIN = 2;
    public const int SCENE_LOADING = 3;
    public const int SCENE_STROY = 4;
    public const int SCENE_SDK = 5;

    public const int PAGE_BAG = 1;
    public const int PAGE_EQUIP = 2;
    public const int PAGE_ERROR = 3;
    public const int PAGE_GALLERY = 4;
    public const int PAGE_GAME_SET = 5;
    public const int PAGE_INDEX = 6;
    public const int PAGE_LOADING = 7;
    public const int PAGE_MEMORANDUM = 8;
    public const int PAGE_PHONE_WEIXIN_RECORD = 9;
    public const int PAGE_SETTLEMENT = 10;
    public const int PAGE_CALENDAR = 11;
    public const int PAGE_STROY_LINE = 12;
    public const int PAGE_BUY_POWER = 13;
    public const int PAGE_EVENT = 14;
    public const int PAGE_ACTIVITY = 15;
    public const int PAGE_SHOP = 16;
    public const int PAGE_WARDROBE = 17;
}
