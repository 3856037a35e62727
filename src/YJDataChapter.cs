/*
 * Caches per-node progress (stars and the unlock flag) keyed by nodeID. It answers chapter-level
 * questions by mapping each node to its chapter through the YJ configuration. SaveChapterList
 * replaces the cache and AddChapter merges by nodeID. FinishChapter can only raise a node's stars.
 */
using System.Collections.Generic;
using TalsaTo;

public class YJDataChapter
{
    private List<YJDataChapterItem> itemList = new List<YJDataChapterItem>();

    public void Init()
    {
    }


    public void Clear()
    {
        itemList.Clear();
    }


    public void SaveChapterList(PlayerInstanceInfo[] _data)
    {

        // The cache is cleared even when _data is null, so a null array leaves it empty.
        itemList.Clear();
        if (_data != null)
        {
            for (int i = 0; i < _data.Length; i++)
            {
                YJDataChapterItem item = new YJDataChapterItem();
                item.nodeID = _data[i].id;
                item.star = _data[i].star;
                item.unlock = _data[i].unlock;
                itemList.Add(item);
            }
        }
    }

    public void AddChapter(PlayerInstanceInfo[] _data)
    {
        if (_data != null)
        {
            for (int i = 0; i < _data.Length; i++)
            {

                // isNew is set true when a matching entry is found and updated. The append below
                // runs only while it stays false.
                bool isNew = false;
                for (int j = 0; j < itemList.Count; j++)
                {
                    if (itemList[j].nodeID == _data[i].id)
                    {
                        itemList[j].star = _data[i].star;
                        itemList[j].unlock = _data[i].unlock;
                        isNew = true;
                        break;
                    }
                }

                if (!isNew)
                {
                    YJDataChapterItem item = new YJDataChapterItem();
                    item.nodeID = _data[i].id;
                    item.star = _data[i].star;
                    item.unlock = _data[i].unlock;
                    itemList.Add(item);
                }

            }
        }
    }

    /// <summary>
    /// Unknown node ids are ignored, not added. A lower star result never replaces a better one: a
    /// stored 3 with a result of 2 stays 3, and a stored 1 with a result of 2 becomes 2. The unlock
    /// flag is not touched.
    /// </summary>
    public void FinishChapter(PlayerInstanceResult _data)
    {
        if (_data != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i].nodeID == _data.id)
                {
                    if (_data.star > itemList[i].star)
                    {
                        itemList[i].star = _data.star;
                    }
                    break;
                }
            }
        }
    }

    public YJDataChapterItem GetChapterItem(int _nodeID)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].nodeID == _nodeID)
            {
                return itemList[i];
            }
        }
        return null;
    }



    /// <summary>
    /// True when any cached node belongs to the chapter, whatever its unlock field holds. Nodes
    /// whose configuration lookup returns null are skipped.
    /// </summary>
    public bool IsUnlockChapter(int _chapter)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            ConfigDefYJ.YJChapter chapter = MyGirl.configMgr.yj.GetChapter(itemList[i].nodeID);
            if (chapter != null && chapter.chapter == _chapter)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Sums stars over every cached node of the chapter, so nodes with 3, 2 and 0 stars give 5. A
    /// chapter with no cached nodes gives 0.
    /// </summary>
    public int GetStar(int _chapter)
    {
        int star = 0;
        for (int i = 0; i < itemList.Count; i++)
        {
            ConfigDefYJ.YJChapter chapter = MyGirl.configMgr.yj.GetChapter(itemList[i].nodeID);
            if (chapter != null && chapter.chapter == _chapter)
            {
                star += itemList[i].star;               
            }
        }
        return star;
    }
}
