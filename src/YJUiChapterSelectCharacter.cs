/*
 * Scrollable picker that lays out one entry for each unlocked non-heroine character in a
 * four-column grid and routes each entry's click to the chapter selection panel's SelectCharacter.
 * Init records the scroll content's starting position and size, and Clear restores them and
 * destroys every built entry, so each Open rebuilds the list from scratch. Entries read the
 * selection panel's list to draw their selected state, and UpdateUi redraws them after a toggle.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiChapterSelectCharacter : MonoBehaviour
{
    public YJUiChapterSelectItem selectItemPrefab;
    public Button closeBtn;
    public ScrollRect characterScroll;


    private List<YJUiChapterSelectItem> selectItemList = new List<YJUiChapterSelectItem>();
    /// <summary>
    /// Starting content position and size, captured in Init. Clear restores them so a rebuild
    /// starts at the top with the original height.
    /// </summary>
    private Vector3 scrollPos;
    private float scrollWidth;
    private float scrollHeight;

    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);

        scrollPos = characterScroll.content.localPosition;
        scrollWidth = characterScroll.content.rect.width;
        scrollHeight = characterScroll.content.rect.height;
        Close();
    }

    /// <summary>
    /// Outside the guide, closing returns to the selection panel through SetActive, which keeps its
    /// selection. During the guide it refuses to close until the selection is full, then hands
    /// control back to the guide check.
    /// </summary>
    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (!MyGirl.sceneMgr.yj.ui.guide.IsGuideNow())
        {
            MyGirl.sceneMgr.yj.ui.chapter.selectPage.gameObject.SetActive(true);
            Close();
        }
        else
        {
            if (MyGirl.sceneMgr.yj.ui.chapter.selectPage.GetSelectCharacterIDList().Count < MyGirl.sceneMgr.yj.ui.chapter.selectPage.GetSelectCharacterMax())
            {
                MyGirl.sceneMgr.yj.ui.tip.Open1("出演人数不足，请選滿三人", true, true);
            }
            else
            {
                MyGirl.sceneMgr.yj.ui.chapter.selectPage.gameObject.SetActive(true);
                Close();

                MyGirl.sceneMgr.yj.ui.guide.CheckGuide();
            }
        }
    }

    /// <summary>
    /// Adding through this path plays the character's select sound, because the default argument is
    /// used.
    /// </summary>
    private void SelectItemClick(YJUiChapterSelectItem _item)
    {
        if (_item != null)
        {
            MyGirl.sceneMgr.yj.ui.chapter.selectPage.SelectCharacter(_item.GetCharacterID());
        }
    }

    public void Clear()
    {
        characterScroll.content.localPosition = scrollPos;
        characterScroll.content.sizeDelta = new Vector2(scrollWidth, scrollHeight);

        for (int i = 0; i < selectItemList.Count; i++)
        {
            // DestroyImmediate removes the entries at once, so a CreateList right after Clear
            // never sees the old ones alongside the new.
            DestroyImmediate(selectItemList[i].gameObject);
        }
        selectItemList.Clear();
    }

    public void UpdateUi()
    {
        for(int i = 0; i < selectItemList.Count; i++)
        {
            selectItemList[i].UpdateUi();
        }
    }

    public void Open()
    {
        Clear();
        gameObject.SetActive(true);

        CreateList();
    }

    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Builds the grid. Rows grow downward from -spaceY, and curY gains itemHeight + spaceY when
    /// each row's first entry is placed. Seven entries fill two rows, so curY becomes 2 *
    /// (itemHeight + 20).
    /// </summary>
    public void CreateList()
    {
        List<ConfigDefYJ.YJCharacter> characterList = MyGirl.configMgr.yj.GetCharacterList();
        if (characterList != null && characterList.Count > 0 && selectItemPrefab != null)
        {
            //生成Icon数据
            float itemWidth = selectItemPrefab.GetWidth();
            float itemHeight = selectItemPrefab.GetHeight();
            float spaceX = 50;
            float spaceY = 20;
            float moveX = 0;

            // moveX is the first column's x: half the content width minus half the row width. With
            // four columns, itemWidth 200, spaceX 50 and scrollWidth 1000, the row is 4*200 + 3*50
            // = 950 wide, so moveX = 500 - 475 = 25.
            int itemCountX = 4;
            if (itemCountX % 2 != 0)
            {
                //奇数
                moveX = scrollWidth / 2 - (itemWidth / 2 + (itemWidth + spaceX) * (itemCountX / 2));
            }
            else
            {
                //偶数
                moveX = scrollWidth / 2 - (itemWidth * itemCountX / 2 + spaceX * (itemCountX / 2 - 0.5f));
            }

            float curMoveY = spaceY * -1;
            float curMoveX = moveX;
            float curY = 0;
            float curIndex = 0;

            for (int i = 0; i < characterList.Count; i++)
            {
                // The heroine and locked or unknown characters get no entry and take no grid cell.
                if (characterList[i].id != MyGirl.configMgr.yj.GetBase().heroineID)
                {
                    YJDataCharacterItem character = MyGirl.sceneMgr.yj.data.character.GetCharacter(characterList[i].id);
                    if (character != null && character.isUnlock == 1)
                    {
                        GameObject itemObj = Instantiate(selectItemPrefab.gameObject, characterScroll.content.transform);
                        itemObj.transform.localScale = Vector3.one;
                        itemObj.transform.localPosition = new Vector3(curMoveX, curMoveY, 0);

                        YJUiChapterSelectItem item = itemObj.GetComponent<YJUiChapterSelectItem>();
                        item.Init();
                        // Open runs the item's Clear, which resets its select-button flag, so
                        // SetData must follow it.
                        item.Open();
                        item.selectBtnClickFun = SelectItemClick;
                        item.SetData(characterList[i].id, true);

                        selectItemList.Add(item);

                        if (curIndex == 0)
                        {
                            curY += itemHeight + spaceY;
                        }
                        curIndex++;

                        //换行
                        if (curIndex >= itemCountX)
                        {
                            curMoveX = moveX;
                            curMoveY -= itemHeight + spaceY;
                            curIndex = 0;
                        }
                        else
                        {
                            curMoveX += itemWidth + spaceX;
                        }
                    }
                }
            }

            // Content only grows, so a short list keeps the original height restored by Clear.
            if (curY > characterScroll.content.rect.height)
            {
                characterScroll.content.sizeDelta = new Vector2(scrollWidth, curY);
            }
        }
    }
}
