/*
 * Caches each character's level, experience, unlock flag, skins and three equipment slots,
 * together with a label list derived from configuration. SaveCharacter rebuilds the cache.
 * AddCharacter refreshes only characters that are already present. LevelUpCharacter and ChangeSkin
 * patch single fields. Labels are rebuilt on every save or refresh: the character's configured
 * base labels come first, then labels for each equipped item above level 0. CheckLabelList then
 * keeps the first label and drops any later one whose type is already present.
 */
using System.Collections.Generic;
using TalsaTo;

public class YJDataCharacter
{
    /// <summary>
    /// Every lookup matches by ID and uses only the first match.
    /// </summary>
    List<YJDataCharacterItem> itemList = new List<YJDataCharacterItem>();

    public void Init()
    {
    }

    public void Clear()
    {
        itemList.Clear();
    }

    public void SaveCharacter(PlayerCharacterInfo[] _data)
    {
        // Clearing runs before the null and empty check, so a null or empty array leaves the cache
        // empty.
        Clear();
        if (_data != null && _data.Length != 0)
        {
            for (int i = 0; i < _data.Length; i++)
            {
                YJDataCharacterItem item = new YJDataCharacterItem();
                item.ID = _data[i].persionid;
                item.level = _data[i].level;
                item.exp = _data[i].exp;
                item.isUnlock = _data[i].unlock;
                item.skin = _data[i].skin;
                item.videoSkin = _data[i].idle;

                item.equipList = new List<YJDataCharacterItemEquip>();
                // The slots are taken all or nothing. If any of the three equip entries is null,
                // the character gets an empty equipList instead of a partial one, and so gets no
                // equipment labels.
                if (_data[i].equip1 != null && _data[i].equip2 != null && _data[i].equip3 != null)
                {
                    YJDataCharacterItemEquip itemEquip = new YJDataCharacterItemEquip();
                    itemEquip.ID = _data[i].equip1.equipid;
                    itemEquip.exp = _data[i].equip1.equipexp;
                    itemEquip.level = _data[i].equip1.equiplevel;
                    item.equipList.Add(itemEquip);

                    itemEquip = new YJDataCharacterItemEquip();
                    itemEquip.ID = _data[i].equip2.equipid;
                    itemEquip.exp = _data[i].equip2.equipexp;
                    itemEquip.level = _data[i].equip2.equiplevel;
                    item.equipList.Add(itemEquip);

                    itemEquip = new YJDataCharacterItemEquip();
                    itemEquip.ID = _data[i].equip3.equipid;
                    itemEquip.exp = _data[i].equip3.equipexp;
                    itemEquip.level = _data[i].equip3.equiplevel;
                    item.equipList.Add(itemEquip);
                }

                item.labelList = new List<int>();
                ConfigDefYJ.YJCharacter confingData = MyGirl.configMgr.yj.GetCharacter(item.ID);
                if (confingData != null && confingData.labelList != null && confingData.labelList.Count > 0)
                {
                    for (int j = 0; j < confingData.labelList.Count; j++)
                    {
                        // Zero entries in the configured base label list are skipped.
                        if (confingData.labelList[j] != 0)
                        {
                            item.labelList.Add(confingData.labelList[j]);
                        }
                    }
                }

                // Equipment at level 0 or below adds no labels. For a higher level, the
                // configuration supplies labels for that id and level, and they are appended after
                // the base labels, so a base label wins any type clash in CheckLabelList.
                for (int j = 0; j < item.equipList.Count; j++)
                {
                    if (item.equipList[j].level > 0)
                    {
                        List<int> equipLabel = MyGirl.configMgr.yj.GetGirlEquipLabelList(item.equipList[j].ID, item.equipList[j].level);
                        if (equipLabel != null)
                        {
                            item.labelList.AddRange(equipLabel);
                        }
                        
                    }
                }

                // Replaces the raw list with a filtered copy in which, keeping the earliest, at
                // most one label of each configured type remains.
                item.labelList = CheckLabelList(item.labelList);
                itemList.Add(item);
            }
        }
    }

