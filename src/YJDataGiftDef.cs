/// <summary>
/// Integer codes for how a gift is stored: bag, video, card or daily.
/// </summary>
public class YJDataGiftDef
{
    /// <summary> 礼物存取类型 </summary>
    public const int TYPE_BAG = 1;
    public const int TYPE_VIDEO = 2;
    public const int TYPE_CARD = 3;
    public const int TYPE_DAILY = 4;

}
