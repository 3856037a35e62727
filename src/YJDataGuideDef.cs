/// <summary>
/// Scene type codes run 1 to 6; 0 names no scene.
/// </summary>
public class YJDataGuideDef
{
    /// <summary> Scene场景类型 首页 </summary>
    public const int SCENE_TYPE_INDEX = 1;
    /// <summary> Scene场景类型 剧情选择 </summary>
    public const int SCENE_TYPE_STROY_LINE = 2;
    /// <summary> Scene场景类型 结算页 </summary>
    public const int SCENE_TYPE_SETTLEMENT = 3;
    /// <summary> Scene场景类型 抽奖页 </summary>
    public const int SCENE_TYPE_LUCKDRAW = 4;
    /// <summary> Scene场景类型 选公司 </summary>
    public const int SCENE_TYPE_COMPANY = 5;
    /// <summary> Scene场景类型 章节 </summary>
    public const int SCENE_TYPE_CHAPTER = 6;

}
