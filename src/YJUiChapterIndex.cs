/*
 * Chapter list screen: at Init it builds one button per configured chapter in a vertical scroll
 * list, and for the selected chapter it shows the map, the title image and a heart count. Init
 * records the starting content position and size of both scroll views before building buttons, so
 * Clear can return each view to its start and the grown list keeps its original width. Open
 * clears, refreshes every child, then selects the first button, so the first chapter's map shows
 * every time the screen opens. The back button opens the index page and closes this one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiChapterIndex : MonoBehaviour
{
    public YJUiChapterBtn btnPrefab;
    public Button backBtn;
    public YJUiMyInfo myInfo;
    public Text heartText;
    public RawImage titleImg;
    public YJUiChapterMap map;
    public ScrollRect btnScroll;
    public ScrollRect mapScroll;

    private List<YJUiChapterBtn> chapterBtnList = new List<YJUiChapterBtn>();

    /// <summary>
    /// These are taken once in Init from the content's layout before any buttons are added; Clear
    /// and SelectChapter write the positions back to reset scrolling.
    /// </summary>
    private Vector3 btnScrollPos;
    private float btnScrollWidth;
    private float btnScrollHeight;

    private Vector3 mapScrollPos;
    private float mapScrollWidth;
    private float mapScrollHeight;

    public void Init()
    {
        backBtn.onClick.AddListener(BackBtnClick);

        myInfo.Init();
        myInfo.SetData(YJUiMyInfo.MyInfoItemType.POWER, YJUiMyInfo.MyInfoItemType.MONEY, YJUiMyInfo.MyInfoItemType.DIAMOND);
        map.Init();

        btnScrollPos = btnScroll.content.localPosition;
        btnScrollWidth = btnScroll.content.rect.width;
        btnScrollHeight = btnScroll.content.rect.height;

        mapScrollPos = mapScroll.content.localPosition;
        mapScrollWidth = mapScroll.content.rect.width;
        mapScrollHeight = mapScroll.content.rect.height;
        CreateBtnList();

        Clear();
    }

    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // The index page is opened before the chapter page is closed.
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.CHAPTER);
    }

    public void Run(float _time)
    {

    }

    public void Clear()
    {
        btnScroll.content.localPosition = btnScrollPos;
        mapScroll.content.localPosition = mapScrollPos;
        mapScroll.gameObject.SetActive(false);
        titleImg.gameObject.SetActive(false);
        // This placeholder stays until UpdateHeartText runs from UpdateUi or SelectChapter.
        heartText.text = "0/0";
    }

    public void UpdateUi()
    {
        UpdateRoleInfo();
        map.UpdateUi();
        if (chapterBtnList != null)
        {
            for (int i = 0; i < chapterBtnList.Count; i++)
            {
                chapterBtnList[i].UpdateUi();
            }
        }
        UpdateHeartText();
    }

    public void UpdateRoleInfo()
    {
        myInfo.UpdateUi();
    }

    //心数：当前章节获得心数/可获得心数
    private void UpdateHeartText()
    {
        // Stars earned for the chapter now on the map, out of three per node: a chapter with 8
        // nodes shows "x/24". When the chapter config is missing, the fixed fallback "/30" is
        // used.
        int star = MyGirl.sceneMgr.yj.data.chapter.GetStar(map.GetChapter());
        ConfigDefYJ.YJChapterMain chapterMain = MyGirl.configMgr.yj.GetChapterMain(map.GetChapter());
        if(chapterMain != null)
        {
            heartText.text = star.ToString() + "/" + (chapterMain.nodeList.Count * 3).ToString();
        }
        else
        {
            heartText.text = star.ToString() + "/30";
        }
    }

    public void Open()
    {
        Clear();
        this.gameObject.SetActive(true);
        UpdateUi();
        // Selection happens after UpdateUi, so the heart text is rewritten for the first chapter's
        // map.
        if(chapterBtnList != null && chapterBtnList.Count > 0 && chapterBtnList[0] != null)
        {
            SelectChapter(chapterBtnList[0]);
        }
    }

    public void Close()
    {
        Clear();
        this.gameObject.SetActive(false);
    }

    public void SelectChapter(YJUiChapterBtn _btn)
    {
        if(_btn != null)
        {
            mapScroll.gameObject.SetActive(true);
            // The map scroll returns to its recorded start each time a chapter is picked.
            mapScroll.content.localPosition = mapScrollPos;

            // The map must get the chapter before UpdateHeartText, which reads the chapter back
            // through map.GetChapter.
            map.SetData(_btn.GetChapter());
            
            ConfigDefYJ.YJChapterMain chapterMain = MyGirl.configMgr.yj.GetChapterMain(_btn.GetChapter());
            if(chapterMain != null)
            {
                titleImg.gameObject.SetActive(true);
                titleImg.texture = MyGirl.resourcesMgr.load.GetIconResources(chapterMain.chaptertitleicon);
            }
            else
            {
                titleImg.gameObject.SetActive(false);
            }
            UpdateHeartText();
        }
    }

    private void CreateBtnList()
    {
        List<ConfigDefYJ.YJChapterMain> chapterMainList = MyGirl.configMgr.yj.GetChapterMainList();
        if(chapterMainList != null && chapterMainList.Count > 0 && btnPrefab != null)
        {
            // Buttons stack downward from y = 0, each step being the button height plus 5. Two
            // buttons 100 high sit at 0 and -105, and the total height is 210.
            float curPosY = 0;
            float spaceY = 5;
            float height = 0;
            for (int i = 0; i < chapterMainList.Count; i++)
            {
                GameObject tempObj = GameObject.Instantiate(btnPrefab.gameObject, btnScroll.content.transform);
                tempObj.transform.localScale = Vector3.one;
                tempObj.transform.localPosition = new Vector3(0, curPosY, 0);
                YJUiChapterBtn tempYJUiChapterBtn = tempObj.GetComponent<YJUiChapterBtn>();
                tempYJUiChapterBtn.Init();
                tempYJUiChapterBtn.SetData(chapterMainList[i].chapter);
                chapterBtnList.Add(tempYJUiChapterBtn);
                curPosY -= tempYJUiChapterBtn.GetHeight() + spaceY;
                height += tempYJUiChapterBtn.GetHeight() + spaceY;
            }

            // Content only grows: it is resized to the stacked height, with the width recorded at
            // Init, when the stack is taller than the designed content.
            if (height > btnScroll.content.rect.height)
            {
                btnScroll.content.sizeDelta = new Vector2(btnScrollWidth, height);
            }
        }
    }
}
