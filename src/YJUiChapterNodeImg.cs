/*
 * A map node drawn as a picture. SetData stores the node id and shows the node with its map icon
 * only when the config has a map icon other than empty or "0"; otherwise it closes. UpdateUi reads
 * the player's progress for the node to set the lock and hearts. A click only plays the button
 * sound.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiChapterNodeImg : MonoBehaviour
{
    public Sprite heartNormalSprite;
    public Sprite heartGetSprite;

    public RawImage icon;

    public Button nodeBtn;

    public Image lockImg;

    public List<Image> heartList;

    /// <summary>
    /// This is 0 after Clear, and UpdateUi looks up progress by whatever value it holds.
    /// </summary>
    private int nodeID = 0;

    public void Init()
    {
        nodeBtn.onClick.AddListener(NodeBtnClick);
        if (heartList != null)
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
    }

    public void Clear()
    {
        lockImg.gameObject.SetActive(false);
        if (heartList != null)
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
    /// When progress exists, the lock shows unless unlock is 1, and every heart is shown with the
    /// first star filled (star 2 on three hearts gives filled, filled, normal). Without progress
    /// the lock shows, and hearts only get their sprite reset, so their visibility stays as Clear
    /// left it.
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
        if (curChapter != null && !string.IsNullOrEmpty(curChapter.mapicon) && curChapter.mapicon != "0")
        {
            // This activates directly instead of calling Open, so the lock and hearts keep their
            // state until the UpdateUi below.
            this.gameObject.SetActive(true);
            icon.texture = MyGirl.resourcesMgr.load.GetIconResources(curChapter.mapicon);
        }
        else
        {
            // Close clears nodeID to 0, so the UpdateUi below looks up node 0, not the id that was
            // passed in.
            Close();
        }
        UpdateUi();
    }
}
