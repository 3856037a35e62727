/// <summary>
/// Integer codes for shop categories and price types, matching the values noted on
/// YKQDataShopBuyItem.
/// </summary>
public class YKQDataShopDef
{
    public const int SHOP_TYPE_RMB = 1;
    public const int SHOP_TYPE_EQUIP = 2;
    public const int SHOP_TYPE_DIAMOND = 3;
    public const int SHOP_TYPE_GIFT_BAG = 4;

    public const int PRICE_TYPE_RMB = 1;
    public const int PRICE_TYPE_DIAMOND = 2;
    public const int PRICE_TYPE_MONEY = 3;
}
