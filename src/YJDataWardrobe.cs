/*
 * Holds the owned wardrobe item IDs, which SaveWardrobeList replaces and AddWardrobeList extends,
 * with IsHave searching linearly.
 */
using UnityEngine;
using System.Collections.Generic;

//衣柜数据
public class YJDataWardrobe
{
    private List<int> wardrobeList = new List<int>();                           //衣柜ID列表

    public void Init()
    {
    }

    public void Clear()
    {
        wardrobeList.Clear();
    }

    //保存衣柜列表
    public void SaveWardrobeList(int[] _data)
    {
        // The list is cleared first, so a null or empty array leaves the wardrobe empty.
        Clear();

        if (_data != null)
        {
            if (_data.Length > 0)
            {
                for (int i = 0; i < _data.Length; ++i)
                {
                    wardrobeList.Add(_data[i]);
                }
            }
        }
    }

    //增加衣柜列表
    public void AddWardrobeList(int[] _data)
    {
        if (_data != null)
        {
            if (_data.Length > 0)
            {
                for (int i = 0; i < _data.Length; ++i)
                { 
                    // There is no duplicate check, so an ID already held is stored again; IsHave
                    // gives the same answer either way.
                    wardrobeList.Add(_data[i]);
                }
            }
        }
    }

    //是否拥有
    public bool IsHave(int _ID)
    {
        for (int i = 0; i < wardrobeList.Count; ++i)
        {
            if (wardrobeList[i] == _ID)
            {
                return true;
            }
        }

        return false;
    }
}
