/*
 * Holds the player's item inventory as a list of entries keyed by item ID, each with a count and a
 * type. SaveEquipList replaces the whole list, while AddEquip, DelEquip and Reward apply changes:
 * additions merge into an existing entry with the same ID through CheckAdd, and subtractions go
 * through CheckDel. After subtracting, a backward sweep drops every entry whose count has reached
 * zero or below.
 */
using System;
using System.Collections.Generic;
public class YKQDataEquip
{
    List<YKQDataEquipItem> equipList = new List<YKQDataEquipItem>();
    //---------------------------------data------------------------------------
    public void Init()
    {

    }

    public void Clear()
    {
        equipList.Clear();
    }

    /// <summary>
    /// A null array leaves the current list untouched. Otherwise the list is rebuilt from scratch.
    /// </summary>
    public void SaveEquipList(TalsaTo.ItemInfo[] _data)
    {
        if (_data != null)
        {
            equipList.Clear();
            for (int i = 0; i < _data.Length; i++)
            {
                YKQDataEquipItem e = new YKQDataEquipItem();
                e.ID = _data[i].itemid;
                e.count = _data[i].itemcount;
                e.type = _data[i].itemtype;
                equipList.Add(e);
            }
        }
    }

    /// <summary>
    /// Items whose ID is already held only raise that entry's count. Other items become new
    /// entries, and counts are taken as given.
    /// </summary>
    public void AddEquip(TalsaTo.ItemInfo[] _data)
    {
        if ( _data != null )
        {
            for (int i = 0; i < _data.Length; i++)
            {
                if (!CheckAdd(_data[i]))
                {
                    YKQDataEquipItem e = new YKQDataEquipItem();
                    e.ID = _data[i].itemid;
                    e.count = _data[i].itemcount;
                    e.type = _data[i].itemtype;
                    equipList.Add(e);
                }
            }
        }
    }

    /// <summary>
    /// Edits the stored entry in place, which works because YKQDataEquipItem is a class. Returns
    /// false when no entry has the ID, so the caller appends one. The existing entry's type is
    /// kept.
    /// </summary>
    bool CheckAdd(TalsaTo.ItemInfo _data)
    {
        for (int i = 0; i < equipList.Count; i++)
        {
            if ( equipList[i].ID == _data.itemid )
            {
                equipList[i].count += _data.itemcount;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Example: an entry with count 3 and a deletion of 5 leaves -2, and the sweep then removes it.
    /// IDs not held are ignored.
    /// </summary>
    public void DelEquip(TalsaTo.ItemInfo[] _data)
    {
        if (_data != null)
        {
            for (int i = 0; i < _data.Length; i++)
            {
                CheckDel(_data[i]);
            }
            // Goes backward so that RemoveAt does not shift entries that have not yet been
            // checked.
            for (int i = equipList.Count - 1; i >= 0; i--)
            {
                if (equipList[i].count <= 0)
                {
                    equipList.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>
    /// Changes only the first entry with the ID. It does not remove anything itself, because
    /// removal is left to the sweep in the caller.
    /// </summary>
    void CheckDel(TalsaTo.ItemInfo _data)
    {
        for (int i = 0; i < equipList.Count; i++)
        {
            if (equipList[i].ID == _data.itemid)
            {
                equipList[i].count -= _data.itemcount;
                return;
            }
        }
    }

    public void Reward(TalsaTo.ItemInfo[] _data)
    {
        if (_data != null)
        {
            for (int i = 0; i < _data.Length; i++)
            {
                // Entries with a count of zero are skipped entirely.
                if (_data[i].itemcount > 0)
                {
                    if (!CheckAdd(_data[i]))
                    {
                        YKQDataEquipItem e = new YKQDataEquipItem();
                        e.ID = _data[i].itemid;
                        e.count = _data[i].itemcount;
                        e.type = _data[i].itemtype;
                        equipList.Add(e);
                    }
                }
                else if (_data[i].itemcount < 0)
                {
                    CheckDel(_data[i]);
                }
            }
            for (int i = equipList.Count - 1; i >= 0; i--)
            {
                if (equipList[i].count <= 0)
                {
                    equipList.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>
    /// Returns the stored object, so changes through it affect the inventory.
    /// </summary>
    public YKQDataEquipItem GetEquip(int _ID)
    {
        for (int i = 0; i < equipList.Count; i++)
        {
            if (equipList[i].ID == _ID)
            {
                return equipList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns null when _index is at or beyond the list's end.
    /// </summary>
    public YKQDataEquipItem GetEquipByIndex(int _index)
    {
        if ( _index < equipList.Count )
        {
            return equipList[_index];
        }
        return null;
    }

    /// <summary>
    /// Returns the live list rather than a copy.
    /// </summary>
    public List<YKQDataEquipItem> GetEquipList()
    {
        return equipList;
    }

    public int GetEquipListCount()
    {
        return equipList.Count;
    }
}

public class YKQDataEquipItem
{
    /// <summary>
    /// Values are tied to the YJDataEquipDef constants, so the enums and those constants must stay
    /// in step.
    /// </summary>
    public enum UseMode { CHAT = YJDataEquipDef.MODE_USE }  //YKQEquip.mode：可使用（打开使用界面）
    public enum UseType { NULL = YJDataEquipDef.USE_TYPE_NORMAL, WEIXIN = YJDataEquipDef.USE_TYPE_WEIXIN }  //YKQEquip.useType
    public int ID;
    public int count;
    public int type;
}
