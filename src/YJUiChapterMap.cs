/*
 * Draws one chapter's map using two parallel slot lists, a text node and a picture node per
 * position. SetData hands each config node to both slots at the same index. Each slot then decides
 * for itself whether to show: NodeNormal when the node has no map icon and NodeImg when it has
 * one, so at most one of the pair is visible. The map also keeps the current chapter id, which the
 * chapter list reads back for its heart count.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiChapterMap : MonoBehaviour
{
    public List<YJUiChapterNodeNormal> normaNodelList;
    public List<YJUiChapterNodeImg> imgNodeList;

    /// <summary>
    /// The current chapter id is 0 after Init and Clear, and GetChapter returns it for the heart
    /// text.
    /// </summary>
    private int chapter;

    public void Init()
    {
        if(normaNodelList != null)
        {
            for (int i = 0; i < normaNodelList.Count; i++)
            {
                normaNodelList[i].Init();
            }
        }

        if(imgNodeList != null)
        {
            for (int i = 0; i < imgNodeList.Count; i++)
            {
                imgNodeList[i].Init();
            }
        }

        chapter = 0;
    }

    public void Run(float _time)
    {

    }

    public void Clear()
    {
        if (normaNodelList != null)
        {
            for (int i = 0; i < normaNodelList.Count; i++)
            {
                normaNodelList[i].Close();
            }
        }

        if (imgNodeList != null)
        {
            for (int i = 0; i < imgNodeList.Count; i++)
            {
                imgNodeList[i].Close();
            }
        }

        chapter = 0;
    }

    public void UpdateUi()
    {
        if (normaNodelList != null)
        {
            for (int i = 0; i < normaNodelList.Count; i++)
            {
                normaNodelList[i].UpdateUi();
            }
        }

        if (imgNodeList != null)
        {
            for (int i = 0; i < imgNodeList.Count; i++)
            {
                imgNodeList[i].UpdateUi();
            }
        }
    }

    public void Open()
    {
        Clear();
        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        this.gameObject.SetActive(false);
    }

    public void SetData(int _chapter)
    {
        chapter = _chapter;
        // When the two lists differ in length, no slot is touched, but the chapter is still stored
        // and UpdateUi still runs.
        if (normaNodelList != null && imgNodeList != null && normaNodelList.Count == imgNodeList.Count)
        {
            ConfigDefYJ.YJChapterMain curYJChapterMain = MyGirl.configMgr.yj.GetChapterMain(chapter);
            if(curYJChapterMain != null && curYJChapterMain.nodeList != null)
            {
                int index = 0;
                // Only the first nodeList.Count slots are written here; slots beyond that are
                // closed.
                for (int i = 0; i < curYJChapterMain.nodeList.Count; i++)
                {
                    // Nodes beyond the slot count are dropped: a chapter with 12 nodes on a
                    // 10-slot map shows only the first 10.
                    if (index < normaNodelList.Count && index < imgNodeList.Count)
                    {
                        normaNodelList[index].SetData(curYJChapterMain.nodeList[i]);
                        imgNodeList[index].SetData(curYJChapterMain.nodeList[i]);
                        index++;
                    }
                }
                for (; index < normaNodelList.Count; index++)
                {
                    normaNodelList[index].Close();
                    imgNodeList[index].Close();
                }
            }
        }
        // This refreshes lock and hearts on every slot, including closed ones, whose nodeID was
        // reset to 0 by Clear.
        UpdateUi();
    }

    public int GetChapter()
    {
        return chapter;
    }
}
