/*
 * Tracks owned video IDs and, separately, those added since the last ClearAddList, which drive the
 * "new" checks. SaveVideoList replaces the owned list without touching the added list, while
 * AddVideo appends to both. Ownership and newness are answered by linear search.
 */
using UnityEngine;
using System.Collections.Generic;

//视频数据
public class YJDataVideo
{
    private List<int> videoList = new List<int>();               //视频ID列表
    private List<int> addList   = new List<int>();               //增加ID列表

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

    //保存视频列表
    public void SaveVideoList(int[] _data)
    {
        if (_data != null)
        {
            // A null array keeps the old list, and the incoming IDs are copied without a duplicate
            // check.
            videoList.Clear();

            for (int i = 0; i < _data.Length; i++)
            {
                videoList.Add(_data[i]);
            }
        }
    }

    //增加视频
    public void AddVideo(int[] _data)
    {
        if (_data != null)
        {
            for (int i = 0; i < _data.Length; i++)
            {
                // IDs are appended to both lists without a duplicate check, so an ID that is
                // already owned appears twice in videoList.
                videoList.Add(_data[i]);
                addList.Add(_data[i]);
            }
        }
    }

    //获得视频列表
	public List<int> GetList()
    {
        return videoList;
    }

    //获得新增列表
    public List<int> GetAddList()
    {
        return addList;
    }

    //是否有新增
    public bool IsHaveNew()
    {
        if (addList.Count > 0)
        {
            return true;
        }

        return false;
    }

    //是否是新增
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

    //是否新增类型
    public bool IsNewType(int _type)
    {
        for (int i = 0; i < addList.Count; i++)
        {
            // Each new ID's type comes from the video config; IDs with no config entry are
            // skipped, so they never match any type.
            ConfigDefYJ.YJVideo data = MyGirl.configMgr.yj.GetVideo(addList[i]);
            if (data != null)
            {
                if (data.videotype == _type)
                {
                    return true;
                }
            }
        }

        return false;
    }

    //是否拥有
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
