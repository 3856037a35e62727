using UnityEngine;

//商城购买物品
public class YJDataShopBuyItem
{
    public enum PriceType { RMB = YJDataShopDef.PRICE_TYPE_RMB, DIAMOND = YJDataShopDef.PRICE_TYPE_DIAMOND, MONEY = YJDataShopDef.PRICE_TYPE_MONEY }  //priceType的取值
    public int ID;                      //物品ID
    public int type;                    //物品类型 : 1-RMB 2-钻石 3-虚拟货币
    public string appleID;              //IOS内购商品ID
    public string googleID;             //安卓内购商品ID
    public int prizeDiamond;            //钻石数量
    public int prizeMoney;              //金币数量
    public int firstAdd;                //首购加成
    public string equip;                //装备
    public int priceType;               //虚拟货币类型 : 2-钻石 3-金币
    public int price;                   //价格
    /// <summary>
    /// priceAdd and priceAddMax drive the rising price in YJDataShop.GetPrice and GetBuyPrice. A
    /// priceAdd of 0 or less means a fixed price.
    /// </summary>
    public int priceAdd;                //每次增加价格
    public float priceUSD;              //美元价格
    public float priceUSDAdd;           //每次增加美元价格
    public int priceAddMax;             //增加价格最大次数
    public string icon;                 //商品图标
    public string title;                //标题
    public string desc;                 //描述
    public string descFirst;            //首购描述
    public bool isFirstBuy;             //是否首次购买
    /// <summary>
    /// Used as the price step count by GetPrice and GetBuyPrice.
    /// </summary>
    public int buyedCount;              //已购买数量
    public int allBuyedCount;           //全服已购买数量
    public int allBuyMax;               //全服购买最大数量
}
