/*
 * Keeps the owned video IDs and a second list of IDs added since the last ClearAddList, which the
 * IsNew queries read. SaveVideoList replaces the owned list, only for a non-null array, and leaves
 * addList alone. AddVideo appends each ID to both lists without checking for duplicates. GetList
 * and GetAddList hand out the lists themselves, so a caller's edits change this object's state.
 */
using System.Collections.Generic;
using TalsaTo;

public class YKQDataVideo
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

    /// <summary>
    /// Resolves each newly added ID through the video config and compares its videotype. IDs with
    /// no config entry are skipped, and an empty addList gives false.
    /// </summary>
    public bool IsNewType(int _type)
    {
        for (int i = 0; i < addList.Count; i++)
        {
            ConfigDefYKQ.YKQVideo _video = MyGirl.configMgr.ykq.GetVideo(addList[i]);
            if (_video != null && _video.videotype == _type)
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
