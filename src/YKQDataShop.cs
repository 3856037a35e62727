/*
 * Stores two shop lists received as arrays: a list of item IDs and per-item purchase counts. Each
 * Save method replaces its list only when the array is non-null, so a null array leaves the
 * previous contents in place.
 */
using System.Collections.Generic;
using TalsaTo;

public class YKQDataShop
{
    private List<int> firstIDList = new List<int>();

    private List<YKQDataShopBuyItem> buyItemList = new List<YKQDataShopBuyItem>();

    public void Init()
    {

    }

    public void Clear()
    {
        firstIDList.Clear();
        buyItemList.Clear();
    }

    public void SaveFirstList(int[] _data)
    {
        if (_data != null)
        {
            firstIDList.Clear();
            for (int i = 0; i < _data.Length; i++)
            {
                firstIDList.Add(_data[i]);
            }
        }
    }

    public void SaveBuyList(BuyItemInfo[] _data)
    {
        if (_data != null)
        {
            buyItemList.Clear();
            for (int i = 0; i < _data.Length; i++)
            {
                YKQDataShopBuyItem item = new YKQDataShopBuyItem();
                item.ID = _data[i].itemid;
                item.buyCount = _data[i].itemcount;
                buyItemList.Add(item);
            }
        }
    }

    /// <summary>
    /// Returns false when the ID is in the saved ID list and true otherwise, including when that
    /// list is empty.
    /// </summary>
    public bool IsFirst(int _ID)
    {
        for (int i = 0; i < firstIDList.Count; i++)
        {
            if (firstIDList[i] == _ID)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Returns the purchase count of the first entry with this ID, or 0 when none matches.
    /// </summary>
    public int GetBuyCount(int _ID)
    {
        for (int i = 0; i < buyItemList.Count; i++)
        {
            if (buyItemList[i].ID == _ID)
            {
                return buyItemList[i].buyCount;
            }
        }
        return 0;
    }
}
