/*
 * Caches mail headers and their attached items, together with a new-mail count supplied
 * separately. SaveMail replaces the whole cache, AddMail appends one header, DelMail removes
 * headers by id, and GetMail marks headers as STATE_GET. newMailNum is set only by SaveMail and
 * Clear. IsHaveNewMail reads the cached states instead of this count.
 */
using System.Collections.Generic;
using TalsaTo;

public class YJDataMail
{
    /// <summary> 新邮件的数量 </summary>
    private short newMailNum;
    /// <summary>
    /// Kept in arrival order. Ids are not checked for uniqueness, so AddMail can append a second
    /// header with an id that already exists.
    /// </summary>
    private List<YJDataMailItem> itemList = new List<YJDataMailItem>();

    public void Init()
    {
        Clear();
    }

    public void Clear()
    {
        newMailNum = 0;
        itemList.Clear();
    }

    public void SaveMail(MailHead[] _data,short _newMail)
    {
        // Clear also resets newMailNum, which is then set from _newMail even when _data is null.
        Clear();
        newMailNum = _newMail;

        if (_data != null)
        {
            for (int i = 0; i < _data.Length; i++)
            {
                YJDataMailItem item = new YJDataMailItem();
                item.ID = _data[i].mailId;
                item.state = _data[i].status;
                item.title = _data[i].title;
                // Always a non-null list, empty when the header carries no items, so callers can
                // iterate over it without a null check.
                item.equip = new List<YJDataMailItemEquip>();

                if (_data[i].itemList != null && _data[i].itemList.Length != 0)
                {
                    for (int j = 0; j < _data[i].itemList.Length; j++)
                    {
                        YJDataMailItemEquip itemEquip = new YJDataMailItemEquip();
                        itemEquip.equipID = _data[i].itemList[j].itemid;
                        itemEquip.equipCount = _data[i].itemList[j].itemcount;
                        item.equip.Add(itemEquip);
                    }
                }
             
                itemList.Add(item);
            }
        }
    }

    public void AddMail(MailHead _data)
    {
        if (_data != null)
        {          
            YJDataMailItem item = new YJDataMailItem();
            item.ID = _data.mailId;
            item.state = _data.status;
            item.title = _data.title;
            item.equip = new List<YJDataMailItemEquip>();

            if (_data.itemList != null && _data.itemList.Length != 0)
            {
                for (int j = 0; j < _data.itemList.Length; j++)
                {
                    YJDataMailItemEquip itemEquip = new YJDataMailItemEquip();
                    itemEquip.equipID = _data.itemList[j].itemid;
                    itemEquip.equipCount = _data.itemList[j].itemcount;
                    item.equip.Add(itemEquip);
                }
            }
            // Appended without checking whether a header with this id is already cached.
            // newMailNum is left unchanged.
            itemList.Add(item);
        }
    }

    /// <summary>
    /// Each id removes only the first matching header. Ids not in the cache are skipped, and
    /// duplicates in the input remove one more matching header each.
    /// </summary>
    public void DelMail(int[] _mailIDList)
    {
        if (_mailIDList != null && _mailIDList.Length != 0)
        {
            for (int i = 0; i < _mailIDList.Length; i++)
            {
                for (int j = 0; j < itemList.Count; j++)
                {
                    if (itemList[j].ID == _mailIDList[i])
                    {
                        itemList.RemoveAt(j);
                        // Leaving the loop right after RemoveAt keeps it from stepping over
                        // shifted indexes.
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Changes state only: the first header matching each id is set to STATE_GET, and unknown ids
    /// are ignored. Items are not removed and newMailNum is not changed.
    /// </summary>
    public void GetMail(int[] _mailIDList)
    {
        if (_mailIDList != null && _mailIDList.Length != 0)
        {
            for (int i = 0; i < _mailIDList.Length; i++)
            {
                for (int j = 0; j < itemList.Count; j++)
                {
                    if (itemList[j].ID == _mailIDList[i])
                    {
                        itemList[j].state = YJDataMailDef.STATE_GET;
                        break;
                    }
                }
            }
        }
    }


    public List<YJDataMailItem> GetMailList()
    {
        return itemList;
    }

    /// <summary>
    /// Returns 0 for an unknown id. That equals STATE_NEW, so a missing mail reads the same as an
    /// unread one.
    /// </summary>
    public sbyte GetMailState(int _ID)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].ID == _ID)
            {
                return itemList[i].state;
            }
        }
        return 0;
    }

    /// <summary>
    /// True when any cached header is in STATE_NEW. newMailNum is not consulted.
    /// </summary>
    public bool IsHaveNewMail()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].state == YJDataMailDef.STATE_NEW)
            {
                return true;
            }
        }
        return false;

    }

}
