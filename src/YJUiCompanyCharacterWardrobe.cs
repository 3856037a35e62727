/*
 * Shows a character's outfit and video icons in a three-column grid inside a scroll view, next to
 * the character card. Open clears any previous grid and stores the character ID and level. It then
 * creates one item for each non-empty icon in the character's levelUplist and grows the scroll
 * content to fit. Close and Clear destroy those items and restore the content's position and size
 * captured in Init. Selection is rate-limited: SelectItem records Time.time, and Run, called with
 * the current time, releases the lock once the configured wardrobeSelectInterval has passed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiCompanyCharacterWardrobe : MonoBehaviour
{
    public Sprite selectSprite;
    public Sprite normalSprite;

    public YJUiCompanyCharacterWardrobeItem wardrobeItemPrefab;
    public YJUiCard card;
    public Button closeBtn;
    public ScrollRect itemScroll;

    public List<Sprite> itemIconSpriteList;

    /// <summary>
    /// Original content position and size, recorded once in Init so Clear can undo the growth
    /// CreateItem applies.
    /// </summary>
    private Vector3 scrollPos;
    private float scrollWidth;
    private float scrollHeight;

    /// <summary>
    /// 0 means selection is allowed; any other value is the Time.time of the last selection.
    /// </summary>
    private float startSelectTime;
    private int characterID;
    private int characterLevel;

    public void Init()
    {
        this.card.Init();

        this.closeBtn.onClick.AddListener(CloseBtnClick);

        // Must be captured before Close runs, because Clear writes these values back into the
        // content.
        this.scrollPos = this.itemScroll.content.localPosition;
        this.scrollWidth = this.itemScroll.content.rect.width;
        this.scrollHeight = this.itemScroll.content.rect.height;

        Close();
    }

    private void CloseBtnClick()
    {
        Close();
    }

    public void Run(float _time)
    {
        // The lock is released once the interval has passed. For example, with interval 0.5 and a
        // selection at 10.0, the first Run with a time of 10.5 or later unlocks it.
        if (startSelectTime != 0 && (_time - startSelectTime) >= MyGirl.configMgr.yj.GetBase().wardrobeSelectInterval)
        {
            startSelectTime = 0;
        }
    }

    public void Clear()
    {
        this.card.gameObject.SetActive(false);
        this.itemScroll.content.localPosition = this.scrollPos;
        this.itemScroll.content.sizeDelta = new Vector2(this.scrollWidth, this.scrollHeight);

        // DestroyImmediate removes the items at once, so CreateItem called right after in Open
        // starts with an empty content.
        for (int i = 0; i < this.itemList.Count; i++)
        {
            DestroyImmediate(this.itemList[i].gameObject);
        }
        this.itemList.Clear();

        this.characterID = 0;
        this.characterLevel = 0;

        this.startSelectTime = 0;
    }

    public void UpdateUi()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].UpdateUi();
        }
        UpdateCard();
    }

    private void UpdateCard()
    {
        ConfigDefYJ.YJCharacter character = MyGirl.configMgr.yj.GetCharacter(this.characterID);
        if (character != null)
        {
            this.card.gameObject.SetActive(true);
            this.card.SetData(character,false,true,false,false,false,false);
        }
        else
        {
            this.card.gameObject.SetActive(false);
        }
    }

    public void Open(int _characterID, int _level)
    {
        // Clear runs first, so reopening for another character never keeps the old grid.
        Clear();

        this.characterID = _characterID;
        this.characterLevel = _level;

        this.gameObject.SetActive(true);

        CreateItem();

        UpdateCard();
    }

    public void Close()
    {
        Clear();

        this.gameObject.SetActive(false);
    }

    public void SelectItem(YJUiCompanyCharacterWardrobeItem _item)
    {
        // While locked, clicks are ignored. Otherwise the clicked item gets selectSprite and every
        // other item gets normalSprite.
        if (_item != null && IsCanSelectItem())
        {
            startSelectTime = Time.time;
            for (int i = 0; i< itemList.Count; i ++)
            {
                if (itemList[i] == _item)
                {
                    itemList[i].itemImg.sprite = selectSprite;
                }
                else
                {
                    itemList[i].itemImg.sprite = normalSprite;
                }
            }
        }
    }

    public bool IsCanSelectItem()
    {
        if (startSelectTime == 0.0f)
        {
            return true;
        }
        return false;
    }

    //创建道具
    List<YJUiCompanyCharacterWardrobeItem> itemList = new List<YJUiCompanyCharacterWardrobeItem>();
   
    void CreateItem()
    {
        ConfigDefYJ.YJCharacter character = MyGirl.configMgr.yj.GetCharacter(this.characterID);
        if (character != null)
        {
            if (wardrobeItemPrefab != null)
            {
                // Each level row can add two entries, its static icon first and then its video
                // icon. Null, empty and "0" mean no icon.
                List<WardrobeStruct> dataList = new List<WardrobeStruct>();

                for (int i = 0; i < character.levelUplist.Count; i++)
                {
                    if (!string.IsNullOrEmpty(character.levelUplist[i].icon) && character.levelUplist[i].icon != "0")
                    {
                        WardrobeStruct data = new WardrobeStruct();
                        data.level = character.levelUplist[i].level;
                        data.icon = character.levelUplist[i].icon;
                        dataList.Add(data);
                    }

                    if (!string.IsNullOrEmpty(character.levelUplist[i].videoIcon) && character.levelUplist[i].videoIcon != "0")
                    {
                        WardrobeStruct data = new WardrobeStruct();
                        data.level = character.levelUplist[i].level;
                        data.icon = character.levelUplist[i].videoIcon;
                        dataList.Add(data);
                    }
                }

                float itemWidth = this.wardrobeItemPrefab.GetWidth();
                float itemHeight = this.wardrobeItemPrefab.GetHeight();
                float itemMarginX = 10.0f;
                float itemMarginY = 10.0f;
                // x of the first column. For example, a content width of 600 and items 150 wide
                // give 300 - 150 - 75 - 10 = 65, so the columns sit at 65, 225 and 385.
                float itemPosX = this.scrollWidth / 2 - itemWidth - itemWidth / 2 - itemMarginX;
                float itemPosY = 0;
                float scrollContentHeight = 0;
                int row = 0;
                for (int i = 0; i < dataList.Count; i++)
                {
                    GameObject itemGo = GameObject.Instantiate(wardrobeItemPrefab.gameObject, this.itemScroll.content.transform);
                    itemGo.transform.localScale = Vector3.one;
                    itemGo.transform.localPosition = new Vector3(itemPosX, itemPosY, 0);

                    YJUiCompanyCharacterWardrobeItem wardrobeItem = itemGo.GetComponent<YJUiCompanyCharacterWardrobeItem>();
                    wardrobeItem.Init();
                    wardrobeItem.SetData(this.characterID, this.characterLevel, dataList[i].icon, dataList[i].level);

                    itemList.Add(wardrobeItem);

                    // Height grows once per row, when the row's first item is placed. Seven items
                    // make three rows, so the height is 3 × (itemHeight + 10).
                    if (row == 0)
                    {
                        scrollContentHeight += itemHeight + itemMarginY;
                    }

                    row++;
                    // After the third item in a row, x returns to the first column and y moves
                    // down one row height plus margin.
                    if (row >= 3)
                    {
                        itemPosX = this.scrollWidth / 2 - itemWidth - itemWidth / 2 - itemMarginX;
                        itemPosY -= (itemHeight + itemMarginY);
                        row = 0;
                    }
                    else
                    {
                        itemPosX += itemWidth + itemMarginX;
                    }
                }

                // The content only grows. A short list keeps the size it already has.
                if (scrollContentHeight > this.itemScroll.content.rect.height)
                {
                    this.itemScroll.content.sizeDelta = new Vector2(this.scrollWidth, scrollContentHeight);
                }
            }
        }
    }

    /// <summary>
    /// One grid entry: the level of the row it came from and an icon name, either static or video.
    /// </summary>
    struct WardrobeStruct
    {
        //具体等级
        public int level;
        public string icon;
    }
}
