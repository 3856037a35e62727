/*
 * Keeps owned IDs in videoList and IDs added since the last ClearAddList in addList, so new
 * entries can be flagged. SaveVideoList replaces the owned list only for a non-null array and
 * leaves addList as it is. AddVideo appends to both lists with no duplicate check. The getters
 * return the lists themselves, not copies.
 */
using System.Collections.Generic;
using TalsaTo;

public class YKQDataWardrobe
{
    private List<int> videoList = new List<int>();
    private List<int> addList = new List<int>();

    public void Init()
    {

    }

    public void Clear()
    {
        videoList.Clear();
        addList.Clear();
    }

    public void ClearAddList()
    {
        addList.Clear();
    }

    public void SaveVideoList(int[] _data)
    {
        if (_data != null)
        {
            videoList.Clear();
            for (int i = 0; i < _data.Length; i++)
            {
                videoList.Add(_data[i]);
            }
        }
    }

    public void AddVideo(int[] _data)
    {
        if (_data != null)
        {
            for (int i = 0; i < _data.Length; i++)
            {
                videoList.Add(_data[i]);
                addList.Add(_data[i]);
            }
        }
    }

    public List<int> GetList()
    {
        return videoList;
    }

    public List<int> GetAddList()
    {
        return addList;
    }

    /// <summary>
    /// True while any ID added by AddVideo remains since the last ClearAddList or Clear.
    /// </summary>
    public bool IsHaveNew()
    {
        if (addList.Count > 0)
        {
            return true;
        }
        return false;
    }

    public bool IsNew(int _ID)
    {
        for (int i = 0; i < addList.Count; i++)
        {
            if (addList[i] == _ID)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsHave(int _ID)
    {
        for (int i = 0; i < videoList.Count; i++)
        {
            if (videoList[i] == _ID)
            {
                return true;
            }
        }
        return false;
    }
}
