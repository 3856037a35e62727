/*
 * Shows the chat record list in a scroll view. Init stores the content's original size and
 * position. Every Show destroys the buttons from the last showing, restores those values and
 * builds one button per record, growing the content when the buttons outgrow it. Closing restores
 * the index screen's video, guide and button effects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiWeiXinRecord : MonoBehaviour
{
    public Button backBtn;
    public ScrollRect recordList;
    private List<YKQUiRecordBtn> recordBtnList = new List<YKQUiRecordBtn>();

    private float listContentWidth;
    private float listContentHeight;
    private Vector3 listPos;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Captured once so Clear can return the content to this size and position after CreateList
        // has resized it.
        listContentWidth = recordList.content.rect.width;
        listContentHeight = recordList.content.rect.height;
        listPos = recordList.content.transform.localPosition;

        backBtn.onClick.AddListener(BackBtnClick);

        Hide();
    }
    public void Run(float _time)
    {
        
    }
    public void Show()
    {
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();

        Clear();
        CreateList();

        gameObject.SetActive(true);
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }
    public void Clear()
    {
        for (int i = 0; i < recordBtnList.Count; i++)
        {
            DestroyImmediate(recordBtnList[i].gameObject);
        }
        recordBtnList.Clear();

        recordList.content.transform.localPosition = listPos;
        recordList.content.sizeDelta = new Vector2(listContentWidth, listContentHeight);
    }
    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Play();
        Hide();
        MyGirl.sceneMgr.ykq.ui.live.CheckData();
        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);
    }
    private void CreateList()
    {
        // This local list shadows the field of the same name, so this.recordList below still means
        // the ScrollRect.
        List<YKQDataWeiXinRecord> recordList = MyGirl.sceneMgr.ykq.data.weiXin.GetRecordList();
        if (recordList != null && MyGirl.sceneMgr.ykq.resources.recordBtn != null && recordList.Count > 0)
        {
            // Buttons stack downward from y 0, one button height apart; x is half the content
            // width minus half the button width, so 600 and 500 give 50.
            float listX = this.recordList.content.rect.width / 2;
            float listY = 0f;
            float listH = 0f;

            for (int i = 0; i < recordList.Count; i++)
            {
                GameObject recordObj = Instantiate(MyGirl.sceneMgr.ykq.resources.recordBtn, this.recordList.content.transform);
                recordObj.transform.localScale = Vector3.one;
                YKQUiRecordBtn btn = recordObj.GetComponent<YKQUiRecordBtn>();
                btn.Init();
                btn.SetWeiXinData(recordList[i], i + 1);
                recordBtnList.Add(btn);
                recordObj.transform.localPosition = new Vector3(
                    listX - btn.btnImg.rectTransform.rect.width / 2,
                    listY,
                    0f);
                listY -= btn.btnImg.rectTransform.rect.height;
                listH += btn.btnImg.rectTransform.rect.height;

                // The content grows only once the stacked height exceeds it: with 120-high buttons
                // and a 300-high content, the third button brings the total to 360 and the content
                // is set to 360 high.
                if (listH > this.recordList.content.rect.height)
                {
                    this.recordList.content.sizeDelta = new Vector2(listContentWidth, listH);
                }
            }
        }
        else
        {
            // A null or empty record list, or a missing button prefab, shows a tip instead of
            // building the list.
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.PhoneWeiXinRecord(2, null), true);
        }
    }
}
