/*
 * Holds this week's and last week's favor ranking rows, each rebuilt from a server
 * CharacterFavorInfo array. The save methods clear their list first and then copy every row, so a
 * null or empty array leaves that list empty. SaveRankFavor refreshes one current-week row in
 * place. The get methods return the lists themselves, or the first row with a given rank, or null
 * if there is none.
 */
using UnityEngine;
using System.Collections.Generic;
using TalsaTo;

//排行榜数据
public class YJDataRank
{
    private  List<YJDataRankItem> currentList = new List<YJDataRankItem>();
    private  List<YJDataRankItem> lastList = new List<YJDataRankItem>();

    //初始化
    public void Init()
    {
        Clear();
    }

    //清除
    public void Clear()
    {
        currentList.Clear();
        lastList.Clear();
    }

    //保存本周排行列表
    public void SaveCurrentRankList(CharacterFavorInfo[] _current)
    {
        // The list is cleared before the null check, so a null or empty array wipes the previous
        // data instead of keeping it.
        currentList.Clear();

        if (_current != null && _current.Length > 0)
        {
            for (int i = 0; i < _current.Length; ++i)
            {
                YJDataRankItem data = new YJDataRankItem();
                data.rank        = _current[i].idx;          
                data.characterID = _current[i].characterid; 
                data.totalPoint  = _current[i].totalfaovrpoint; 
                data.myPoint     = _current[i].myfaovrpoint;    
                data.topName     = _current[i].topname;         
                data.topPoint    = _current[i].topfaovrpoint;   

                currentList.Add(data);
            }
        }
    }

    //保存上周排行列表
    public void SaveLastRankList(CharacterFavorInfo[] _last)
    {
        lastList.Clear();

        if (_last != null && _last.Length > 0)
        {
            for (int i = 0; i < _last.Length; ++i)
            {
                YJDataRankItem data = new YJDataRankItem();
                data.rank          = _last[i].idx;
                data.characterID   = _last[i].characterid;
                data.totalPoint    = _last[i].totalfaovrpoint;
                data.myPoint       = _last[i].myfaovrpoint;
                data.topName       = _last[i].topname;
                data.topPoint      = _last[i].topfaovrpoint;

                lastList.Add(data);
            }
        }
    }

    //保存好感度排行信息
    public void SaveRankFavor(CharacterFavorInfo _data)
    {
        // Updates only the first existing current-week row with the same character ID; a character
        // not yet in the list is not added, and last week's list is never touched. A null argument
        // does nothing.
        if (_data != null)
        {
            for (int i = 0; i < currentList.Count; ++i)
            {
                if(currentList[i].characterID == _data.characterid)
                {
                    currentList[i].rank        = _data.idx;
                    currentList[i].characterID = _data.characterid;
                    currentList[i].totalPoint  = _data.totalfaovrpoint;
                    currentList[i].myPoint     = _data.myfaovrpoint;
                    currentList[i].topName     = _data.topname;
                    currentList[i].topPoint    = _data.topfaovrpoint;
                    break;
                }
            }
        }
    }

    //获得本周排行列表
    public List<YJDataRankItem> GetCurrentList()
    {
        // Returns the live list, so a later SaveCurrentRankList also empties what a caller holds.
        return currentList;
    }

    //获得上周排行列表
    public List<YJDataRankItem> GetLastList()
    {
        return lastList;
    }

    //获取本周单个信息
    public YJDataRankItem GetCurrentItem(int _rank)
    {
        // Searches by rank position, not by character ID, and returns the first match or null.
        if (currentList != null)
        {
            if (currentList.Count > 0)
            {
                for (int i = 0; i < currentList.Count; ++i)
                {
                    if (currentList[i].rank == _rank)
                    {
                        return currentList[i];
                    }
                }
            }
        }

        return null;
    }

    //获取上周单个信息
    public YJDataRankItem GetLastItem(int _rank)
    {
        if (lastList != null)
        {
            if (lastList.Count > 0)
            {
                for (int i = 0; i < lastList.Count; ++i)
                {
                    if (lastList[i].rank == _rank)
                    {
                        return lastList[i];
                    }
                }
            }
        }

        return null;
    }

 
}
