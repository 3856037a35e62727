using UnityEngine;

//商城数据定义
public class YJDataShopDef
{
    /// <summary>
    /// There is no shop type 5.
    /// </summary>
    public const int SHOP_TYPE_RMB              = 1;               //商城类型 : 1-充值
    public const int SHOP_TYPE_EQUIP            = 2;               //商城类型 : 2-装备
    public const int SHOP_TYPE_MONEY            = 3;               //商城类型 : 3-金币
    public const int SHOP_TYPE_GIFT_BAG         = 4;               //商城类型 : 4-礼包
    public const int SHOP_TYPE_CHARACTER_EQUIP  = 6;               //商城类型 : 6-角色装备

    /// <summary>
    /// These match the values of YJDataShopBuyItem.type and priceType.
    /// </summary>
    public const int PRICE_TYPE_RMB             = 1;               //物品购买类型 : 1-RMB
    public const int PRICE_TYPE_DIAMOND         = 2;               //物品购买类型 : 2-钻石
    public const int PRICE_TYPE_MONEY           = 3;               //物品购买类型 : 3-金钱
}
