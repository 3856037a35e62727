/*
 * Caches item counts keyed by equipID for the bag. SaveEquipList replaces the cache. AddEquip adds
 * counts to matching entries or appends new ones. DelEquip subtracts counts, then drops any entry
 * that has reached zero or below.
 */
using System.Collections.Generic;
using TalsaTo;

public class YJDataBag
{     

    /// <summary> 道具缓存字典 </summary>
    private List<YJDataBagItem> itemList = new List<YJDataBagItem>();

    public void Init()
    {
    }

    public void Clear()
    {
        itemList.Clear();
    }

    public void SaveEquipList(ItemInfo[] _data)
    {
        // A null array keeps the old cache, but an empty array clears it.
        if (_data != null)
        {
            itemList.Clear();
            for (int i = 0; i < _data.Length; i++)
            {
                YJDataBagItem item = new YJDataBagItem();
                item.equipID = _data[i].itemid;
                item.count = _data[i].itemcount;
                itemList.Add(item);

            }
        }
    }

    public void AddEquip(ItemInfo[] _data)
    {
        if (_data != null)
        {
            for (int i = 0; i < _data.Length; i++)
            {
                // CheckAdd merges into the first matching entry. If the same itemid appears twice
                // in one call, the first occurrence creates the entry and the second adds to it,
                // so counts 2 and 3 give 5.
                if (!CheckAdd(_data[i]))
                {
                    YJDataBagItem item = new YJDataBagItem();
                    item.equipID = _data[i].itemid;
                    item.count = _data[i].itemcount;
                    itemList.Add(item);
                }
            }
        }
    }

    private bool CheckAdd(ItemInfo _data)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].equipID == _data.itemid)
            {
                itemList[i].count += _data.itemcount;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Subtractions for ids with no entry are ignored, so this never creates an entry with a
    /// negative count.
    /// </summary>
    public void DelEquip(ItemInfo[] _data)
    {
        if (_data != null)
        {
            for (int i = 0; i < _data.Length; i++)
            {
                CheckDel(_data[i]);
            }

            // Iterates backwards so that RemoveAt does not shift entries still to be visited.
            // Removal runs once after all subtractions, so an entry that reaches zero partway
            // through a batch is still found by later records.
            for (int i = itemList.Count - 1; i >= 0; i--)
            {
                if (itemList[i].count <= 0)
                    itemList.RemoveAt(i);
            }
        }
    }

    private void CheckDel(ItemInfo _data)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].equipID == _data.itemid)
            {
                itemList[i].count -= _data.itemcount;
                return;
            }
        }
    }


    /// <summary> 得到道具列表 </summary>
    /// <returns></returns>
    public List<YJDataBagItem> GetItemList()
    {
        // Returns the live list, so callers see later updates, and any change they make alters the
        // cache.
        return itemList;
    }


    /// <summary>
    /// Returns 0 when no entry has this id.
    /// </summary>
    public int GetItemCount(int _equipID)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].equipID == _equipID)
            {
                return itemList[i].count;
            }
        }
        return 0;
    }

 
}
