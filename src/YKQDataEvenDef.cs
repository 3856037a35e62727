/// <summary>
/// Integer codes for event type (1–8), event state (0–2), attribute-add kinds (1–8) and daily mode
/// (0–1). YKQDataEventList filters stored events against the TYPE_ values.
/// </summary>
public class YKQDataEvenDef
{
    public const int TYPE_MAIN = 1;
    public const int TYPE_JOB = 2;
    public const int TYPE_LIFE = 3;
    public const int TYPE_LOVE = 4;
    public const int TYPE_BG = 5;
    public const int TYPE_BREAKFAST = 6;
    public const int TYPE_LUNCH = 7;
    public const int TYPE_DINNER = 8;

    public const int STATE_NORMAL = 0;
    public const int STATE_RUNING = 1;
    public const int STATE_FINISH = 2;

    public const int ADD_HEALTH = 1;
    public const int ADD_HEART = 2;
    public const int ADD_MONEY = 3;
    public const int ADD_TALENT = 4;
    public const int ADD_HOT = 5;
    public const int ADD_CHARM = 6;
    public const int ADD_GIRL_HEART = 7;
    public const int ADD_FAVOR = 8;

    public const int DAILY_TYPE_NORMAL = 0;
    public const int DAILY_TYPE_FAST = 1;
}
