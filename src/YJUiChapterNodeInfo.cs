/*
 * Detail popup for one map node, opened by a text node click through Open and then SetData. It
 * shows the chapter icon or a "chapter - order" label, the chapter title image, the description,
 * labels and score thresholds. The enter button appears only when the player's progress marks the
 * node unlocked. Pressing it opens the selection page for the node and closes this popup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiChapterNodeInfo : MonoBehaviour
{
    public Button closeBtn;
    public Button enterBtn;

    public RawImage icon;

    public RawImage titleImg;

    public Text chapterText;
    public Text descText;

    public List<Image> labelList;

    public List<Text> scoreTextList;

    private int nodeID;

    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        enterBtn.onClick.AddListener(EnterBtnClick);
        Close();
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Close();
    }

    private void EnterBtnClick()
    {
        // The node id is passed to the selection page before Close, because Close's Clear resets
        // nodeID to 0.
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.chapter.selectPage.Open();
        MyGirl.sceneMgr.yj.ui.chapter.selectPage.SetData(nodeID);
        Close();
    }

    public void Clear()
    {
        enterBtn.gameObject.SetActive(false);
        icon.gameObject.SetActive(false);
        titleImg.gameObject.SetActive(false);
        chapterText.text = "";
        descText.text = "";

        if (labelList != null)
        {
            for (int i = 0; i < labelList.Count; i++)
            {
                labelList[i].gameObject.SetActive(false);
            }
        }

        if (scoreTextList != null)
        {
            for (int i = 0; i < scoreTextList.Count; i++)
            {
                scoreTextList[i].text = "";
            }
        }

        // A reset popup holds node 0 until SetData runs.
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

    public void SetData(int _nodeID)
    {
        nodeID = _nodeID;
        ConfigDefYJ.YJChapter curChapter = MyGirl.configMgr.yj.GetChapter(_nodeID);
        //进入按钮
        YJDataChapterItem curDataChapterItem = MyGirl.sceneMgr.yj.data.chapter.GetChapterItem(nodeID);
        // The enter button shows only when progress exists and unlock is 1; a missing progress
        // item hides it.
        if(curDataChapterItem != null)
        {
            if(curDataChapterItem.unlock == 1)
            {
                enterBtn.gameObject.SetActive(true);
            }
            else
            {
                enterBtn.gameObject.SetActive(false);
            }
        }
        else
        {
            enterBtn.gameObject.SetActive(false);
        }
        // The remaining fields are filled only when the node's config exists. Without it they stay
        // as the last Clear left them.
        if (curChapter != null)
        {
            //章节图标
            if (!string.IsNullOrEmpty(curChapter.chaptericon) && curChapter.chaptericon != "0")
            {
                icon.gameObject.SetActive(true);
                icon.texture = MyGirl.resourcesMgr.load.GetIconResources(curChapter.chaptericon);
                chapterText.text = "";
            }
            else
            {
                icon.gameObject.SetActive(false);
                // Without a chapter icon the text shows the chapter and order, so chapter 2 order
                // 5 reads "2 - 5".
                chapterText.text = curChapter.chapter.ToString() + " - " + curChapter.order.ToString();
            }
            //章节标题
            ConfigDefYJ.YJChapterMain chapterMain = MyGirl.configMgr.yj.GetChapterMain(curChapter.chapter);
            if(chapterMain != null)
            {
                titleImg.gameObject.SetActive(true);
                titleImg.texture = MyGirl.resourcesMgr.load.GetIconResources(chapterMain.chaptertitleicon);
            }
            else
            {
                titleImg.gameObject.SetActive(false);
            }
            descText.text = curChapter.des;
            if (labelList != null)
            {
                int index = 0;
                // Label types with no label config are skipped without using a slot, so shown
                // labels are packed from slot 0. Labels beyond the slot count are dropped.
                for (int i = 0; i < curChapter.labelTypeList.Count; i++)
                {
                    ConfigDefYJ.YJLabel curLabel = MyGirl.configMgr.yj.GetLabelByType(curChapter.labelTypeList[i]);
                    if(curLabel != null)
                    {
                        if(index < labelList.Count)
                        {
                            labelList[index].gameObject.SetActive(true);
                            labelList[index].sprite = MyGirl.sceneMgr.yj.resources.GetLabel(curLabel.icon);
                            index++;
                        }
                    }
                }
            }
            if (scoreTextList != null)
            {
                int index = 0;
                // index advances on every entry, so threshold i always goes to text slot i, and
                // thresholds beyond the slot count are not shown.
                for (int i = 0; i < curChapter.scoreList.Count; i++)
                {
                    if (index < scoreTextList.Count)
                    {
                        scoreTextList[index].text = curChapter.scoreList[i].ToString();
                    }
                    index++;
                }
            }
        }
    }
}
