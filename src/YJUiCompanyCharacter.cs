/*
 * Company roster: a scrollable four-column grid of scaled character cards, each with a compose
 * button placed under it, for every configured character except the heroine. Init caches the
 * scroll content's start position and size, and Clear restores them and destroys all cards and
 * buttons, so each Open rebuilds the grid. Clicking a card pauses all card video icons, opens the
 * character info panel for that ID and hides this panel without clearing it, so the grid survives
 * for the return.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiCompanyCharacter : MonoBehaviour
{
    public YJUiCard cardPrefab;
    public YJUiCompanyCharacterComposeBtn composeBtnPrefab;
    public Button backBtn;
    public YJUiMyInfo myInfo;
    public ScrollRect cardScroll;

    /// <summary>
    /// Parallel lists filled in the same order by CreateList: one card and one compose button per
    /// character.
    /// </summary>
    private List<YJUiCard> cardList = new List<YJUiCard>();
    private List<YJUiCompanyCharacterComposeBtn> composeBtnList = new List<YJUiCompanyCharacterComposeBtn>();
    private Vector3 scrollPos;
    private float scrollWidth;
    private float scrollHeight;
    /// <summary>
    /// Public and serialised, so a value set in the Inspector replaces this initial scale for both
    /// the instances and the layout maths.
    /// </summary>
    public Vector3 CARD_SCALE = new Vector3(0.55f, 0.55f, 0.55f);

    //UI初始化
    public void Init()
    {
        backBtn.onClick.AddListener(BackBtnClick);

        myInfo.Init();
        myInfo.SetData(YJUiMyInfo.MyInfoItemType.MONEY, YJUiMyInfo.MyInfoItemType.DIAMOND, YJUiMyInfo.MyInfoItemType.PIECE);

        scrollPos = cardScroll.content.localPosition;
        scrollWidth = cardScroll.content.rect.width;
        scrollHeight = cardScroll.content.rect.height;
        Close();

        // When isapp is set, the resource bar is hidden even though it has already been set up.
        if(MyGirl.dataMgr.net.isapp)
        {
            myInfo.gameObject.SetActive(false);
        }
    }

    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.company.index.Open();
        Close();
    }

    public void Clear()
    {
        cardScroll.content.localPosition = scrollPos;
        cardScroll.content.sizeDelta = new Vector2(scrollWidth, scrollHeight);

        for (int i = 0; i < cardList.Count; i++)
        {
            DestroyImmediate(cardList[i].gameObject);
        }
        cardList.Clear();

        for (int i = 0; i < composeBtnList.Count; i++)
        {
            DestroyImmediate(composeBtnList[i].gameObject);
        }
        composeBtnList.Clear();
    }

    public void UpdateUi()
    {
        //卡牌信息
        UpdateRoleInfo();

        //更新位于公司的艺人Icon
        for (int i = 0; i < cardList.Count; i++)
        {
            cardList[i].UpdateUi();
        }

        //更新合成按钮
        for (int i = 0; i < composeBtnList.Count; i++)
        {
            composeBtnList[i].UpdateUi();
        }
    }

    /// <summary>
    /// Refreshes only the first card whose ID matches, but still refreshes every compose button.
    /// </summary>
    public void UpdateUi(int _characterID)
    {
        //卡牌信息
        UpdateRoleInfo();

        //更新位于公司的艺人Icon
        for (int i = 0; i < cardList.Count; i++)
        {
            if(cardList[i].GetID() == _characterID)
            {
                cardList[i].UpdateUi();
                break;
            }
        }
        
        //更新合成按钮
        for (int i = 0; i < composeBtnList.Count; i++)
        {
            composeBtnList[i].UpdateUi();
        }
    }

    // 更新公司资源
    public void UpdateRoleInfo()
    {
        myInfo.UpdateUi();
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

    // 生成公司人物目录
    private void CreateList()
    {
        List<ConfigDefYJ.YJCharacter> characterList = MyGirl.configMgr.yj.GetCharacterList();
        if (characterList != null && characterList.Count > 0 && cardPrefab != null && composeBtnPrefab != null)
        {  
            float itemWidth = cardPrefab.GetWidth() * CARD_SCALE.x;
            float itemHeight = cardPrefab.GetHeight() * CARD_SCALE.y;
            float composeWidth = composeBtnPrefab.GetWidth();
            float spaceX = 20;
            float spaceX2X = 50;
            float composeHeight = composeBtnPrefab.GetHeight();
            float itemComposeHeight = composeHeight + (spaceX * 2);
            // moveX is the first column's x: half the content width minus half of four card widths
            // and three 50-unit gaps. Example: scrollWidth 1200 and a 300-wide card scaled to 165
            // give 600 - 25 - 330 - 50 = 195, with columns at 195, 410, 625 and 840.
            float moveX = scrollWidth / 2 - (spaceX2X / 2) - (itemWidth * 2) - spaceX2X;
            float curMoveY = spaceX * -1;
            float curY = 0;
            float curIndex = 0;

            // move the first top character to the front
            for (int i = 0; i < characterList.Count; i++)
            {
                if (characterList[i].id != MyGirl.configMgr.yj.GetBase().heroineID && characterList[i].top == 1)
                {
                    ConfigDefYJ.YJCharacter buff = characterList[i];
                    characterList.RemoveAt(i);
                    characterList.Insert(0, buff);
                    break;
                }
            }

            for (int i = 0; i < characterList.Count; i++)
            {
                if (characterList[i].id != MyGirl.configMgr.yj.GetBase().heroineID)
                {
                    //设置Item基础
                    GameObject itemObj = Instantiate(cardPrefab.gameObject, cardScroll.content.transform);
                    itemObj.transform.localScale = CARD_SCALE;
                    itemObj.transform.localPosition = new Vector3(moveX, curMoveY, 0);

                    YJUiCard card = itemObj.GetComponent<YJUiCard>();
                    card.Init();
                    card.clickFun = CardClick;
                    card.SetData(characterList[i], true, true, true, true, true, true);

                    cardList.Add(card);


                    //设置合成按钮
                    GameObject composeBtnObj = Instantiate(composeBtnPrefab.gameObject, cardScroll.content.transform);
                    composeBtnObj.transform.localScale = Vector3.one;
                    // Offsets the button by half the width difference, so its centre lines up with
                    // the card's centre when both positions mark left edges, and places it spaceX
                    // below the card's bottom.
                    composeBtnObj.transform.localPosition = new Vector3(card.transform.localPosition.x + (itemWidth / 2) - (composeWidth / 2), card.transform.localPosition.y - itemHeight - spaceX, 0);

                    YJUiCompanyCharacterComposeBtn composeBtn = composeBtnObj.GetComponent<YJUiCompanyCharacterComposeBtn>();
                    composeBtn.Init();
                    composeBtn.SetData(characterList[i].id, characterList[i].composs, characterList[i].broke, characterList[i].number);

                    composeBtnList.Add(composeBtn);

                    #region Y轴换行
                    if (curIndex == 0)
                    {
                        curY += itemHeight + itemComposeHeight;
                    }
                    curIndex++;

                    if (curIndex >= 4)
                    {
                        // Wrapping resets moveX to the same first-column value computed above.
                        moveX = scrollWidth / 2 - (spaceX2X / 2) - (itemWidth * 2) - spaceX2X;
                        curMoveY -= itemHeight + itemComposeHeight;
                        curIndex = 0;
                    }
                    else
                    {
                        moveX += itemWidth + spaceX2X;
                    }
                    #endregion
                }
            }

            //ScrollView自适应
            curY += spaceX;
            // Content only grows, so a short roster keeps the height restored by Clear.
            if (curY > cardScroll.content.rect.height)
            {
                cardScroll.content.sizeDelta = new Vector2(scrollWidth, curY);
            }

            for (int i = 0; i < composeBtnList.Count; i++)
            {
                composeBtnList[i].UpdateUi();
            }
        }
    }

    /// <summary>
    /// Hides with SetActive rather than Close, so the cards and scroll position remain;
    /// PlayCardVideoIcon starts the icons paused here again.
    /// </summary>
    public void CardClick(YJUiCard _card)
    {
        if (_card != null)
        {
            for (int i = 0; i < cardList.Count; i++)
            {
                cardList[i].VideoIconPause();
            }

            MyGirl.sceneMgr.yj.ui.company.characterInfo.Open();
            MyGirl.sceneMgr.yj.ui.company.characterInfo.SetData(_card.GetID());
            gameObject.SetActive(false);
        }
    }

    public void PlayCardVideoIcon()
    {
        for (int i = 0; i < cardList.Count; i++)
        {
            cardList[i].VideoIconPlay();
        }
    }

    /// <summary>
    /// Returns the first non-null card in grid order, which after the reorder is the top character
    /// if there is one. Returns null when the grid is empty.
    /// </summary>
    public YJUiCard GetFirstCard()
    {
        if (cardList != null && cardList.Count > 0)
        {
            for(int i = 0; i < cardList.Count; i++)
            {
                if(cardList[i] != null)
                {
                    return cardList[i];
                }
            }
        }

        return null;
    }
}
