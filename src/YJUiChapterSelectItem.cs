/*
 * One character entry: a card, three stat texts taken from the config row for the character's
 * current level, and an optional select button whose sprite shows whether the character is in the
 * chapter selection panel's list. The same component serves as a picker entry with the button
 * shown and as a selection-panel slot with it hidden. Clicks on either the button or the card go
 * to selectBtnClickFun, which receives the item itself.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiChapterSelectItem : MonoBehaviour
{
    public delegate void SelecFun(YJUiChapterSelectItem _item);

    public SelecFun selectBtnClickFun;

    public Sprite notSelectSprite;
    public Sprite selectSprite;

    public YJUiCard card;
    public Button selectBtn;
    public Text actingText;
    public Text actingTitleText;
    public Text talentText;
    public Text talentTitleText;
    public Text exertText;
    public Text exertTitleText;

    private int characterID;
    /// <summary>
    /// Whether the select button may appear. Clear resets it to true, and SetData sets it for the
    /// entry's role.
    /// </summary>
    private bool isShowSelectBtn;

    public void Init()
    {
        actingTitleText.text = "才艺：";
        talentTitleText.text = "演艺：";
        exertTitleText.text = "临场发挥：";

        selectBtn.onClick.AddListener(SelectBtnClick);
        card.Init();
        card.clickFun = CardClick;

        Close();
    }

    private void SelectBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if(selectBtnClickFun != null)
        {
            selectBtnClickFun(this);
        }
    }

    /// <summary>
    /// Card clicks act like the select button but without the button sound; owners may replace
    /// card.clickFun, as the selection panel's slots do.
    /// </summary>
    private void CardClick(YJUiCard _card)
    {
        if (selectBtnClickFun != null)
        {
            selectBtnClickFun(this);
        }
    }

    /// <summary>
    /// Resets to an empty entry with characterID 0; Open and Close both call it.
    /// </summary>
    public void Clear()
    {
        selectBtn.gameObject.SetActive(false);
        actingText.text = "";
        talentText.text = "";
        exertText.text = "";

        characterID = 0;
        isShowSelectBtn = true;
    }

    public void Open()
    {
        Clear();
        gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Select and Unselect set the sprite directly without checking the selection list, and only
    /// when the button is allowed.
    /// </summary>
    public void Select()
    {
        if (isShowSelectBtn)
        {
            selectBtn.gameObject.SetActive(true);
            selectBtn.GetComponent<Image>().sprite = selectSprite;
        }
        else
        {
            selectBtn.gameObject.SetActive(false);
        }
    }

    public void Unselect()
    {
        if (isShowSelectBtn)
        {
            selectBtn.gameObject.SetActive(true);
            selectBtn.GetComponent<Image>().sprite = notSelectSprite;
        }
        else
        {
            selectBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Looks up characterID in the selection panel's live list and uses selectSprite when it is
    /// found, notSelectSprite otherwise. If the list is null, the button is shown with its previous
    /// sprite.
    /// </summary>
    public void UpdateUi()
    {
        if(isShowSelectBtn)
        {
            selectBtn.gameObject.SetActive(true);

            List<int> selectCharacterIDList = MyGirl.sceneMgr.yj.ui.chapter.selectPage.GetSelectCharacterIDList();
            if (selectCharacterIDList != null)
            {
                bool given = false;
                for(int i = 0; i < selectCharacterIDList.Count; i++)
                {
                    if(selectCharacterIDList[i] == characterID)
                    {
                        given = true;
                        break;
                    }
                }

                Image image = selectBtn.GetComponent<Image>();
                if(given == false)
                {
                    image.sprite = notSelectSprite;
                }
                else
                {
                    image.sprite = selectSprite;
                }
            }
        }
        else
        {
            selectBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sets the ID and role, then fills the stats only when both config and player data exist;
    /// otherwise the button is hidden and the stats are emptied.
    /// </summary>
    public void SetData(int _characterID, bool _isShowSelectBtn)
    {
        characterID = _characterID;
        isShowSelectBtn = _isShowSelectBtn;

        //卡牌数据
        card.SetData(characterID, true, true, false, false, true, true);

        ConfigDefYJ.YJCharacter c = MyGirl.configMgr.yj.GetCharacter(characterID);
        YJDataCharacterItem d = MyGirl.sceneMgr.yj.data.character.GetCharacter(characterID);
        if (c != null && d != null)
        {
            if (isShowSelectBtn)
            {
                selectBtn.gameObject.SetActive(true);
            }
            else
            {
                selectBtn.gameObject.SetActive(false);
            }

            // Uses the first level entry equal to the player's level. If none matches, the stat
            // texts keep what they held, which after Open is empty.
            for (int i = 0; i < c.levelUplist.Count; i++)
            {
                if(c.levelUplist[i].level == d.level)
                {
                    actingText.text = c.levelUplist[i].acting.ToString();
                    talentText.text = c.levelUplist[i].talent.ToString();
                    exertText.text = c.levelUplist[i].exert.ToString();
                    break;
                }
            }

            UpdateUi();
        }
        else
        {
            selectBtn.gameObject.SetActive(false);

            actingText.text = "";
            talentText.text = "";
            exertText.text = "";
        }
    }

    /// <summary>
    /// Card width times its local x scale; the picker uses it as the column width.
    /// </summary>
    public float GetWidth()
    {
        return card.GetWidth() * card.transform.localScale.x;
    }

    /// <summary>
    /// Card height times its local y scale plus a fixed 152 units; the picker uses it as the row
    /// pitch.
    /// </summary>
    public float GetHeight()
    {
        return card.GetHeight() * card.transform.localScale.y + 152;
    }

    public int GetCharacterID()
    {
        return characterID;
    }
}