    /// <summary>
    /// Unlike SaveCharacter, this never adds or removes characters: records whose persionid is not
    /// cached are ignored. A matched character is rebuilt by the same steps as in SaveCharacter,
    /// with a fresh equipList and labelList, so earlier labels are not carried over.
    /// </summary>
    public void AddCharacter(PlayerCharacterInfo[] _data)
    {

        if (_data != null && _data.Length != 0 && itemList != null)
        {
            for (int i = 0; i < _data.Length; i++)
            {
                for (int j = 0; j < itemList.Count; j++)
                {
                    if (itemList[j].ID == _data[i].persionid)
                    {
                        itemList[j].ID = _data[i].persionid;
                        itemList[j].level = _data[i].level;
                        itemList[j].exp = _data[i].exp;
                        itemList[j].isUnlock = _data[i].unlock;
                        itemList[j].skin = _data[i].skin;
                        itemList[j].videoSkin = _data[i].idle;

                        itemList[j].equipList = new List<YJDataCharacterItemEquip>();
                        // As in SaveCharacter, a record with any null slot leaves the character
                        // with an empty equipList.
                        if (_data[i].equip1 != null && _data[i].equip2 != null && _data[i].equip3 != null)
                        {
                            YJDataCharacterItemEquip itemEquip = new YJDataCharacterItemEquip();
                            itemEquip.ID = _data[i].equip1.equipid;
                            itemEquip.exp = _data[i].equip1.equipexp;
                            itemEquip.level = _data[i].equip1.equiplevel;
                            itemList[j].equipList.Add(itemEquip);

                            itemEquip = new YJDataCharacterItemEquip();
                            itemEquip.ID = _data[i].equip2.equipid;
                            itemEquip.exp = _data[i].equip2.equipexp;
                            itemEquip.level = _data[i].equip2.equiplevel;
                            itemList[j].equipList.Add(itemEquip);

                            itemEquip = new YJDataCharacterItemEquip();
                            itemEquip.ID = _data[i].equip3.equipid;
                            itemEquip.exp = _data[i].equip3.equipexp;
                            itemEquip.level = _data[i].equip3.equiplevel;
                            itemList[j].equipList.Add(itemEquip);
                        }


                        // Labels are recomputed from scratch, so a change of equipment level is
                        // reflected here. LevelUpCharacter does not recompute them.
                        itemList[j].labelList = new List<int>();
                        ConfigDefYJ.YJCharacter confingData = MyGirl.configMgr.yj.GetCharacter(itemList[j].ID);
                        if (confingData != null && confingData.labelList != null && confingData.labelList.Count > 0)
                        {
                            for (int m = 0; m < confingData.labelList.Count; m++)
                            {
                                if (confingData.labelList[m] != 0)
                                {
                                    itemList[j].labelList.Add(confingData.labelList[m]);
                                }
                            }
                        }


                        for (int m = 0; m < itemList[j].equipList.Count; m++)
                        {
                            if (itemList[j].equipList[m].level > 0)
                            {
                                List<int> equipLabel = MyGirl.configMgr.yj.GetGirlEquipLabelList(itemList[j].equipList[m].ID, itemList[j].equipList[m].level);
                                if (equipLabel != null)
                                {
                                    itemList[j].labelList.AddRange(equipLabel);
                                }

                            }
                        }
                        


                        itemList[j].labelList = CheckLabelList(itemList[j].labelList);

                        // Stops at the first cached match, so any later cached entry with the same
                        // id is never refreshed.
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Assigns exp and level directly; it does not add to them. Labels and equipment are not
    /// recomputed, and an unknown id does nothing.
    /// </summary>
    public void LevelUpCharacter(int _ID, int _exp, int _level)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].ID == _ID)
            {
                itemList[i].exp = _exp;
                itemList[i].level = _level;
                break;
            }
        }
    }

    /// <summary>
    /// Overwrites both skin strings of the first matching character. Unknown ids are ignored.
    /// </summary>
    public void ChangeSkin(int _ID, string _skin, string _videoSkin)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].ID == _ID)
            {
                itemList[i].skin = _skin;
                itemList[i].videoSkin = _videoSkin;
                break;
            }
        }
    }

    /// <summary> 得到角色列表 </summary>
    /// <returns></returns>
    public List<YJDataCharacterItem> GetCharacterList()
    {
        // Returns the live cached list, so edits made through it change the cache.
        return itemList;
    }

    public YJDataCharacterItem GetCharacter(int _ID)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].ID == _ID)
            {
                return itemList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Compares each cached id with heroineID from the configuration's base record. Returns null
    /// when that character is not cached.
    /// </summary>
    public YJDataCharacterItem GetHeroineCharacter()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].ID == MyGirl.configMgr.yj.GetBase().heroineID)
            {
                return itemList[i];
            }
        }
        return null;
    }
    
    /// <summary>
    /// Returns true only when isUnlock is exactly 1. Any other value, or an uncached id, gives
    /// false.
    /// </summary>
    public bool IsUnlockCharacter(int _ID)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].ID == _ID)
            {
                if (itemList[i].isUnlock == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            
        }
        return false;

    }

    /// <summary>
    /// The first label is kept unconditionally. Each later label is kept only if it has
    /// configuration and its type matches none already kept. For input [10, 11, 12] where 10 and 12
    /// share a type, the result is [10, 11]. A later label with no configuration is dropped.
    /// </summary>
    private List<int> CheckLabelList(List<int> _labelList)
    {

        List<int> list = new List<int>();
        if (_labelList != null)
        {
            for (int i = 0; i < _labelList.Count; i++)
            {
                if (list.Count == 0)
                {
                    list.Add(_labelList[i]);
                }
                else
                {
                    ConfigDefYJ.YJLabel confingData = MyGirl.configMgr.yj.GetLabel(_labelList[i]);
                    if (confingData != null && !IsHaveSameLabelType(list, confingData.type))
                    {
                        list.Add(_labelList[i]);
                    }
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Looks up the configuration of every kept label on each call. Kept labels with no
    /// configuration never match any type.
    /// </summary>
    private bool IsHaveSameLabelType(List<int> _labelList,int _type)
    {
        for (int i = 0; i < _labelList.Count; i++)
        {
            ConfigDefYJ.YJLabel confingData = MyGirl.configMgr.yj.GetLabel(_labelList[i]);
            if (confingData != null && confingData.type == _type)
            {
                return true;
            }
        }
        return false;
    }

}
