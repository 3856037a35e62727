/*
 * Keeps the player's purchased item IDs and two purchase-count tables, one server-wide and one
 * personal; each save method replaces its table when given a non-null array. The lookups answer
 * first-purchase checks and return counts, giving 0 for unknown items. GetPrice and GetBuyPrice
 * compute escalating prices from a YJDataShopBuyItem, where each earlier purchase raises the unit
 * price by priceAdd, up to priceAddMax steps.
 */
using UnityEngine;
using System.Collections.Generic;
using TalsaTo;

//商城数据
public class YJDataShop
{
    private List<int> buyIDList                     = new List<int>();        //购买ID列表
    private List<YJDataShopBuyCount> allCountList   = new List<YJDataShopBuyCount>();      //全服购买数量
    private List<YJDataShopBuyCount> countList      = new List<YJDataShopBuyCount>();      //个人购买数量

	public void Init()
    {

	}

    public void Clear()
    {
        buyIDList.Clear();
        allCountList.Clear();
        countList.Clear();
    }

    //保存购买ID列表
	public void SaveBuyID(int[] _data)
    {
        // A null array keeps the previous IDs; any other array rebuilds the list.
        if (_data != null)
        {
            buyIDList.Clear();

            for (int i = 0; i < _data.Length ; i++)
            {
                buyIDList.Add(_data[i]);
                // When the network data manager's topIadShow flag is on and the ID is one of the
                // two listed here, a PlayerPrefs flag keyed by the local account string plus the
                // ID is stored. The account string falls back to GetFBUid's value when GetUser
                // returns null or empty.
                if (MyGirl.dataMgr.net.topIadShow)
                {
                    if (_data[i] == 401 || _data[i] == 19402)
                    {
                        Debug.Log(_data[i]);
                        var localAccount = string.IsNullOrEmpty(MyGirl.dataMgr.account.GetUser())
                            ? MyGirl.dataMgr.account.GetFBUid()
                            : MyGirl.dataMgr.account.GetUser();
                        // The HasKey check writes the flag only once per account and item, so
                        // repeated saves do not rewrite it.
                        if (!PlayerPrefs.HasKey(localAccount + _data[i]))
                        {
                            PlayerPrefs.SetInt(localAccount + _data[i], 1);
                            PlayerPrefs.Save();
                        }
                    }
                }
            }
        }
	}

    //保存所以玩家购买列表
    public void SaveAllBuyCount(BuyItemInfo[] _data)
    {
        if (_data != null)
        {
            allCountList.Clear();

            for (int i = 0; i < _data.Length; i++)
            {
                YJDataShopBuyCount data = new YJDataShopBuyCount();
                data.ID = _data[i].itemid;
                data.count = _data[i].itemcount;
                allCountList.Add(data);
            }
        }
    }

    //保存购买数量
    public void SaveBuyCount(BuyItemInfo[] _data)
    {
        if (_data != null)
        {
            countList.Clear();

            for(int i = 0; i < _data.Length ; i++)
            {
                YJDataShopBuyCount data = new YJDataShopBuyCount();
                data.ID = _data[i].itemid;
                data.count = _data[i].itemcount;
                countList.Add(data);
            }
        }
    }

    //是否第一次购买
    public bool IsFirst(int _ID)
    {
        // Returns true when the ID is absent from the purchased list, which includes any call made
        // before SaveBuyID.
        for (int i = 0; i < buyIDList.Count; i++)
        {
            if (buyIDList[i] == _ID)
            {
                return false;
            }
        }

        return true;
    }

    //获得购买数量
    public  int GetBuyCount(int _ID)
    {
        for (int i = 0; i < countList.Count; ++i)
        {
            if (countList[i].ID == _ID)
            {
                return countList[i].count;
            }
        }

        return 0;
    }

    //获得所有玩家购买数量
    public int GetAllBuyCount(int _ID)
    {
        for (int i = 0; i < allCountList.Count; ++i)
        {
            if (allCountList[i].ID == _ID)
            {
                return allCountList[i].count;
            }
        }

        return 0;
    }

    //获得显示的价格
    public int GetPrice(YJDataShopBuyItem _data)
    {
        // The unit price is price plus priceAdd for each earlier purchase, capped at priceAddMax
        // increments. For example, with price 100, priceAdd 10 and priceAddMax 3, buyedCount 1
        // gives 110 and buyedCount 5 gives 130. When priceAdd is 0 or less, price is returned as
        // is.
        int price = 0;

        if (_data.priceAdd > 0)
        {
            if (_data.buyedCount > _data.priceAddMax)
            {
                price += _data.price + _data.priceAdd * _data.priceAddMax;
            }
            else
            {
                price += _data.price + _data.priceAdd * _data.buyedCount;
            }
        }
        else
        {
            price = _data.price;
        }

        return price;
    }

    //获得理论购买所花费的价格
    public int GetBuyPrice(YJDataShopBuyItem _data, int _addCount)
    {
        // Sums the unit prices for _addCount more purchases: the first at the current count's
        // price, and each further one at one more step until the cap. For example, with the values
        // above, buyedCount 1 and _addCount 3 give 110 + 120 + 130 = 360.
        int price = 0;

        int buyCount = _data.buyedCount;

        if (_data.priceAdd > 0)
        {
            if (_data.buyedCount > _data.priceAddMax)
            {
                price += _data.price + _data.priceAdd * _data.priceAddMax;
            }
            else
            {
                price += _data.price + _data.priceAdd * _data.buyedCount;
            }

            // The loop runs _addCount - 1 times, so with escalating prices an _addCount of 0 or 1
            // still returns one unit's price, while the flat branch below returns price times
            // _addCount, which is 0 for 0.
            for (int i = 0; i < _addCount - 1; ++i)
            {
                // Once the next count would pass priceAddMax, buyCount stops rising and every
                // remaining unit costs the capped price.
                if ((buyCount + 1) > _data.priceAddMax)
                {
                    price += _data.price + _data.priceAdd * _data.priceAddMax;
                }
                else
                {
                    buyCount++;
                    price += _data.price + _data.priceAdd * buyCount;
                }
            }
        }
        else
        {
            price = _data.price * _addCount;
        }


        return price;
    }
}
