/// <summary>
/// Integer codes grouped as equip modes (2 and 3), item use types (0 to 2) and item types (4 to 6).
/// </summary>
public class YJDataEquipDef
{
    //装备模式
    public const int MODE_USE = 2;
    public const int MODE_NOT_USE = 3;

    //道具使用类型
    public const int USE_TYPE_NORMAL = 0;
    public const int USE_TYPE_WEIXIN = 1;
    public const int USE_TYPE_RENAME = 2;

    //道具类型
    public const int TYPE_CARD = 4;
    public const int TYPE_PIECE = 5;
    public const int TYPE_EQUIP = 6;
}
