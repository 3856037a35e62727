public class YJDataDailyDef
{
    
    /// <summary>
    /// NULL at 0 marks no type; the named types run 1 to 7.
    /// </summary>
    public enum DailyType
    {
        /// <summary> 空 </summary>
        NULL = 0,
        /// <summary> 好感度 </summary>
        FAVOR = 1,
        /// <summary> 心动度 </summary>
        HEART = 2,
        /// <summary> 健康度 </summary>
        HEALTH = 3,
        /// <summary> 才艺 </summary>
        TALENT = 4,
        /// <summary> 魅力值 </summary>
        GCHARM = 5,
        // <summary> 人气值 </summary>
        GHOT = 6,
        // <summary> 心动值 </summary>
        GHEART = 7,
    }
    /// <summary>
    /// These int constants are a separate set from DailyType; compare within one set only.
    /// </summary>
    public const int DAILY_TYPE_FAVOR = 1;
    public const int DAILY_TYPE_HEART = 2;
    public const int DAILY_TYPE_TALENT = 3;
    public const int DAILY_TYPE_HEALTH = 4;
    public const int DAILY_TYPE_GCHARM = 5;
    public const int DAILY_TYPE_GHEART = 6;
    public const int DAILY_TYPE_GHOT = 7;
}
