/*
 * A map node drawn as text, showing chapter and order numbers. It is shown only when its config
 * exists and has no map icon (empty or "0"), which is the opposite test to the picture node.
 * UpdateUi sets the lock and hearts from the player's progress for the node. A click opens the
 * node detail popup with this node's id.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiChapterNodeNormal : MonoBehaviour
{
    public Sprite heartNormalSprite;
    public Sprite heartGetSprite;

    public Button nodeBtn;

    public Text chapterText;
    public Text nodeText;

    public Image lockImg;

    public List<Image> heartList;

    /// <summary>
    /// This is 0 after Clear, so a closed slot reports node 0 through GetNodeID.
    /// </summary>
    private int nodeID = 0;

    public void Init()
    {
        nodeBtn.onClick.AddListener(NodeBtnClick);
        if(heartList != null)
        {
            for (int i = 0; i < heartList.Count; i++)
            {
                heartList[i].sprite = heartNormalSprite;
            }
        }
        Close();
    }

    private void NodeBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.chapter.nodeInfo.Open();
        // Open comes first because its Clear resets the popup's node id; SetData then fills it.
        MyGirl.sceneMgr.yj.ui.chapter.nodeInfo.SetData(nodeID);
    }

    public void Clear()
    {
        chapterText.text = "";
        nodeText.text = "";
        lockImg.gameObject.SetActive(false);
        if(heartList != null)
        {
            for (int i = 0; i < heartList.Count; i++)
            {
                heartList[i].gameObject.SetActive(false);
            }
        }
        nodeID = 0;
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

    /// <summary>
    /// Progress present: the lock hides only when unlock is 1, and the first star hearts of the
    /// visible hearts are filled. Progress missing: the lock shows and the hearts keep the
    /// visibility Clear gave them.
    /// </summary>
    public void UpdateUi()
    {
        YJDataChapterItem curDataItem = MyGirl.sceneMgr.yj.data.chapter.GetChapterItem(nodeID);
        if (curDataItem != null)
        {
            if (curDataItem.unlock == 1)
            {
                lockImg.gameObject.SetActive(false);
            }
            else
            {
                lockImg.gameObject.SetActive(true);
            }

            if (heartList != null)
            {
                for (int i = 0; i < heartList.Count; i++)
                {
                    heartList[i].gameObject.SetActive(true);
                    if (i < curDataItem.star)
                    {
                        heartList[i].sprite = heartGetSprite;
                    }
                    else
                    {
                        heartList[i].sprite = heartNormalSprite;
                    }
                }
            }
        }
        else
        {
            lockImg.gameObject.SetActive(true);
            if (heartList != null)
            {
                for (int i = 0; i < heartList.Count; i++)
                {
                    heartList[i].sprite = heartNormalSprite;
                }
            }
        }
    }

    public void SetData(int _nodeID)
    {
        nodeID = _nodeID;

        ConfigDefYJ.YJChapter curChapter = MyGirl.configMgr.yj.GetChapter(nodeID);
        // A null config also leads to Close, so a node missing from config hides both map
        // variants.
        if (curChapter != null && (string.IsNullOrEmpty(curChapter.mapicon) || curChapter.mapicon == "0"))
        {
            // This activates directly instead of calling Open, so the lock and hearts wait for the
            // UpdateUi below.
            this.gameObject.SetActive(true);
            chapterText.text = curChapter.chapter.ToString();
            nodeText.text = curChapter.order.ToString();
        }
        else
        {
            // Close resets nodeID to 0, so the following UpdateUi looks up node 0 rather than the
            // id passed in.
            Close();
        }
        UpdateUi();
    }

    public int GetNodeID()
    {
        return nodeID;
    }
}
