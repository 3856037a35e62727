/// <summary>
/// YKQDataGuide keeps no state, and its Init and Clear do nothing. YKQDataGuideDef assigns page
/// identifiers from 1 to 12 to named screens.
/// </summary>
public class YKQDataGuide
{
    //---------------------------------data------------------------------------
    public void Init()
    {

    }

    public void Clear()
    {

    }
}

public class YKQDataGuideDef
{
    public const int PAGE_INDEX = 1;
    public const int PAGE_SETTLEMENT = 2;
    public const int PAGE_WARDROBE = 3;
    public const int PAGE_CALENDAR = 4;
    public const int PAGE_STROY_SELECT_LIST = 5;
    public const int PAGE_ROLE_INFO = 6;
    public const int PAGE_EVENT = 7;
    public const int PAGE_EQUIP_USE = 8;
    public const int PAGE_BAG = 9;
    public const int PAGE_DAILY = 10;
    public const int PAGE_STROY_LINE = 11;
    public const int PAGE_STROY_DIALOGUE_CONTENT = 12;
}
