/// <summary>
/// Plain record for one shop entry with store IDs, prices and purchase state; shopType and
/// priceType hold the codes listed in YKQDataShopDef.
/// </summary>
public class YKQDataShopBuyItem
{
    public int ID;
    public string payID;
    public string googlePayID;
    public int money;
    public int buyCount;
    public bool isFirst;
    public int shopType;//1 充值 2 装备 3 钻石 4 礼包
    public int equipID;
    public int addPrice;
    public int addPriceMax;
    public int priceType;//1 真钱 2 钻石 3 金币
    public int price;
    public float priceUSD;
    public float addPriceUSD;
    public string itemName;
    public string iosID;
    public string androidID;
}
